/*
 * Immutable snapshot of one video output's status: its port, connector type, connection and
 * frame-lock state, HDCP status, and whether the clock cleaner has settled.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Data
{
    // NCC-1701-B / 68000-20736-000 Rev C, Clause 5.3.2, item B2 from XLS
    [Serializable]
    public class HardwareOutputStatusData
    {
        #region Properties
        /// <summary>
        /// These get-only auto-properties can be assigned only in the constructor, so an instance
        /// never changes after it is created.
        /// </summary>
        public VideoPortId Id { get; } //B2.1
        public ConnectorType Connector { get; } //B2.2
        public bool IsConnected { get; } //B2.3
        public HdcpStatus Hdcp { get; } //B2.4
        public bool IsFrameLocked { get; } //B2.5
        public bool HasClockCleanerSettled { get; } //B2.6 
        #endregion

        public HardwareOutputStatusData(VideoPortId id, ConnectorType connector, bool isConnected, HdcpStatus hdcp, bool isFrameLocked, bool hasClockCleanerSettled)
        {
            Id = id;
            Connector = connector;
            IsConnected = isConnected;
            Hdcp = hdcp;
            IsFrameLocked = isFrameLocked;
            HasClockCleanerSettled = hasClockCleanerSettled;
        }
    }
} //5.4.9
