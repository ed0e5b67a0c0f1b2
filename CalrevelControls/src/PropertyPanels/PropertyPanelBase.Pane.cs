using System.ComponentModel;
using Calrevel.Elements;
using Calrevel.Net;

namespace Calrevel.Controls.PropertyPanels
{
    // The members the properties pane (FENVAVEL.Desktop.Modules.Properties) and its service use: start-up with the system manager client,
    // the item shown, the script handler, the expansion mode, and the two events a panel raises.
    public partial class PropertyPanelBase
    {
        public event PropertyInfoHandler PropertyInfoClicked;

        public event ScriptEditedHandler ScriptEdited;

        public bool IsStarted { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InfoBase InfoObject { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PropertiesExpansionMode PropertiesExpansionMode { get; set; }

        public virtual void Startup(SystemManagerClient smc)
        {
            IsStarted = true;
        }

        public virtual void Shutdown()
        {
            IsStarted = false;
        }

        public virtual void OnShowing() { }

        public virtual void OnHiding() { }

        public virtual void ScriptFileChangedHandler(ScriptFile scriptFile) { }
    }
}

namespace Calrevel.Controls.PropertyPanels.ScriptElementPanels
{
    // shells: the panels for the script elements (members are added as callers need them)
    public class SourceElementPropertiesPanel : PropertyPanelBase { }

    public class InputArrayElementPanel : PropertyPanelBase { }

    public class MixerElementPropertiesPanel : PropertyPanelBase { }

    public class StillElementPropertiesPanel : PropertyPanelBase { }

    public class MixEffectElementPropertiesPanel : PropertyPanelBase { }

    public class OffElementPanel : PropertyPanelBase { }
}
