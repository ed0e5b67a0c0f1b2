using FENVAVEL.Data;
using FENVAVEL.Extensions;
using FENVAVEL.Sys.Configuration;
using System;
using System.IO;
using Calrevel.Common;
using Calrevel.IO;

namespace Calrevel
{
    [Serializable]
    public class SystemSettings : SettingsFile
    {
        #region Constants

        public const string SettingsFileName = "SystemSettings.xml";

        #endregion

        #region Public Properties

        /// <summary>
        /// Stays 0 unless the loaded file sets it.
        /// </summary>
        public int FrameID { get; set; }

        public string FrameName { get; set; }

        public Guid FrameGuid { get; set; }

        public HardwareType HardwareType { get; set; } = HardwareType.Virtual;

        public bool IsVirtualServer { get; set; } = true;

        public bool EnableConsoleInterface { get; set; } = true;

        public bool UpdateBinariesIfPresent { get; set; } = true;

        /// <summary>
        /// Kept as a raw int here, separate from the Constants.CustomFlags enum field.
        /// </summary>
        public int CustomFlags { get; set; }

        public bool PreventSettingSystemDateTime { get; set; }

        public bool UseRouterHAL { get; set; } = true;

        public bool UseMachineHAL { get; set; } = true;

        #endregion

        #region Constructors & Destructors

        public SystemSettings()
        {
            processConstructorLoad(DefaultFileName);
        }

        public SystemSettings(string loadFrom)
        {
            processConstructorLoad(loadFrom);
        }

        /// <summary>
        /// Order matters. First a missing target is seeded from the copy next to the application,
        /// then it is loaded, and it is saved only if something was defaulted.
        /// </summary>
        private void processConstructorLoad(string loadFrom)
        {
            bool commit = false;

            // Copy over initial application settings file if one is not provided in the load from location, and it does not exist already.
            if (!loadFrom.IsNullOrEmpty() && !System.IO.File.Exists(loadFrom))
            {
                // The shipped settings file next to the application is used as a template the
                // first time.
                string initialFile = System.IO.Path.Combine(VersionPathUtility.GetApplicationPath(), SettingsFileName);

                if(File.Exists(initialFile))
                    FileSystemHelper.CopyFile(initialFile, loadFrom, true);
            }

            // Attempt to load the SystemSettings, else we save a default one.
            if (loadFrom.IsNullOrEmpty() || !File.Exists(loadFrom) || !Load(loadFrom)) commit = true;

            // We must have a FrameName. Make it default to the machine name if not there.
            if (FrameName.IsNullOrEmpty())
            {
                // FrameName is never left empty, so the UDP startup always has a name to
                // advertise.
                FrameName = Environment.MachineName;
                commit = true;
            }

            // Need to write file to disk
            if (commit) Save(loadFrom);
        }

        #endregion

        #region SettingsFile Overrides

        public override string DefaultFileName
        {
            get { return System.IO.Path.Combine(Constants.ConfigRoot, SettingsFileName); }
        }

        #endregion
    }
}
