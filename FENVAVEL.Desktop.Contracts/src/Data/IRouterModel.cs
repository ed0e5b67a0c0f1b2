using System.Collections.Generic;
using System.ComponentModel;
using FENVAVEL.Data;
using Calrevel.Common;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    /// <summary>
    /// Router definition held in the configuration and cloneable, so an edited copy can be
    /// discarded without touching the original.
    /// </summary>
    public interface IRouterModel : INotifyPropertyChanged, ICloneable<IRouterModel>, IIdentifiable<int>
    {
        /// <summary>
        /// Gets or sets the name of the router.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the router.
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// Connector type of the router's signal ports, shared with outputs and pixel spaces.
        /// </summary>
        ConnectorType Connector { get; set; }

        /// <summary>
        /// Gets or sets the input count.
        /// </summary>
        int InputCount { get; set; }

        /// <summary>
        /// Gets or sets the output count.
        /// </summary>
        int OutputCount { get; set; }

        /// <summary>
        /// Gets or sets the transport type.
        /// </summary>
        string TransportType { get; set; }

        /// <summary>
        /// Gets or sets whether the port is configurable.
        /// </summary>
        bool PortConfigurable { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        int Port { get; set; }

        /// <summary>
        /// Gets or sets whether this is a Serial router.
        /// </summary>
        bool SerialRouter { get; set; }

        /// <summary>
        /// Gets or sets whether the Router is level-based.
        /// </summary>
        bool LevelControlledRouter { get; set; }

        /// <summary>
        /// Gets or sets the current control level.
        /// </summary>
        int ControlLevel { get; set; }

        /// <summary>
        /// Gets or sets the number of available levels.
        /// </summary>
        int LevelCount { get; set; }

        /// <summary>
        /// Gets or sets the route patch.
        /// </summary>
        SortedList<int, RouterPatch> Patch { get; set; }

        /// <summary>
        /// Gets or sets the IP address of the router.
        /// </summary>
        string IpAddress { get; set; }
    }
}
