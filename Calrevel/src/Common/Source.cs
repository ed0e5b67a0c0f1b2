/*
 * Describes a video input by name, router route, backup settings, preferred layer and treatment,
 * and stereo and linear-key companions. Copying goes through CopyFrom, which the copy constructor
 * and Clone both use. Equals compares the same fields CopyFrom copies, so a new field must be
 * added to both for copies to stay equal.
 */
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using System;

namespace Calrevel.Common
{
    [Serializable]
    public class Source : IVideoContent, ICloneable<Source>
    {
        /// <summary>
        /// Any negative RouterID, including the default -1, makes this true; a RouterID of 0 makes
        /// it false.
        /// </summary>
        public bool DirectToLayer => RouterID < 0;
        public string Name { get; set; } = string.Empty;
        public int Index = -1;
        public string Thumbnail { get; set; } = string.Empty;
        public int InputConfigID = -1;
        public int RouterID = -1;
        public int RouterInput = -1;
        public bool UseBackup = false;
        public SourceBackup BackupType = SourceBackup.None;
        public string BackupSource = string.Empty;
        public int PreferredLayer = -1;
        public int PreferredTreatment = -1;
        public int StereoRouterID = -1;
        public int StereoRouterInput = -1;
        public string LinearKeySource = string.Empty;
        public Source() { }

        public Source(Source copyFrom) => CopyFrom(copyFrom);
        /// <summary>
        /// Fields that are not passed in keep their defaults; for example Index, PreferredLayer and
        /// the stereo router fields stay -1.
        /// </summary>
        public Source(string name, int inputConfigID, int routerID, int routerInput)
        {
            Name = name;
            InputConfigID = inputConfigID;
            RouterID = routerID;
            RouterInput = routerInput;
        }
        /// <summary>
        /// Always builds a plain Source, so cloning an instance of a derived class yields only its
        /// Source fields.
        /// </summary>
        public Source Clone()
        {
            Source tor = new Source();
            tor.CopyFrom(this);
            return tor;
        }
        /// <summary>
        /// Does nothing on null; otherwise it copies all fourteen fields. Because it is virtual, a
        /// derived class can extend it to copy its own fields.
        /// </summary>
        public virtual void CopyFrom(Source OriginalSource)
        {
            if (OriginalSource != null)
            {
                InputConfigID = OriginalSource.InputConfigID;
                Name = OriginalSource.Name;
                RouterID = OriginalSource.RouterID;
                RouterInput = OriginalSource.RouterInput;
                Thumbnail = OriginalSource.Thumbnail;
                UseBackup = OriginalSource.UseBackup;
                BackupType = OriginalSource.BackupType;
                BackupSource = OriginalSource.BackupSource;
                PreferredLayer = OriginalSource.PreferredLayer;
                PreferredTreatment = OriginalSource.PreferredTreatment;
                Index = OriginalSource.Index;
                StereoRouterID = OriginalSource.StereoRouterID;
                StereoRouterInput = OriginalSource.StereoRouterInput;
                LinearKeySource = OriginalSource.LinearKeySource;
            }
        }

        public override string ToString() => Name;
        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a Source never equals an instance of a
            // derived class, and the reverse holds too.
            if (obj == null || GetType() != obj.GetType())
                return false;
            else
            {
                Source that = (Source)obj;
                if (this.InputConfigID != that.InputConfigID) return false;
                // String fields use ordinal value comparison through the string equality operator,
                // so a difference in case alone makes two sources unequal.
                if (this.Name != that.Name) return false;
                if (this.RouterID != that.RouterID) return false;
                if (this.RouterInput != that.RouterInput) return false;
                if (this.Thumbnail != that.Thumbnail) return false;
                if (this.UseBackup != that.UseBackup) return false;
                if (this.BackupType != that.BackupType) return false;
                if (this.BackupSource != that.BackupSource) return false;
                if (this.PreferredLayer != that.PreferredLayer) return false;
                if (this.PreferredTreatment != that.PreferredTreatment) return false;
                if (this.Index != that.Index) return false;
                if (this.StereoRouterID != that.StereoRouterID) return false;
                if (this.StereoRouterInput != that.StereoRouterInput) return false;
                if (this.LinearKeySource != that.LinearKeySource) return false;
                return true;
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
