namespace Calrevel.Controls.PropertyPanels
{
    // shell: members are added as callers need them
    public partial class PropertyPanelBase : System.Windows.Forms.UserControl { }
}
