using Calrevel.SystemManager;
using System;
using FENVAVEL.Data;

namespace Calrevel.FunctionKeys
{
    /// <summary>
    /// Function key that switches a named source to its backup input, back to its primary input, or
    /// toggles between the two.
    /// </summary>
    [Serializable]
    public class BackupSourcePresetKey : FunctionKey
    {
        #region XMLElement: SourceName (string)

        /// <summary>
        /// Gets or sets the name of the source to assign the backup source to.
        /// </summary>
        public string SourceName { get; set; }

        #endregion //XMLElement: SourceName 

        #region XMLElement: SourceLookupId (int)

        /// <summary>
        /// Gets or sets the SourceLookupId to assign the new input to.
        /// </summary>
        public int SourceLookupId { get; set; }

        #endregion //XMLElement: SourceLookupId (int)

        #region XMLElement: BackupSourceName (string)

        /// <summary>
        /// Gets or sets the name of the source to attempt to assign as a backup source.
        /// </summary>
        public string BackupSourceName { get; set; }

        #endregion //XMLElement: BackupSourceName 

        #region XMLElement: BackupType (SourceBackup)

        public SourceBackup BackupType { get; set; }

        #endregion //XMLElement: BackupType (SourceBackup)

        #region XMLElement: Action (BackupSourcePresetAction)

        public BackupSourcePresetAction Action { get; set; }

        #endregion //XMLElement: Action (BackupSourcePresetAction)

        #region XMLElement: ImmediateSwitch (bool)

        /// <summary>
        /// Gets or sets a flag indicating whether to immediate switch to the backup input, or to wait for it to come ready.
        /// </summary>
        public bool ImmediateSwitch { get; set; }

        #endregion //XMLElement: ImmediateSwitch

        /// <summary>
        /// <para>Initializes a new instance of the BackupSourcePresetKey class.</para>
        /// </summary>
        public BackupSourcePresetKey()
            : base("Use Backup Source")
        {
        }

        /// <summary>
        /// Initializes a new instance of the BackupSourcePresetKey class.
        /// </summary>
        /// <param name="supportsRelative"></param>
        public BackupSourcePresetKey(bool supportsRelative)
            : base("Use Backup Source", supportsRelative)
        {
        }

        /// <summary>
        /// <para>Executes an immediate change to the SystemMgr upon execution.</para>
        /// <para>See also: <see cref="FunctionKey">FunctionKey</see></para>
        /// </summary>
        /// <param name="sys"><para>The SystemMgr against which to execute the key's command.</para></param>
        /// <param name="args"><para>Function key execution parameters, such as selected destination.</para></param>
        public override void Execute(SystemMgr sys, FunctionKeyArgs args)
        {
            // A SourceName the system does not know makes the key do nothing.
            var source = sys.GetSource(SourceName);
            if (source == null)
                return;

            // Toggle reads the source's current UseBackup flag. On primary it switches to backup;
            // on backup it returns to primary. ImmediateSwitch is passed through in both
            // directions. An Action outside these cases does nothing.
            if (Action == BackupSourcePresetAction.SwitchToBackup || (Action == BackupSourcePresetAction.Toggle && !source.UseBackup))
                sys.UseBackupSource(SourceName, ImmediateSwitch);
            else if (Action == BackupSourcePresetAction.SwitchToPrimary || (Action == BackupSourcePresetAction.Toggle && source.UseBackup))
                sys.ExitBackupSource(SourceName, ImmediateSwitch);
        }

        public override void CopyFrom(FunctionKey copyFrom)
        {
            base.CopyFrom(copyFrom);

            var key = copyFrom as BackupSourcePresetKey;
            if (key == null)
                return;

            // All six fields are copied, and Equals and GetHashCode use the same six. A copy
            // therefore equals its original whenever the base copy does too.
            SourceName = key.SourceName;
            SourceLookupId = key.SourceLookupId;
            BackupSourceName = key.BackupSourceName;
            BackupType = key.BackupType;
            Action = key.Action;
            ImmediateSwitch = key.ImmediateSwitch;
        }

        public override bool Equals(object obj)
        {
            var key = obj as BackupSourcePresetKey;
            if (key == null)
                return false;

            // Value equality over all six fields plus the base state. Keep this in step with
            // GetHashCode.
            return (SourceName == key.SourceName &&
                    SourceLookupId == key.SourceLookupId &&
                    BackupSourceName == key.BackupSourceName &&
                    BackupType == key.BackupType &&
                    Action == key.Action &&
                    ImmediateSwitch == key.ImmediateSwitch &&
                    base.Equals(obj));
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-xor wrap on overflow instead of throwing under
            // checked arithmetic. Each field is mixed in by multiplying by 397, and null strings
            // contribute 0.
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode*397) ^ (SourceName != null ? SourceName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ SourceLookupId;
                hashCode = (hashCode*397) ^ (BackupSourceName != null ? BackupSourceName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (int) BackupType;
                hashCode = (hashCode*397) ^ (int) Action;
                hashCode = (hashCode*397) ^ (ImmediateSwitch ? 1 : 0);
                return hashCode;
            }
        }
    }
}
