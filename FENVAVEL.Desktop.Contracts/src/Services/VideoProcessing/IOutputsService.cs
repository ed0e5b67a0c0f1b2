/*
 * Declares output configuration. Outputs and their statuses are published by observables and can
 * also be read on demand. Edits go through EditOutput, and SaveOutputConfigs or
 * RevertOutputConfigs act on the given output ids. Video formats come from per-connector factory
 * lists, the SMPTE set or an output's EDID.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Drawing;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Contracts.Services.VideoProcessing
{
    public interface IOutputsService : IControl, IDesktopService
    {
        IObservable<IEnumerable<IOutputModel>> OutputsUpdated { get; }

        IEnumerable<IOutputModel> GetPendingOutputs();

        /// <returns>Returns the known list of formats the EDID supports</returns>
        IEnumerable<IVideoFormatModel> GetFactoryFormats(ConnectorType connector);

        /// <returns>Returns the list of formats the SMPTE standard supports</returns>
        Task<IEnumerable<IVideoFormatModel>> GetSmpteFormats();

        Task<IEnumerable<IVideoFormatModel>> GetEdidFormats(int outputId);

        Task EditOutput(IEnumerable<IOutputModel> editedOutputs);

        Task SaveOutputConfigs(IEnumerable<int> ids);

        Task RevertOutputConfigs(IEnumerable<int> ids);

        bool IsOutputNeedSaveChanged(int outputId);

        bool IsConfiguringSource(int outputId);

        void ExitSourceConfiguration();

        /// <summary>
        /// This method takes a frame id, not an output id, and returns the size synchronously.
        /// </summary>
        SizeI GetHardwareVISize(int frameId);

        IObservable<IEnumerable<IOutputStatus>> OutputStatusUpdated { get; }

        IEnumerable<IOutputStatus> GetOutputStatuses();
    }
}
