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
        public System.Drawing.Color SelectedColor { get; set; }

        public string ThemeName { get; set; }

        public bool ShowSystemColors { get; set; }

        // the choice is made in a WinForms ColorDialog that starts at SelectedColor and keeps the colour chosen
        public new System.Windows.Forms.DialogResult ShowDialog()
        {
            using var dialog = new System.Windows.Forms.ColorDialog { Color = SelectedColor, FullOpen = true };
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
                SelectedColor = dialog.Color;
            return result;
        }
    }
}
