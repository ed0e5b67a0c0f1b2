/*
 * Defines the asynchronous service that edits and applies the configuration. Callers change
 * frames, pixel spaces, outputs, routers, elements, monitors and mix effects through methods that
 * return a Task. They follow the results through the ConfiguratorUpdated, ConfigurationUpdated and
 * ApplyingConfiguration streams. Layout methods arrange, align, distribute or remove spacing for
 * selected canvases, pixel spaces and outputs. Because it extends IDesktopService, the same
 * instance also exposes hardware and connection state and Start/Stop.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using Orientation = System.Windows.Controls.Orientation;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Data;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface IConfigurationService : Calrevel.Controls.IControl, IDesktopService
    {
        /// <summary>
        /// This stream publishes the Configurator type, which is separate from the
        /// IConfigurationModel stream that follows.
        /// </summary>
        IObservable<FENVAVEL.Echo.Configuration.Configurator> ConfiguratorUpdated
        {
            get;
        }

        IObservable<IConfigurationModel> ConfigurationUpdated
        {
            get;
        }

        /// <summary>
        /// This stream emits bool values tied to applying the configuration.
        /// </summary>
        IObservable<bool> ApplyingConfiguration
        {
            get;
        }

        Task ResetConfigurationToDefault();

        Task ResetConfigurationToCurrent();

        /// <summary>
        /// The two flags choose whether to apply locally and whether to force an invalid
        /// configuration. The task completes with a bool.
        /// </summary>
        Task<bool> ApplyConfiguration(bool applyToLocal, bool shouldForceInvalid);


        /// <summary>
        /// This method takes a whole configuration model, while each Update method below takes a
        /// single collection.
        /// </summary>
        Task UpdateConfiguration(IConfigurationModel configuration);


        Task UpdateFrames(IEnumerable<IFrameModel> frames);

        Task AddFrame(FENVAVEL.Data.HardwareModel model);

        Task RemoveFrame(IFrameModel frame);


        /// <summary>
        /// The canvas methods work on IFrameModel items, so selecting canvases means passing
        /// frames.
        /// </summary>
        Task ArrangeCanvasesInGrid(IEnumerable<IFrameModel> selectedList, FENVAVEL.Drawing.LayoutOptions layoutOptions);

        Task AlignCanvas(IFrameModel referenceCanvas, IEnumerable<IFrameModel> selectedList, AlignAction value);

        /// <summary>
        /// Here the axis is a nullable Orientation, while the pixel-space and output versions of
        /// these methods require a value.
        /// </summary>
        Task RemoveCanvasSpacing(IEnumerable<IFrameModel> selectedList, Orientation? arg);

        Task DistributeCanvasesOnAxis(IEnumerable<IFrameModel> selectedList, Orientation? arg);

        /// <summary>
        /// These three canvas size methods take no selection list.
        /// </summary>
        Task ResetCanvasSize();

        Task SetCanvasHeight(int value);

        Task SetCanvasWidth(int value);

        Task UpdatePixelSpaces(IEnumerable<IPixelSpaceSetupModel> pixelSpaces);

        Task AddPixelSpace(IPixelSpaceSetupModel newPixelSpace);

        Task RemovePixelSpaces(IEnumerable<IPixelSpaceSetupModel> pixelSpacesToRemove);

        Task DistributePixelSpacesOnAxis(IEnumerable<IPixelSpaceSetupModel> selectedList, Orientation arg);

        Task RemovePixelSpacesSpacing(IEnumerable<IPixelSpaceSetupModel> selectedList, Orientation arg);

        Task ArrangePixelSpacesInGrid(IEnumerable<IPixelSpaceSetupModel> selectedList, FENVAVEL.Drawing.LayoutOptions layoutOptions);

        /// <summary>
        /// Alignment comes in two forms: to a reference item from the same collection, or to a
        /// Drawing.Rectangle.
        /// </summary>
        Task AlignPixelSpacesToRectangle(FENVAVEL.Drawing.Rectangle rectangle, IEnumerable<IPixelSpaceSetupModel> selectedList, AlignAction action);

        Task AlignPixelSpaces(IPixelSpaceSetupModel referencePixelSpace, IEnumerable<IPixelSpaceSetupModel> selectedList, AlignAction action);

        Task UpdateOutputs(IEnumerable<IOutputModel> outputs);

        Task RemoveOutputs(IEnumerable<IOutputModel> outputsToRemove);

        Task AlignOutputs(IOutputModel referenceOutput, IEnumerable<IOutputModel> selectedList, AlignAction action);

        Task AlignOutputsToRectangle(FENVAVEL.Drawing.Rectangle rectangle, IEnumerable<IOutputModel> selectedList, AlignAction action);

        Task ArrangeOutputsInGrid(IEnumerable<IOutputModel> selectedList, FENVAVEL.Drawing.LayoutOptions layoutOptions);

        Task RemoveSpacing(IEnumerable<IOutputModel> selectedList, Orientation axisToRemoveSpacing);

        Task DistributeOnAxis(IEnumerable<IOutputModel> selectedList, Orientation axisToDistributeOn);

        /// <summary>
        /// Within this interface, auto-blending to a rectangle is offered only for outputs.
        /// </summary>
        Task AutoBlendToRectangle(FENVAVEL.Drawing.Rectangle rectangle, IEnumerable<IOutputModel> outputsToBlend);


        /// <summary>
        /// Routers are added one at a time but removed as a batch.
        /// </summary>
        Task AddRouter(IRouterModel router);

        Task RemoveRouters(IEnumerable<IRouterModel> routerToRemove);


        Task UpdateElements(IEnumerable<Data.Configuration.Configuration.IConfigurationElementModel> elements);


        Task UpdateMonitors(IEnumerable<IMonitorModel> monitors);


        Task UpdateMixEffects(IEnumerable<IMixEffectModel> mixEffects);


        /// <summary>
        /// Gets the types of routers supported by this version of the application.
        /// </summary>
        /// <returns>The supported router types.</returns>
        IEnumerable<string> GetRouterTypes();
    }
}
