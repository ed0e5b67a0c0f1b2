/*
 * Declares the asynchronous EDID operations: reading an output's EDID, listing display and input
 * EDIDs, and adding, updating, removing and applying user EDIDs. It also covers importing and
 * exporting EDID files and reporting input and output counts with their connector types. The add
 * methods return the new id paired with a SetEdidResult.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data.EdidManager;
using FENVAVEL.Edid;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calrevel.Edids;

namespace FENVAVEL.Desktop.Contracts.Services.EdidManager
{
    public interface IEdidService
    {
        Task<EdidData> ReadEdidOnOutputAsync(int outputID);
        Task<IEnumerable<IEdidManagerModel>> GetAllDisplayEdidsFromRawEdidsAsync();
        Task<(int Id, SetEdidResult Result)> GetAndAddNewUserEdidAsync(ConnectorType connector, int maxId);
        Task<(bool Success, EdidData newEdid)> ImportEdidFromFileLocationAsync();

        Task<bool> ExportEdidToFileLocationAsync(EdidData edid);

        Task<SetEdidResult> UpdateUserEdidAsync(EdidData edid);

        Task<(int Id, SetEdidResult Result)> AddUserEdidAsync(EdidData edid);

        Task RemoveUserEdidAsync(int edidId); 
        
        Task<IEnumerable<IEdidInputModel>> GetInputEdidDataAsync();

        /// <summary>
        /// The params array lets one call apply a single EDID id to any number of inputs, including
        /// none.
        /// </summary>
        Task<SetEdidResult> ApplyEdidAsync(int edidId, params int[] inputs);

        Task<int> GetTotalInputCountAsync();
        Task<int> GetTotalOutputCountAsync();

        Task<Dictionary<int, ConnectorType>> GetInputConnectorTypesAsync();
        Task<Dictionary<int, ConnectorType>> GetOutputConnectorTypesAsync();
    }
}
