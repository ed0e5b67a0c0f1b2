using System;

namespace FENVAVEL.Data
{
    /// <summary>
    /// Object to store and initialize the relationship between <see cref="VideoPortId"/> and <see cref="ConnectorType"/>.
    /// </summary>
    [Serializable]
    public class PortAndConnectorData
    {
        /// <summary>
        /// Both values are getter-only and set in the constructor, so a pairing stays fixed once
        /// created. [Serializable] allows binary serialization despite the lack of setters.
        /// </summary>
        public VideoPortId Port { get; }
        public ConnectorType Connector { get; }

        /// <summary>
        /// Constructor for <see cref="PortAndConnectorData"/>.
        /// </summary>
        /// <param name="port"><see cref="VideoPortId"/> of the port.</param>
        /// <param name="connector"><see cref="ConnectorType"/> of the connector.</param>
        public PortAndConnectorData(VideoPortId port, ConnectorType connector)
        {
            Port = port;
            Connector = connector;
        }
    }
}
