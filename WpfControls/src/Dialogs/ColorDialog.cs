using Telerik.WinControls.UI;
using Telerik.WinControls.Localization;
using System.Windows.Forms;
using WpfControls.Extensions;


// This wrapper class makes it convenient to launch a WinForms color dialog.
// A call to this class should always be made with full qualification.  E.g.
// WpfControls.Dialogs.ColorDialog.BrowseColor().

namespace WpfControls.Dialogs
{
	public class ColorDialog : RadColorDialogForm
	{
		public class CustomLocalizationProvider : ColorDialogLocalizationProvider
		{
			public override string GetLocalizedString(string id)
			{
				if (id == "ColorDialogCaption")
                	return "Color";
				
				return base.GetLocalizedString(id);
			}
		}

		/// <summary>
		/// Setting the provider once per type replaces the dialog caption for every Telerik colour
		/// dialog in the process.
		/// </summary>
		static ColorDialog()
		{
			LocalizationProvider<ColorDialogLocalizationProvider>.CurrentProvider = new CustomLocalizationProvider();
		}

		/// <summary>
		/// One instance is reused across calls, so the last chosen colour stays selected next time.
		/// </summary>
		private static ColorDialog _instance = null;

		// This method provides static access into this class without requiring instantiation.
		public static FENVAVEL.Drawing.Color? BrowseColor(FENVAVEL.Drawing.Color initialColor = default)
		{
			if (_instance == null)
				_instance = new ColorDialog();

			// An empty initial colour keeps whatever the previous call selected.
			if (initialColor != FENVAVEL.Drawing.Color.Empty)
				_instance.SelectedColor = initialColor.ToDrawingColor();
			
			// Any result other than OK, including closing the window, returns null.
			if (_instance.ShowDialog() == DialogResult.OK)
				return _instance.SelectedColor.ToFENVAVELColor();
			else	
				return null;
		}
		
		public ColorDialog() : base()
		{
			this.ThemeName = "VisualStudio2012Dark";
			this.ShowSystemColors = false;
			this.ShowIcon = true;
			this.Icon = Properties.Resources.ColorDialog;
		}
	}
}
