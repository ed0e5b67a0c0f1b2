// Stand-in for Telerik UI for WinForms (not served): RadColorDialogForm as a WinForms ColorDialog host, and its localization provider.
namespace Telerik.WinControls.Localization
{
    public static class LocalizationProvider<T> where T : class
    {
        public static T CurrentProvider { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    public class ColorDialogLocalizationProvider
    {
        public virtual string GetLocalizedString(string id) => id;
    }

    public class RadColorDialogForm : System.Windows.Forms.Form
    {
    }
}
