/*
 * Declares a control that both provides and consumes property info. It also takes in drawing data,
 * data object changes, user options, input and output configuration and scripts. It exposes events
 * for options, data objects, panel clicks, applied inputs and outputs, drawing data and scripts,
 * along with the list of property panel types.
 */
using FENVAVEL.Desktop.Core;
using System;
using System.Collections.Generic;
using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Elements;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Contracts.Services.UIProperties
{
    public interface IWinformsPropertiesService : IControl,
        IControlPropertyInfoProvider,
        IControlPropertyInfoConsumer,
        IControlDrawingDataUpdateConsumer,
        IControlClientDataObjectChangedConsumer,
        IControlUserOptionsChangedConsumer,
        IControlInputConfigEventConsumer,
        IControlOutputConfigConsumer,
        IControlScriptConsumer,
        IControlScriptEditedProvider
    {
        event EventHandler WinformsUserOptionsChanged;

        event DataObjectChangeHandler DataObjectChanged;

        event EventHandler<InfoBase> UserClickedPropertyPanel;

        event EventHandler<int> InputConfigApplied;

        event EventHandler<DrawingData> DrawingDataUpdate;

        event EventHandler<ScriptFile> ScriptFileChanged;

        event EventHandler<ScriptRunEventArgs> ScriptRunTrigger;

        event EventHandler<OutputAppliedEventArgs> OutputApplied;

        IEnumerable<PropertyPanelBaseAndAssociatedTypes> PropertyPanelAndAssociatedTypesList { get; }

        /// <summary>
        /// This method has the (object, InfoBase) signature of EventHandler&lt;InfoBase&gt;, so it
        /// can be attached directly to an event such as UserClickedPropertyPanel.
        /// </summary>
        void PropertiesInfoClickFired(object sender, InfoBase info);

        void ScriptEditedFired(object sender, ScriptFile script);
    }
}
