using Calrevel.Elements;

namespace Calrevel.Controls
{
    // shells the desktop client (004+009, 012) uses
    public delegate void PropertyInfoHandler(object sender, InfoBase info);

    public delegate void ScriptEditedHandler(object sender, ScriptFile script);

    /// <summary>How the property pane's panels expand.</summary>
    public enum PropertiesExpansionMode { Individual, Multiple, SingleExpanded }
}

namespace Calrevel.Controls.PropertyPanels
{
    public partial class PropertyPanelBase
    {
        public event PropertyInfoHandler PropertyInfoClicked;

        public event ScriptEditedHandler ScriptEdited;
    }
}
