/*
 * Links a named input, its connector type and InputID to an EDID manager model, with a flag
 * marking it for EDID assignment.
 */
using FENVAVEL.Data;

namespace FENVAVEL.Desktop.Contracts.Data.EdidManager
{
    public interface IEdidInputModel
    {
        string InputName { get; set; }

        ConnectorType Connector { get; set; }

        int InputID { get; set; }

        IEdidManagerModel EdidManagerModel { get; set; }

        bool IsSelectedForEdidAssignment { get; set; }

        bool IsEdidInformationAvailable { get; }
    }
}
