using FENVAVEL.Data;

namespace FENVAVEL.Desktop.Core.Syrovio.Data
{
    /// <summary>
    /// A connector type offered as a filter of the EDID manager's input list; Show keeps its inputs in the list.
    /// </summary>
    public class FilteredConnectors
    {
        public ConnectorType MyConnectorType { get; set; }

        public bool Show { get; set; }
    }
}
