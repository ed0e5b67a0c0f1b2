/*
 * Maps a selected Calrevel info object to the property panel that edits it.
 * GetPropertyPanelAndAssociatedTypes builds one new panel on demand by testing the item's runtime
 * type against a chain of is-checks. GetAllPropertyPanelsAndAndAssociatedStrings instead builds
 * one instance of each of the same nineteen panels up front. Both wrap each panel with the info
 * types it accepts in a PropertyPanelBaseAndAssociatedTypes, and both pass the event aggregator
 * only to LayerPropertiesPanel. The two mappings are kept by hand and hold the same panel-to-type
 * pairs in the same order.
 */
using Prism.Events;

using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.Controls.PropertyPanels;

namespace FENVAVEL.Desktop.Contracts.Services.UIProperties
{
	public static class PropertyPanelBaseHelper
	{
		/// <summary>
		/// Creates a fresh panel for the kind of the selected item, together with every item type
		/// that panel can show.
		/// </summary>
		public static PropertyPanelBaseAndAssociatedTypes GetPropertyPanelAndAssociatedTypes(Calrevel.Controls.InfoBase infoBase, IEventAggregator eventAggregator)
		{
			// The else-if chain stops at the first is-check that matches, and is also matches
			// derived types. If one listed info type derived from another, whichever branch came
			// first would claim it, so reordering branches can change which panel is built.
			PropertyPanelBase panelBase = null;
			// The types are added in the same order the eager method lists them. In the effect
			// branch that is EffectInfo before EffectEditInfo, which is the reverse of the order
			// the condition tests them.
			List<Type> associatedStrings = new List<Type>();

			// Each branch returns the full list of types the panel handles, not only the type that
			// matched, so a caller can reuse the panel for any of them.
			if (infoBase is Calrevel.Controls.EffectEditInfo || infoBase is Calrevel.Controls.EffectInfo)
			{
				// Either effect info kind produces the same panel kind, so one panel edits both
				// plain and editable effects.
				panelBase = new EffectPropertyPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.EffectInfo));
				associatedStrings.Add(typeof(Calrevel.Controls.EffectEditInfo));
			}
			else if (infoBase is Calrevel.Controls.SourceInfo || infoBase is Calrevel.Controls.LayerSelectionInfo || infoBase is Calrevel.Controls.SyrovioInputConfigInfo)
			{
				// Three info kinds share this panel, and it is the only one given the event
				// aggregator. A caller holding it can therefore switch between a source, a layer
				// selection and an input config without building a new panel.
				panelBase = new LayerPropertiesPanel(eventAggregator);
				associatedStrings.Add(typeof(Calrevel.Controls.SourceInfo));
				associatedStrings.Add(typeof(Calrevel.Controls.LayerSelectionInfo));
				// SyrovioInputConfigInfo is also shown by this panel.
				associatedStrings.Add(typeof(Calrevel.Controls.SyrovioInputConfigInfo));
			}
			else if (infoBase is Calrevel.Controls.PixelSpaceInfo)
			{
				// From here on each branch maps exactly one info type to one panel.
				panelBase = new PixelSpaceConfigPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.PixelSpaceInfo));
			}
			else if(infoBase is Calrevel.Controls.PlayItemInfo)
			{
				panelBase = new PlayItemPropertyPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.PlayItemInfo));
			}
			else if (infoBase is Calrevel.Controls.RouterInfo)
			{
				panelBase = new RouterConfigurationPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.RouterInfo));
			}
			else if (infoBase is Calrevel.Controls.StillInfo)
			{
				panelBase = new StillPropertiesPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.StillInfo));
			}
			else if (infoBase is Calrevel.Controls.ServerConnectionInfo)
			{
				panelBase = new ServerConnectPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.ServerConnectionInfo));
			}
			else if(infoBase is Calrevel.Controls.CueDataInfo)
			{
				panelBase = new CueDataPropertyPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.CueDataInfo));
			}
			else if(infoBase is Calrevel.Controls.UserOptionsInfo)
			{
				panelBase = new UserOptionsPropertyPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.UserOptionsInfo));
			}
			else if(infoBase is Calrevel.Controls.CommandKeyInfo)
			{
				panelBase = new CommandKeyPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.CommandKeyInfo));
			}
			else if(infoBase is Calrevel.Controls.TreatmentInfo)
			{
				panelBase = new TreatmentPropertyPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.TreatmentInfo));
			}
			else if(infoBase is Calrevel.Controls.NewSourceInfo) {
				panelBase = new NewSourcePanel();
				associatedStrings.Add(typeof(Calrevel.Controls.NewSourceInfo));
			}
			else if(infoBase is Calrevel.Controls.FrameSettingsInfo) {
				panelBase = new FrameSettingsPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.FrameSettingsInfo));
			}
			else if(infoBase is Calrevel.Controls.FunctionKeyInfo) {
				panelBase = new FunctionKeyPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.FunctionKeyInfo));
			}
			else if(infoBase is Calrevel.Controls.DeviceInfo) {
				panelBase = new DeviceConfigurationPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.DeviceInfo));
			}
			else if(infoBase is Calrevel.Controls.BasicPresetInfo) {
				panelBase = new BasicPresetPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.BasicPresetInfo));
			}
			else if(infoBase is Calrevel.Controls.UdpProtocolInfo) {
				// The tester is stored in panelBase, so it has to be a PropertyPanelBase for this
				// assignment to compile.
				panelBase = new UdpProtocolTester();
				associatedStrings.Add(typeof(Calrevel.Controls.UdpProtocolInfo));
			}
			else if(infoBase is Calrevel.Controls.FrameConfigInfo) {
				panelBase = new FrameConfigPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.FrameConfigInfo));
			}
			else if (infoBase is Calrevel.Controls.BackgroundContentInfo)
			{
				// BackgroundContentInfo is handled here and in
				// GetAllPropertyPanelsAndAndAssociatedStrings.
				panelBase = new BackgroundContentPropertyPanel();
				associatedStrings.Add(typeof(Calrevel.Controls.BackgroundContentInfo));
			}


			// When no branch matches, the panel is null and the type list is empty, so callers
			// must check for null.
			return new PropertyPanelBaseAndAssociatedTypes(panelBase, associatedStrings.ToList());
		}

		/// <summary>
		/// Creates one new instance of every panel up front, each with the types it handles. A
		/// panel added to GetPropertyPanelAndAssociatedTypes must be added here too.
		/// </summary>
		public static List<PropertyPanelBaseAndAssociatedTypes> GetAllPropertyPanelsAndAndAssociatedStrings(IEventAggregator eventAggregator)
		{
			// A new list and a new set of panel instances are built on every call. Two calls give
			// two independent sets of panels that share only the event aggregator.
			var types = new List<PropertyPanelBaseAndAssociatedTypes>();

			// Here the types are passed as an array, while the on-demand method passes a List
			// built by ToList.
			types.Add(new PropertyPanelBaseAndAssociatedTypes(new EffectPropertyPanel(), new[] {
				 typeof(Calrevel.Controls.EffectInfo)
				,typeof(Calrevel.Controls.EffectEditInfo)
			}));

			// This is the same three-type group as the on-demand branch, and the aggregator passed
			// in is shared by this single panel.
			types.Add(new PropertyPanelBaseAndAssociatedTypes(new LayerPropertiesPanel(eventAggregator), new[] {
				 typeof(Calrevel.Controls.SourceInfo)
				,typeof(Calrevel.Controls.LayerSelectionInfo)
				,typeof(Calrevel.Controls.SyrovioInputConfigInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new PixelSpaceConfigPanel(), new[]
			{
				typeof(Calrevel.Controls.PixelSpaceInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new PlayItemPropertyPanel(), new[]
			{
				typeof(Calrevel.Controls.PlayItemInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new RouterConfigurationPanel(), new[]
			{
				typeof(Calrevel.Controls.RouterInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new StillPropertiesPanel(), new[]
			{
				typeof(Calrevel.Controls.StillInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new ServerConnectPanel(), new[]
			{
				typeof(Calrevel.Controls.ServerConnectionInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new CueDataPropertyPanel(), new[]
			{
				typeof(Calrevel.Controls.CueDataInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new UserOptionsPropertyPanel(), new[]
			{
				typeof(Calrevel.Controls.UserOptionsInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new CommandKeyPanel(), new[]
			{
				typeof(Calrevel.Controls.CommandKeyInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new TreatmentPropertyPanel(), new[]
			{
				typeof(Calrevel.Controls.TreatmentInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new NewSourcePanel(), new[]
			{
				typeof(Calrevel.Controls.NewSourceInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new FrameSettingsPanel(), new[]
			{
				typeof(Calrevel.Controls.FrameSettingsInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new FunctionKeyPanel(), new[]
			{
				typeof(Calrevel.Controls.FunctionKeyInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new DeviceConfigurationPanel(), new[]
			{
				typeof(Calrevel.Controls.DeviceInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new BasicPresetPanel(), new[]
			{
				typeof(Calrevel.Controls.BasicPresetInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new UdpProtocolTester(), new[]
			{
				typeof(Calrevel.Controls.UdpProtocolInfo)
			}));

			types.Add(new PropertyPanelBaseAndAssociatedTypes(new FrameConfigPanel(), new[]
			{
				typeof(Calrevel.Controls.FrameConfigInfo)
			}));

			// This entry must stay in step with the last branch of the on-demand method.
			types.Add(new PropertyPanelBaseAndAssociatedTypes(new BackgroundContentPropertyPanel(), new[]
			{
				typeof(Calrevel.Controls.BackgroundContentInfo)
			}));

			// The list has nineteen entries in insertion order, each with a non-null panel and at
			// least one type.
			return types;
			
		}
	}
}
