/*
 * Connects the EDID manager UI to the system manager client held in _smc, passing
 * _smc.CurrentAccessType on every device call. Results come back as display models, as EDID data
 * or as result codes. User EDIDs can be created from the factory EDID for a connector, imported
 * from or exported to files picked in file dialogs, added, updated, removed and applied to inputs.
 * A new EDID carries Id -1 and Usage User until it is stored, and ApplyEdidAsync refuses that id.
 * Null arguments and null device replies become error results or empty collections rather than
 * exceptions.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.EdidManager;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.EdidManager;
using FENVAVEL.Desktop.Data.EdidManager;
using FENVAVEL.Desktop.Resources;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;

using Microsoft.Win32;

using Prism.Events;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Calrevel.Edids;
using Calrevel.Hardware;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Services.EdidManager
{
    /// <summary>
    /// Implements <see cref="IEdidService"/> for Syrovio.
    /// </summary>
    public class EdidService : SyrovioServiceBase, IEdidService
    {
        /// <summary>
        /// Constructs a new <see cref="EdidService"/>.
        /// </summary>
        /// <param name="messageRouter">The <see cref="IMessageRouter"/>.</param>
        /// <param name="eventAggregator">The <see cref="IEventAggregator"/>.</param>
        public EdidService(IMessageRouter messageRouter, IEventAggregator eventAggregator)
            : base(messageRouter, eventAggregator)
        {
        }

        /// <summary>
        /// This service caches nothing, so there is nothing to clear.
        /// </summary>
        protected override void ClearData()
        {
        }

        /// <inheritdoc/>
        public async Task<int> GetTotalInputCountAsync() => await _smc.GetTotalInputCountAsync(_smc.CurrentAccessType).ConfigureAwait(false);

        /// <inheritdoc/>
        public async Task<int> GetTotalOutputCountAsync() => await _smc.GetOutputCountAsync(_smc.CurrentAccessType).ConfigureAwait(false);

        /// <inheritdoc/>
        public async Task<EdidData> ReadEdidOnOutputAsync(int outputID)
        {
            // The device reply is returned as is, with no null check or conversion.
            EdidData edid = await _smc.GetOutputEdidAsync(_smc.CurrentAccessType, outputID).ConfigureAwait(false);

            return edid;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<IEdidManagerModel>> GetAllDisplayEdidsFromRawEdidsAsync()
        {
            // Combining the two usage flags fetches both firmware and user EDIDs in one call.
            IEnumerable<EdidData> edids = await _smc.GetEdidsAsync(_smc.CurrentAccessType, EdidUsage.Firmware | EdidUsage.User).ConfigureAwait(false);
            // A null reply gives an empty sequence, so callers can enumerate without checking for
            // null.
            return edids?.ConvertRawListToDisplayList() ?? Enumerable.Empty<IEdidManagerModel>();
        }

        /// <inheritdoc/>
        public async Task<(int Id, SetEdidResult Result)> GetAndAddNewUserEdidAsync(ConnectorType connector, int maxId)
        {
            // The new EDID is built from the factory EDID for this connector type, and nothing is
            // read from the device.
            EdidData newUserEdid = await GetNewUserEdidFromDefaultAsync(connector).ConfigureAwait(false);

            if (newUserEdid is null)
            {
                // An id of -1 tells the caller that nothing was added.
                return (-1, SetEdidResult.InvalidEdidData);
            }

            // Id -1 marks the EDID as not yet stored, and the id in the returned tuple is the one
            // AddEdidAsync reports.
            newUserEdid.Id = -1;
            newUserEdid.Usage = EdidUsage.User;

            return await _smc.AddEdidAsync(_smc.CurrentAccessType, newUserEdid, CancellationToken.None);
        }

        /// <summary>
        /// Task.FromResult only fits this into the async call site; the EDID is built
        /// synchronously.
        /// </summary>
        private Task<EdidData> GetNewUserEdidFromDefaultAsync(ConnectorType connector) => Task.FromResult(new EdidData(FactoryEdids.GetFactoryEdidForConnector(connector).ToByteArray())
        {
            Id = -1,
            Usage = EdidUsage.User,
        });

        /// <inheritdoc/>
        public async Task<(bool Success, EdidData newEdid)> ImportEdidFromFileLocationAsync()
        {
            // The open dialog gives an empty string when the user cancels.
            string fileName = GetEdidFileFromOpenDialog();

            if (string.IsNullOrWhiteSpace(fileName))
            {
                // A blank name means the dialog was canceled, so no EDID is returned.
                return (true, null);
            }
            else if (!File.Exists(fileName))
            {
                // A path was chosen but no file exists there, so no EDID is returned.
                return (false, null);
            }

            // The file is parsed on the thread pool, which keeps the caller's thread free.
            return await Task.Run(() =>
            {
                // The name is the file name without its extension, so Panel.bin gives Panel, and
                // Id and Usage mark the EDID as a new user EDID.
                var value = new EdidData(fileName)
                {
                    Id = -1,
                    Usage = EdidUsage.User,
                    Name = Path.GetFileNameWithoutExtension(fileName),
                };

                // The parsed EDID is returned only when its bytes are valid and it has a non-empty
                // name; otherwise the second element is null.
                return value.IsValidEdidData && !string.IsNullOrEmpty(value.Name) ? (false, value) : ((bool WasCanceled, EdidData Edid))(false, null);
            });
        }

        /// <inheritdoc/>
        public async Task<bool> ExportEdidToFileLocationAsync(EdidData edid)
        {
            // There is nothing to export.
            if (edid is null)
            {
                return false;
            }

            // The save dialog starts prefilled with the EDID's name.
            string fileName = GetEdidFileFromSaveDialog(edid.Name);

            if (!string.IsNullOrWhiteSpace(fileName))
            {
                // The file is written on the thread pool, and Save's result becomes the return
                // value.
                return await Task.Run(() => edid.Save(fileName));
            }

            // A canceled dialog returns false, the same as a failed write.
            return false;
        }

        /// <inheritdoc/>
        public async Task<SetEdidResult> UpdateUserEdidAsync(EdidData edid)
        {
            if (edid is null)
            {
                return SetEdidResult.ExecutionError;
            }

            // Usage is forced to User before sending, whatever the caller set, and the argument
            // object itself is changed.
            edid.Usage = EdidUsage.User;
            return await _smc.SetEdidAsync(_smc.CurrentAccessType, edid, CancellationToken.None);
        }

        /// <inheritdoc/>
        public async Task<(int Id, SetEdidResult Result)> AddUserEdidAsync(EdidData edid)
        {
            if (edid is null)
            {
                return (-1, SetEdidResult.ExecutionError);
            }

            edid.Usage = EdidUsage.User;
            // Returns the id the device assigns along with the result, with the same Usage rule as
            // UpdateUserEdidAsync.
            return await _smc.AddEdidAsync(_smc.CurrentAccessType, edid).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task RemoveUserEdidAsync(int edidId)
        {
            // Nothing is returned; the device call is awaited only for completion.
            await _smc.RemoveEdidAsync(_smc.CurrentAccessType, edidId).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<IEdidInputModel>> GetInputEdidDataAsync()
        {
            // Both requests start before either is awaited, so they run at the same time.
            Task<Dictionary<int, ConnectorType>> inputConnectorTypesTask = _smc.GetInputConnectorTypesAsync(_smc.CurrentAccessType);
            Task<IDictionary<int, EdidData>> inputEdidsTask = _smc.GetInputEdidsAsync(_smc.CurrentAccessType);

            await Task.WhenAll(inputConnectorTypesTask, inputEdidsTask).ConfigureAwait(false);

            // Reading Result does not block here because WhenAll has already finished both tasks.
            IDictionary<int, EdidData> edids = inputEdidsTask.Result;
            Dictionary<int, ConnectorType> connectorTypes = inputConnectorTypesTask.Result;

            if (edids is null || connectorTypes is null)
            {
                return Enumerable.Empty<IEdidInputModel>();
            }

            // Keeps only connectors whose value has bit 0 or bit 1 set: 2 gives 2 & 3 = 2 and is
            // kept, 4 gives 4 & 3 = 0 and is dropped. ToList builds the models once, so
            // enumerating the result again does not rebuild them.
            return connectorTypes.Where(c => ((int)c.Value & 3) > 0).Select(connectorMapping =>
            {
                int inputID = connectorMapping.Key;
                ConnectorType connector = connectorMapping.Value;

                // An input with no EDID gets an empty EdidManagerModel instead of null.
                EdidData edid = edids.ContainsKey(inputID) ? edids[inputID] : null;
                // InputName is one-based, so input ID 0 shows as "Input: 1".
                return new EdidInputModel
                {
                    InputID = inputID,
                    InputName = $"Input: {inputID + 1}",

                    EdidManagerModel = edid is not null ? edid.ConvertEdidDataToDisplayEdid() : new EdidManagerModel(),

                    IsSelectedForEdidAssignment = false,
                    Connector = connector,
                };
            }).ToList();
        }

        /// <inheritdoc/>
        public async Task<SetEdidResult> ApplyEdidAsync(int edidId, params int[] inputs)
        {
            // -1 is the id given to EDIDs not yet stored on the device, so such an EDID cannot be
            // applied.
            if (edidId == -1)
            {
                return SetEdidResult.ExecutionError;
            }

            // Because inputs is a params array, any number of inputs can be passed, including
            // none.
            return await _smc.ApplyEdidAsync(_smc.CurrentAccessType, edidId, CancellationToken.None, inputs).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<Dictionary<int, ConnectorType>> GetInputConnectorTypesAsync() =>
            await _smc.GetInputConnectorTypesAsync(_smc.CurrentAccessType).ConfigureAwait(false) ?? new Dictionary<int, ConnectorType>();

        /// <inheritdoc/>
        public async Task<Dictionary<int, ConnectorType>> GetOutputConnectorTypesAsync() =>
            await _smc.GetOutputConnectorTypesAsync(_smc.CurrentAccessType).ConfigureAwait(false) ?? new Dictionary<int, ConnectorType>();

        /// <summary>
        /// Retrieves an EDID file location for import.
        /// </summary>
        private static string GetEdidFileFromOpenDialog()
        {
            // This uses the WPF dialog from Microsoft.Win32, while export uses the Windows Forms
            // save dialog.
            var dialog = new OpenFileDialog()
            {
                Title = SyrovioCoreStringResources.EdidFileNameFromOpenDialog_Title,
                Filter = SyrovioCoreStringResources.EdidFileNameFromSaveOpenDialog_Filter,
            };
            // ShowDialog returns a nullable bool, and both null and false count as a cancel and
            // give an empty string.
            return dialog.ShowDialog().GetValueOrDefault() ? dialog.FileName : string.Empty;
        }

        /// <summary>
        /// Retrieves an EDID file location for export.
        /// </summary>
        private static string GetEdidFileFromSaveDialog(string fileName)
        {
            // With AddExtension and DefaultExt set, the resource extension is added when the user
            // types a name without one.
            var dialog = new System.Windows.Forms.SaveFileDialog
            {
                Title = SyrovioCoreStringResources.EdidFileNameFromSaveDialog_Title,
                Filter = SyrovioCoreStringResources.EdidFileNameFromSaveOpenDialog_Filter,
                DefaultExt = SyrovioCoreStringResources.EdidFileNameFromSaveDialog_Ext,
                AddExtension = true,
                FileName = fileName,
            };
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();

            // Any result other than OK gives an empty string, which the caller treats as a cancel.
            return result == System.Windows.Forms.DialogResult.OK ? dialog.FileName : string.Empty;
        }
    }
}
