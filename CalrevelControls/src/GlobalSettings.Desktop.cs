/*
 * Adds three desktop options to the user settings. Each option keeps a backing field and is
 * assigned through the shared Set helper rather than written directly.
 */
namespace Calrevel.Controls.Settings
{
    // user options the desktop shell (FENVAVEL.Desktop) reads
    public partial class Settings
    {
        public partial class UserSettings
        {
            private bool _showDebugMenuItem;
            private bool _showPacketsProcessed;
            private ApplicationUpdateChannel _applicationUpdateChannel;

            public bool ShowDebugMenuItem
            {
                get => _showDebugMenuItem;
                set => Set(ref _showDebugMenuItem, value);
            }

            public bool ShowPacketsProcessed
            {
                get => _showPacketsProcessed;
                set => Set(ref _showPacketsProcessed, value);
            }

            /// <summary>
            /// Its lower-case name picks the version file the update check downloads.
            /// </summary>
            public ApplicationUpdateChannel ApplicationUpdateChannel
            {
                get => _applicationUpdateChannel;
                set => Set(ref _applicationUpdateChannel, value);
            }
        }
    }

    /// <summary>
    /// The enum has two values, Stable at 0 and Beta at 1, in declaration order.
    /// </summary>
    public enum ApplicationUpdateChannel
    {
        Stable,
        Beta
    }
}
