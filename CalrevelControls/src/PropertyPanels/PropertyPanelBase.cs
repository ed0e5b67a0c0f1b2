namespace Calrevel.Controls.PropertyPanels
{
    // shell: members are added as callers need them
    public class PropertyPanelBase : System.Windows.Forms.UserControl { }
}
