/*
 * Shows a WinForms property panel inside a WPF host, choosing the panel from the selected info
 * object and keeping created panels in a name-keyed cache. Events from the properties service go
 * to whichever panel is the host's current child, and only when it implements the matching
 * consumer interface. Panels cached but not yet started are started and wired to the service when
 * they are first looked up. Construction subscribes to events, then builds the cache and host,
 * then shows several panels so that they are created and cached before the user needs them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.UIProperties;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events.PropertyPane;
using FENVAVEL.Desktop.Modules.Properties.Interfaces;
using FENVAVEL.Logging;
using Prism.Events;
using Prism.Mvvm;
using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Controls.PropertyPanels;
using Calrevel.Controls.PropertyPanels.ScriptElementPanels;
using Calrevel.Elements;
using Calrevel.Extensions;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Properties.ViewModels
{
    public class WinformsPropertyPaneBaseViewModel : BindableBase, IWinformsPropertyPaneBaseViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageRouter _messageRouter;
        private readonly IWinformsPropertiesService _winformsPropertiesService;
        private readonly SystemManagerClient _smc;
        private WindowsFormsHost _myWpfWinFormsHoster;
        private IEnumerable<PropertyPanelBase> _propertiesControls;
        /// <summary>
        /// Maps lookup names (type-name strings or ElementType names) to panels; several keys can
        /// point at the same panel instance.
        /// </summary>
        private SortedList<string, PropertyPanelBase> _propertyPanels;
        /// <summary>
        /// The script last pushed to panels; it is loaded lazily from _smc when a script element is
        /// shown and is replaced by ScriptFileChanged.
        /// </summary>
        protected ScriptFile Script;
        protected InfoBase CurrentInfo;
        /// <summary>
        /// Mirrored onto the current panel on change and pushed onto every panel as it is shown.
        /// </summary>
        private PropertiesExpansionMode _propertiesExpansionMode;

        public WinformsPropertyPaneBaseViewModel(IWinformsPropertiesService winformsPropertiesService, IEventAggregator eventAggregator, IMessageRouter messageRouter,
            SystemManagerClient smc)
        {
            // All dependencies are assigned before InitializePanelBase, because the precaching it
            // runs goes through ShowPropertiesPage, which uses _smc, the service and the event
            // aggregator.
            _eventAggregator = eventAggregator;
            _messageRouter = messageRouter;
            _winformsPropertiesService = winformsPropertiesService;
            _smc = smc;
            WireEventAggregatorEvents();
            WireUpPropertyServiceEvents();
            InitializePanelBase();
        }

        private void WireUpPropertyServiceEvents()
        {
            _winformsPropertiesService.DataObjectChanged += PropertiesServiceOnDataObjectChanged;
            _winformsPropertiesService.DrawingDataUpdate += PropertiesServiceOnDrawingDataUpdate;
            _winformsPropertiesService.InputConfigApplied += PropertiesServiceOnInputConfigApplied;
            _winformsPropertiesService.ScriptFileChanged += PropertiesServiceOnScriptFileChanged;
            _winformsPropertiesService.ScriptRunTrigger += PropertiesServiceOnScriptRunTrigger;
            _winformsPropertiesService.OutputApplied += PropertiesServiceOnOutputChanged;
            _winformsPropertiesService.WinformsUserOptionsChanged += PropertiesServiceOnUserOptionsChanged;
        }

        private void PropertiesServiceOnDataObjectChanged(object sender, DataObjectChangedEventArgs e)
        {
            // Each forwarding handler reaches only the visible panel; cached panels that are not
            // shown do not receive the event.
            if (MyWpfWinFormsHoster.Child is IControlClientDataObjectChangedConsumer consumer)
            {
                consumer.OnDataObjectChanged(e);
            }
        }

        private void PropertiesServiceOnUserOptionsChanged(object o, EventArgs eventArgs)
        {
            if (MyWpfWinFormsHoster.Child is IControlUserOptionsChangedConsumer consumer)
            {
                consumer.OnUserOptionsChanged();
            }
        }

        private void PropertiesServiceOnOutputChanged(object sender, OutputAppliedEventArgs e)
        {
            if (MyWpfWinFormsHoster.Child is IControlOutputConfigConsumer consumer)
            {
                consumer.OnOutputConfigApplied(e.OutputId, e.OutputConfig);
            }
        }

        private void PropertiesServiceOnScriptRunTrigger(object sender, ScriptRunEventArgs scriptRunParams)
        {
            if (MyWpfWinFormsHoster.Child is IControlScriptConsumer consumer)
            {
                consumer.ScriptRun(scriptRunParams.ScriptId, scriptRunParams.Cue, scriptRunParams.Complete);
            }
        }

        private void PropertiesServiceOnScriptFileChanged(object sender, ScriptFile scriptFile)
        {
            // A null script, or one with the same ID and revision as the current one, is ignored,
            // so panels are not refreshed for an unchanged script.
            if (scriptFile != null && !Script.HasTheSameIDAndRevision(scriptFile))
            {
                Script = scriptFile;
                if (MyWpfWinFormsHoster.Child is PropertyPanelBase child)
                    child.ScriptFileChangedHandler(scriptFile);
            }
        }

        private void PropertiesServiceOnInputConfigApplied(object sender, int layerId)
        {
            if (MyWpfWinFormsHoster.Child is IControlInputConfigEventConsumer consumer)
            {
                consumer.OnInputConfigApplied(layerId);
            }
        }

        private void PropertiesServiceOnDrawingDataUpdate(object sender, DrawingData data)
        {
            if (MyWpfWinFormsHoster.Child is IControlDrawingDataUpdateConsumer consumer)
            {
                consumer.OnDrawingDataUpdate(data);
            }
        }

        private void InitializePanelBase()
        {
            // The cache is created before the host and before precaching, because
            // GetCachedPanelsFromWinformsService adds to it and ShowPropertiesPage reads the host.
            PropertyPanels = new SortedList<string, PropertyPanelBase>();
            MyWpfWinFormsHoster = new WindowsFormsHost();
            PreCachePanelsOnStartup();
        }

        public WindowsFormsHost MyWpfWinFormsHoster
        {
            get => _myWpfWinFormsHoster;
            set => SetProperty(ref _myWpfWinFormsHoster, value);
        }

        public IEnumerable<PropertyPanelBase> PropertiesControls
        {
            get => _propertiesControls;
            set => SetProperty(ref _propertiesControls, value);
        }

        public PropertiesExpansionMode PropertiesExpansionMode
        {
            get => _propertiesExpansionMode;
            set
            {
                // SetProperty returns false when the value is unchanged, so the panel is only
                // touched on a real change.
                if (!SetProperty(ref _propertiesExpansionMode, value)) return;
                if (MyWpfWinFormsHoster.Child is PropertyPanelBase child)
                    child.PropertiesExpansionMode = _propertiesExpansionMode;
            }
        }

        public void ShowPropertiesPage(InfoBase infoObject)
        {
            try
            {
                var newPanel = GetPropertyPanel(infoObject);
                // A null panel (for example a layer selection with ID -1, or an element type with
                // no panel) empties the host instead of leaving the old panel visible.
                if (newPanel==null)
                {
                    MyWpfWinFormsHoster.Child = null;
                    return;
                }
                // OnHiding/OnShowing run only when switching from one panel to a different one; if
                // the host held no panel, OnShowing is not called.
                if (MyWpfWinFormsHoster.Child is PropertyPanelBase currentPropertyPanel)
                {
                    if (currentPropertyPanel != newPanel)
                    {
                        currentPropertyPanel.OnHiding();
                        newPanel.OnShowing();
                    }
                }
                // Script, info object and expansion mode are pushed on every call, even when the
                // same panel is reshown with a new info object.
                newPanel.ScriptFileChangedHandler(Script);
                newPanel.InfoObject = infoObject;
                newPanel.PropertiesExpansionMode = PropertiesExpansionMode;
                MyWpfWinFormsHoster.Child = newPanel;
            }
            catch (Exception x)
            {
                // Any failure is logged as a warning and the host keeps whatever child it had at
                // that point.
                TraceQueue.Warn(this, "Cannot display panel: " + x.Message);
            }

        }

        public SortedList<string, PropertyPanelBase> PropertyPanels
        {
            get => _propertyPanels;
            set => SetProperty(ref _propertyPanels, value);
        }

        /// <summary>
        /// Returns null for non-script info; otherwise uses the type of the element actually in the
        /// script at the info's start cue and layer, e.g. info typed Source where the script holds
        /// a Mixer gives the Mixer panel.
        /// </summary>
        protected PropertyPanelBase GetScriptingPropertyPanel(InfoBase infoBase)
        {
            if (!(infoBase is ScriptElementBaseInfo scriptElementInfo)) return null;

            var type = scriptElementInfo.Type;
            // The script is fetched only when none is held, using the client's current access
            // type.
            if (Script == null)
                Script = _smc.GetViewScript(_smc.CurrentAccessType);

            if (Script != null)
            {

                var el = Script.GetElement(scriptElementInfo.StartCue, scriptElementInfo.StartLayer);
                if (el != null)
                    type = el.Type;
                return GetScriptElementPanel(type);
            }
            TraceQueue.Warn(this, "Failed to get script");
            return null;
        }

        private PropertyPanelBase GetScriptElementPanel(ElementType elementType)
        {
            // Keys are enum names, e.g. ElementType.Mixer gives "Mixer", matching the strings the
            // caching call registers.
            var panelKey = elementType.ToString();
            if (PropertyPanels.ContainsKey(panelKey))
            {
                var containedPanel = PropertyPanels[panelKey];
                if (!containedPanel.IsStarted)
                    InitializeAndAddPanelToCache(containedPanel, panelKey);
                return containedPanel;
            }

            // Element types not listed here leave panel null; the caching call then stores nothing
            // and returns null, so every lookup of such a type returns null.
            PropertyPanelBase panel = null;
            switch (elementType)
            {
                case ElementType.Source:
                    panel = new SourceElementPropertiesPanel();
                    break;
                case ElementType.InputArray:
                    panel = new InputArrayElementPanel();
                    break;
                case ElementType.Mixer:
                    panel = new MixerElementPropertiesPanel();
                    break;
                case ElementType.Still:
                    panel = new StillElementPropertiesPanel();
                    break;
                case ElementType.MixEffect:
                    panel = new MixEffectElementPropertiesPanel();
                    break;
                case ElementType.Off:
                    panel = new OffElementPanel();
                    break;
            }

            return InitializeAndAddPanelToCache(panel, panelKey);
        }

        public PropertyPanelBase GetPropertyPanel(InfoBase infoBase)
        {
            // Non-script lookups use the info object's ToString(), while keys added on a miss come
            // from Type.ToString() of the helper's associated types; a cache hit depends on those
            // strings matching.
            var infoName = infoBase.ToString();
            if (infoBase is ScriptElementBaseInfo elementInfo)
                return GetScriptingPropertyPanel(elementInfo);
            if (infoBase is LayerSelectionInfo selectionInfo && selectionInfo.ID == -1) return null;

            if (PropertyPanels.ContainsKey(infoName))
            {
                var containedPanel = PropertyPanels[infoName];
                if (!containedPanel.IsStarted)
                    InitializeAndAddPanelToCache(containedPanel, infoName);
                return containedPanel;
            }

            // On a miss the helper creates a panel together with the types it serves, and the
            // panel is registered under each of their names.
            var panelAndTypes = PropertyPanelBaseHelper.GetPropertyPanelAndAssociatedTypes(infoBase, _eventAggregator);
            var panel = InitializeAndAddPanelToCache(panelAndTypes.PropertyPanelBase, panelAndTypes.AssociatedTypes.ToArray());
            return panel;
        }

        private void WireEventAggregatorEvents()
        {
            // Every PropertyPaneViewModelChangeEvent payload is shown directly.
            _eventAggregator.GetEvent<PropertyPaneViewModelChangeEvent>()
                .Subscribe(ShowPropertiesPage);

            _eventAggregator.GetEvent<PropertiesExpansionModeChanged>()
                .Subscribe(m => PropertiesExpansionMode = m);
        }

        /// <summary>
        /// The service's panels are registered first, so the shows below reuse them where their
        /// keys match; the last show leaves the server connection panel as the host's child.
        /// </summary>
        private void PreCachePanelsOnStartup()
        {
            GetCachedPanelsFromWinformsService();
            ShowPropertiesPage(new PixelSpaceInfo(0));
            ShowPropertiesPage(new LayerSelectionInfo(new int[1]));
            ShowPropertiesPage(new ScriptElementBaseInfo(-1, new ElementBase(ElementType.Source)));//start up with Source panel showing cached instead of loading on first display
            ShowPropertiesPage(new Calrevel.Controls.ServerConnectionInfo());

        }
        private void GetCachedPanelsFromWinformsService()
        {
            // Dictionary.Add throws on a duplicate key, so two service entries that share an
            // associated type name raise ArgumentException from the constructor.
            var cachedPanels = _winformsPropertiesService.PropertyPanelAndAssociatedTypesList.ToList();
            foreach (var cachedPanel in cachedPanels)
                foreach (var associatedType in cachedPanel.AssociatedTypes)
                    PropertyPanels.Add(associatedType.ToString(), cachedPanel.PropertyPanelBase);
        }

        /// <summary>
        /// Converts the types to their ToString() names and passes them to the string overload,
        /// which also handles a null panel by returning null.
        /// </summary>
        private PropertyPanelBase InitializeAndAddPanelToCache(PropertyPanelBase panel, params Type[] lookupTypes)
        {
            PropertyPanelBase newPanel = null;
            if (panel!=null || lookupTypes!=null)
            {
                var types = new List<string>(lookupTypes.Length);
                types.AddRange(lookupTypes.Select(type => type.ToString()));
                newPanel = InitializeAndAddPanelToCache(panel, types.ToArray());
            }
            return newPanel;
        }

        //wires up all events listed in IPropertyPanel base
        private PropertyPanelBase InitializeAndAddPanelToCache(PropertyPanelBase panel, params string[] lookupNames)
        {
            // A null panel is returned as null and nothing is cached.
            if (panel != null)
            {
                // Startup receives the shared client; clicks and script edits on the panel are
                // re-raised on the service with this view model as sender.
                panel.Startup(_smc);
                panel.PropertyInfoClicked += (sender, info) => _winformsPropertiesService.PropertiesInfoClickFired(this, info);
                panel.ScriptEdited += (sender, script) => _winformsPropertiesService.ScriptEditedFired(this, script);
                if (lookupNames != null && lookupNames.Length>0)
                {
                    foreach (var lookupName in lookupNames)
                    {
                        // Empty names are skipped and an existing key is kept, so the first panel
                        // registered under a name wins; the panel is still returned even if none
                        // of its names were added.
                        if (!string.IsNullOrEmpty(lookupName) && !PropertyPanels.ContainsKey(lookupName))
                            PropertyPanels.Add(lookupName, panel);
                    }
                }
            }
            return panel;
        }
    }
}
