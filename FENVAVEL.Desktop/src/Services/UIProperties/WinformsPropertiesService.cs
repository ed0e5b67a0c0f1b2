/*
 * Relays events between the Windows Forms property panels and the rest of the desktop app. Startup
 * loads the panels when none are held yet, starts them with the system manager client and forwards
 * their property info and script edit events, raised again with this service as sender. The
 * remaining public methods let other code raise the service's events, and each does nothing when
 * no handler is subscribed. Shutdown detaches the panel handlers and then shuts each panel down.
 */
using FENVAVEL.Desktop.Contracts.Services.UIProperties;
using FENVAVEL.Desktop.Core;

using Prism.Events;

using System;
using System.Collections.Generic;
using System.Linq;

using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Elements;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Services.UIProperties
{
    public class WinformsPropertiesService : IWinformsPropertiesService
    {
        /// <summary>
        /// Passed to the panel helper when the panel list is built.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Kept in a field so Shutdown can detach the same delegate that Startup attached, since a
        /// new lambda would not match it.
        /// </summary>
        private readonly PropertyInfoHandler _propertyInfoClickedHandler;
        private readonly ScriptEditedHandler _scriptEditedHandler;

        public event EventHandler WinformsUserOptionsChanged;
        public event DataObjectChangeHandler DataObjectChanged;
        public event EventHandler<InfoBase> UserClickedPropertyPanel;
        public event EventHandler<int> InputConfigApplied;
        public event EventHandler<DrawingData> DrawingDataUpdate;
        public event EventHandler<ScriptFile> ScriptFileChanged;
        public event EventHandler<ScriptRunEventArgs> ScriptRunTrigger;
        public event EventHandler<OutputAppliedEventArgs> OutputApplied;
        public event ScriptEditedHandler ScriptEdited;
        public event PropertyInfoHandler PropertyInfoClicked;

        /// <summary>
        /// Starts empty and is filled during the first Startup.
        /// </summary>
        public IEnumerable<PropertyPanelBaseAndAssociatedTypes> PropertyPanelAndAssociatedTypesList { get; private set; }

        public WinformsPropertiesService(IEventAggregator eventAggregator)
        {
            PropertyPanelAndAssociatedTypesList = new List<PropertyPanelBaseAndAssociatedTypes>();
            _eventAggregator = eventAggregator;
            // These handlers replace the panel as sender with this service.
            _propertyInfoClickedHandler = (object sender, InfoBase info) => PropertiesInfoClickFired(this, info);
            _scriptEditedHandler = (object sender, ScriptFile script) => ScriptEditedFired(this, script);
        }

        public void Startup(SystemManagerClient smc) => StartUpTheChildren(smc);

        public void Shutdown() => ShutDownMyChildren();

        private void StartUpTheChildren(SystemManagerClient smc)
        {
            // Runs at most two passes: with an empty list, the first pass loads the panels and the
            // second starts them. If the loaded list is still empty, the loop ends with nothing
            // started.
            for (int i = 0; i < 2; i++)
            {
                if (PropertyPanelAndAssociatedTypesList.Any())
                {
                    foreach (PropertyPanelBaseAndAssociatedTypes panel in PropertyPanelAndAssociatedTypesList)
                    {
                        panel.PropertyPanelBase.Startup(smc);
                        panel.PropertyPanelBase.PropertyInfoClicked += _propertyInfoClickedHandler;
                        panel.PropertyPanelBase.ScriptEdited += _scriptEditedHandler;
                    }

                    // Returns after starting the panels so the load branch cannot run again.
                    return;
                }
                else
                {
                    PropertyPanelAndAssociatedTypesList = PropertyPanelBaseHelper.GetAllPropertyPanelsAndAndAssociatedStrings(_eventAggregator);
                }
            }
        }

        private void ShutDownMyChildren()
        {
            // Each panel's handlers are removed before that panel shuts down.
            foreach (PropertyPanelBaseAndAssociatedTypes panel in PropertyPanelAndAssociatedTypesList)
            {
                panel.PropertyPanelBase.PropertyInfoClicked -= _propertyInfoClickedHandler;
                panel.PropertyPanelBase.ScriptEdited -= _scriptEditedHandler;
                panel.PropertyPanelBase.Shutdown();
            }
        }

        /// <summary>
        /// This and the raise methods below fire their event with this service as sender and do
        /// nothing when nothing is subscribed.
        /// </summary>
        public void OnUserOptionsChanged()
        {
            WinformsUserOptionsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void UserPropertyInfoClicked(InfoBase info)
        {
            UserClickedPropertyPanel?.Invoke(this, info);
        }

        public void PropertiesInfoClickFired(object sender, InfoBase info)
        {
            // Keeps the sender it is given, which is this service when called from the
            // constructor's handlers.
            PropertyInfoClicked?.Invoke(sender, info);
        }

        public void ScriptEditedFired(object sender, ScriptFile script)
        {
            ScriptEdited?.Invoke(sender, script);
        }

        public void OnDrawingDataUpdate(DrawingData data)
        {
            DrawingDataUpdate?.Invoke(this, data);
        }

        public void OnDataObjectChanged(DataObjectChangedEventArgs e)
        {
            DataObjectChanged?.Invoke(this, e);
        }

        public void OnInputConfigApplied(int layerId)
        {
            InputConfigApplied?.Invoke(this, layerId);
        }

        public void OnOutputConfigApplied(int outputId, OutputConfig oc)
        {
            // Puts the output id and its config into one event argument.
            OutputApplied?.Invoke(this, new OutputAppliedEventArgs() { OutputConfig = oc, OutputId = outputId });
        }

        public void ScriptFileChangedHandler(ScriptFile scriptFile)
        {
            ScriptFileChanged?.Invoke(this, scriptFile);
        }

        public void ScriptRun(int scriptId, int cue, bool complete)
        {
            // The script id, cue and completion flag travel together in one ScriptRunEventArgs.
            ScriptRunTrigger?.Invoke(this, new ScriptRunEventArgs { ScriptId = scriptId, Cue = cue, Complete = complete });
        }
    }
}
