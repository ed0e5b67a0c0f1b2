/*
 * Base for settings objects that write themselves to XML through the FENVAVEL serializer and keep
 * a .bak copy of the previous file. Save copies the existing file to .bak before writing. Load
 * falls back to that backup when the main file fails to deserialize, and then copies the good
 * backup over the main file. FileName is shared state: both Save and Load overwrite it with the
 * path they were given, so later parameterless calls reuse that path. IsSaving and IsLoading are
 * true only while the matching operation runs.
 */
using FENVAVEL.Serialization;
using System;
using FENVAVEL.Extensions;
using System.Threading.Tasks;
using System.IO;
using FENVAVEL.Logging;
using System.ComponentModel;

namespace Calrevel.Common
{
    [Serializable]
    public abstract class SettingsFile
    {
        [NonSerialized]
        private string fileName;

        [XmlSerializer(false), Browsable(false)]
        public abstract string DefaultFileName { get; }

        [XmlSerializer(false), Browsable(false)]
        public bool IsLoading { get; private set; } = false;

        [XmlSerializer(false), Browsable(false)]
        public bool IsSaving { get; private set; } = false;

        [XmlSerializer(false), Browsable(false)]
        public string FileName
        {
            get
            {
                // A null or empty name falls back to DefaultFileName, which is then stored so
                // later reads keep it.
                if (string.IsNullOrEmpty(fileName))
                    fileName = DefaultFileName;
                return fileName;
            }
            set => fileName = value;
        }

        public bool Save() => Save(FileName);

        /// <summary>
        /// Runs Save on a thread-pool task and discards its result, so the caller gets no success
        /// flag and sees no exception.
        /// </summary>
        public void SaveAsync() => Task.Run(() => Save());

        public virtual bool Save(string fileName)
        {
            lock (_lock) //prevent multiple simultaneous saves
            {
                // The path is recorded before any work, so it stays set even if the save then
                // fails.
                FileName = fileName;
                try
                {
                    IsSaving = true;

                    if (File.Exists(fileName))
                    {
                        try
                        {
                            // Replaces any earlier backup with the file currently on disk; this is
                            // the file Load falls back to.
                            File.Copy(fileName, fileName + ".bak", true);
                        }
                        catch { } //in case someone's locking it
                    }

                    FENVAVEL.Serialization.XmlSerializer.Serialize(fileName, this);
                    return true;
                }
                catch (Exception e)
                {
                    TraceQueue.Warn(this, $"{e.GetType().Name} serializing: {fileName}. {e.Message}");
                }
                finally
                {
                    IsSaving = false;
                }
                return false;
            }
        }

        /// <summary>
        /// Only Save takes this lock, and it serializes saves on this instance alone; Load does not
        /// take it.
        /// </summary>
        private object _lock = new object();

        public bool Load(bool ignoreErrors = false, UpgradeEventHandler upgradeEventHandler = null) => Load(FileName, ignoreErrors, upgradeEventHandler);
        public virtual bool Load(string fileName, bool ignoreErrors = false, UpgradeEventHandler upgradeEventHandler = null) => Load(fileName, ignoreErrors, true, upgradeEventHandler);
        private bool Load(string fileName, bool ignoreErrors, bool tryBackup = true, UpgradeEventHandler upgradeEventHandler = null)
        {
            if (!File.Exists(fileName))
                return false;
            try
            {
                IsLoading = true;
                FileName = fileName;
                // On the first pass tryBackup is true, so errors are not ignored here. Ignoring
                // them happens only in the retry further down.
                FENVAVEL.Serialization.XmlSerializer.Deserialize(fileName, this, ignoreErrors && !tryBackup, upgradeEventHandler);
                return true;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, e, $"{e.GetType().Name} deserializing: {fileName}. {e.Message}");

                if (!tryBackup)  //deserializing from backup failed
                    return false;

                string bakFile = fileName + ".bak";
                if (File.Exists(bakFile))
                {
                    TraceQueue.Info(this, $"Deserializing from backup file: {bakFile}");
                    try
                    {
                        FENVAVEL.Serialization.XmlSerializer.Deserialize(bakFile, this);
                        try
                        {
                            // Restores the main file from the backup that just loaded.
                            File.Copy(bakFile, fileName, true);
                        }
                        catch { } //in case someone's locking it

                        return true;
                    }
                    catch(Exception e2)
                    {
                        TraceQueue.Error(this, e, $"{e2.GetType().Name} deserializing from backup file: {bakFile}. {e2.Message}");
                    }
                }
                // Last resort, reached when the main file failed and the backup failed or was
                // missing. It reloads the main file with tryBackup false, which turns on
                // ignoreErrors in the deserializer. If that also throws it returns false. The
                // upgrade handler is not passed on.
                if(ignoreErrors)
                    return Load(fileName, ignoreErrors, false);
            }
            finally
            {
                IsLoading = false;
            }
            return false;
        }
    }
}
