/*
 * Declares the property panel classes. Each is a PropertyPanelBase subclass with no members of its
 * own, so it inherits the base's start-up, shut-down, info object and event members unchanged.
 * LayerPropertiesPanel is the only one with a declared constructor; it takes a Prism event
 * aggregator, which is why Prism.Events is imported.
 */
using Prism.Events;

namespace Calrevel.Controls.PropertyPanels
{
    // shells: the property panels (members are added as callers need them)
    public class BackgroundContentPropertyPanel : PropertyPanelBase { }

    public class BasicPresetPanel : PropertyPanelBase { }

    public class CommandKeyPanel : PropertyPanelBase { }

    public class CueDataPropertyPanel : PropertyPanelBase { }

    public class DeviceConfigurationPanel : PropertyPanelBase { }

    public class EffectPropertyPanel : PropertyPanelBase { }

    public class FrameConfigPanel : PropertyPanelBase { }

    public class FrameSettingsPanel : PropertyPanelBase { }

    public class FunctionKeyPanel : PropertyPanelBase { }

    public class NewSourcePanel : PropertyPanelBase { }

    public class PixelSpaceConfigPanel : PropertyPanelBase { }

    public class PlayItemPropertyPanel : PropertyPanelBase { }

    public class RouterConfigurationPanel : PropertyPanelBase { }

    public class ServerConnectPanel : PropertyPanelBase { }

    public class StillPropertiesPanel : PropertyPanelBase { }

    public class TreatmentPropertyPanel : PropertyPanelBase { }

    public class UdpProtocolTester : PropertyPanelBase { }

    public class UserOptionsPropertyPanel : PropertyPanelBase { }

    public class LayerPropertiesPanel : PropertyPanelBase
    {
        /// <summary>
        /// Declaring this constructor removes the implicit parameterless one. To create this panel,
        /// a caller or the container must therefore supply an IEventAggregator.
        /// </summary>
        public LayerPropertiesPanel(IEventAggregator eventAggregator) { }
    }
}
