namespace Calrevel.Controls.Settings
{
    // user options the configuration module (FENVAVEL.Desktop.Modules.Configuration) reads
    public partial class Settings
    {
        public partial class UserSettings
        {
            private Calrevel.Common.LayerAlignmentOptions _gridAlignOptions = new Calrevel.Common.LayerAlignmentOptions();

            /// <summary>
            /// Rows and columns (ArraySize) and resizing the grid-align command lays views out with.
            /// </summary>
            public Calrevel.Common.LayerAlignmentOptions GridAlignOptions
            {
                get => _gridAlignOptions;
                set => Set(ref _gridAlignOptions, value);
            }
        }
    }
}
