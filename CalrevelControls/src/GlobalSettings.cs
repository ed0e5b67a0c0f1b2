/*
 * Keeps one shared instance of the user's options, which GlobalSettings.User and Settings.User
 * both return. Every property setter goes through Set, which stores the new value and raises
 * PropertyChanged with that property's name only when the value actually differs, so listeners see
 * only real changes. BackupRestoreFileInformationModel is a plain data holder: assigning a new
 * model to the property notifies, but changing one of its properties in place does not.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Calrevel.Controls
{
    /// <summary>
    /// The desktop client's settings; User holds the current user's options.
    /// </summary>
    public static class GlobalSettings
    {
        /// <summary>
        /// Forwards to Settings.Settings.User, so both paths reach the same object.
        /// </summary>
        public static Settings.Settings.UserSettings User => Settings.Settings.User;
    }
}

namespace Calrevel.Controls.Settings
{
    public partial class Settings
    {
        /// <summary>
        /// Created once when the type initialises and never replaced, since the property has only a
        /// getter.
        /// </summary>
        public static UserSettings User { get; } = new UserSettings();

        /// <summary>
        /// The user's options; each change raises PropertyChanged with the option's name.
        /// </summary>
        public partial class UserSettings : INotifyPropertyChanged
        {
            /// <summary>
            /// Starts at Error until a caller sets another level.
            /// </summary>
            private FENVAVEL.Logging.LogLevel _flashAlertsTabOnEventLevel = FENVAVEL.Logging.LogLevel.Error;
            private BackupRestoreFileInformationModel _backupRestoreFileInformationModel = new BackupRestoreFileInformationModel();

            public event PropertyChangedEventHandler PropertyChanged;

            public FENVAVEL.Logging.LogLevel FlashAlertsTabOnEventLevel
            {
                get => _flashAlertsTabOnEventLevel;
                set => Set(ref _flashAlertsTabOnEventLevel, value);
            }

            public BackupRestoreFileInformationModel BackupRestoreFileInformationModel
            {
                get => _backupRestoreFileInformationModel;
                set => Set(ref _backupRestoreFileInformationModel, value);
            }

            /// <summary>
            /// Starts at the enum's default value 0, which is Individual.
            /// </summary>
            private PropertiesExpansionMode _propertiesExpansionMode;
            private bool _alwaysSaveTestPatternToStillList;

            public PropertiesExpansionMode PropertiesExpansionMode
            {
                get => _propertiesExpansionMode;
                set => Set(ref _propertiesExpansionMode, value);
            }

            public bool AlwaysSaveTestPatternToStillList
            {
                get => _alwaysSaveTestPatternToStillList;
                set => Set(ref _alwaysSaveTestPatternToStillList, value);
            }

            /// <summary>
            /// Equals(object, object) compares a reference type such as
            /// BackupRestoreFileInformationModel by reference unless the type overrides Equals, so
            /// assigning a new model with the same contents still raises the event.
            /// CallerMemberName fills name with the calling property's name, for example
            /// "PropertiesExpansionMode".
            /// </summary>
            private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
            {
                if (Equals(field, value)) return;
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// The last backup or restore: which of the two, the file and when.
    /// </summary>
    public class BackupRestoreFileInformationModel
    {
        public bool IsBackup { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Holds DateTime.MinValue until set, because the model at field 70 is created with no
        /// values.
        /// </summary>
        public System.DateTime LastBackupRestoreDateTime { get; set; }
    }
}
