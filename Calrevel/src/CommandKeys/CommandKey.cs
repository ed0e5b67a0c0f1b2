/*
 * CommandKey is a serializable, mutable record of one key: its ids, page, display text, the script
 * or scripts it runs, script type, clock source, a learned flag and an optional colour. The copy
 * constructor and Clone both go through CopyFrom, which gives the copy its own ScriptIds list so
 * the two objects never share it. Equals compares every stored property, with ScriptIds compared
 * as a sequence. GetHashCode mixes a subset of those same properties, so objects that are equal
 * always get the same hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using FENVAVEL.Drawing;

namespace Calrevel.CommandKeys
{
    [Serializable]
    public sealed class CommandKey : IIdentifiable<int>, ICloneable<CommandKey>
    {
        #region Constructors

        public CommandKey()
            : base()
        { }

        /// <summary>
        /// Properties not set here keep their initial values: Page 0, an empty ScriptIds list,
        /// RelativeSingle and LightBlue.
        /// </summary>
        public CommandKey(int id, int keyID, string displayText, int scriptID)
            : this()
        {
            Id = id;
            KeyID = keyID;
            DisplayText = displayText;
            ScriptID = scriptID;
        }

        public CommandKey(CommandKey other)
            : this()
        {
            // CopyFrom returns early on null, so passing null yields an object with only the
            // default values.
            CopyFrom(other);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Keeps the current single or multiple choice and changes only absolute versus relative.
        /// For example, AbsoluteMultiple with isAbsolute false becomes RelativeMultiple.
        /// </summary>
        public void UpdateScriptType(bool isAbsolute)
        {
            if (IsMultiple)
                ScriptType = isAbsolute ? ScriptType.AbsoluteMultiple : ScriptType.RelativeMultiple;
            else
                ScriptType = isAbsolute ? ScriptType.AbsoluteSingle : ScriptType.RelativeSingle;
        }

        #endregion

        #region Overrides

        public override bool Equals(object obj)
        {
            var other = obj as CommandKey;
            if (other == null)
                return false;
            if (this.Id != other.Id)
                return false;
            if (this.KeyID != other.KeyID)
                return false;
            if (this.Page != other.Page)
                return false;
            if (this.DisplayText != other.DisplayText)
                return false;
            if (this.ScriptID != other.ScriptID)
                return false;
            // The element order of ScriptIds counts: a list of 1 then 2 does not match a list of 2
            // then 1.
            if (!ScriptIds.SequenceEqualOrNull<int>(other.ScriptIds))
                return false;
            if (this.ScriptType != other.ScriptType)
                return false;
            if (this.ClockSourceId != other.ClockSourceId)
                return false;
            if (this.LearnedInProgram != other.LearnedInProgram)
                return false;
            if (this.HasCustomColor != other.HasCustomColor)
                return false;
            if (this.CustomColor != other.CustomColor)
                return false;
            return true;
        }

        /// <summary>
        /// ScriptIds and CustomColor are left out of the hash. This is allowed because any two
        /// equal keys still agree on every field that is hashed.
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplying by 31 can overflow an int; unchecked lets it wrap instead of throwing.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + Id;
                hash = hash * 31 + KeyID;
                hash = hash * 31 + Page;
                hash = hash * 31 + (DisplayText?.GetHashCode() ?? 0);
                hash = hash * 31 + ScriptID;
                hash = hash * 31 + (int)ScriptType;
                hash = hash * 31 + ClockSourceId;
                hash = hash * 31 + (LearnedInProgram ? 1 : 0);
                hash = hash * 31 + (HasCustomColor ? 1 : 0);
                return hash;
            }
        }

        #endregion

        #region IIdentifiable

        /// <summary>
        /// -1 is the initial value until a real id is assigned.
        /// </summary>
        public int Id { get; set; } = -1;

        #endregion

        #region ICloneable

        public CommandKey Clone()
        {
            return new CommandKey(this);
        }
        #endregion

        #region CopyFrom

        public void CopyFrom(CommandKey other)
        {
            if (other == null)
                return;
            this.Id = other.Id;
            this.KeyID = other.KeyID;
            this.Page = other.Page;
            this.DisplayText = other.DisplayText;
            this.ScriptID = other.ScriptID;
            // ToList builds a new list, so later changes to either object's list do not affect the
            // other. A null source stays null.
            this.ScriptIds = other.ScriptIds?.ToList();
            this.ScriptType = other.ScriptType;
            this.ClockSourceId = other.ClockSourceId;
            this.LearnedInProgram = other.LearnedInProgram;
            this.HasCustomColor = other.HasCustomColor;
            this.CustomColor = other.CustomColor;
        }

        #endregion

        #region Properties

        public int Page { get; set; }

        public int KeyID { get; set; } = -1;

        public string DisplayText { get; set; } = string.Empty;

        public int ScriptID { get; set; }

        public IEnumerable<int> ScriptIds { get; set; } = new List<int>();

        public ScriptType ScriptType { get; set; } = ScriptType.RelativeSingle;

        /// <summary>
        /// Absolute and IsMultiple are computed from ScriptType and have no storage of their own,
        /// so setting ScriptType changes both.
        /// </summary>
        public bool Absolute => ScriptType == ScriptType.AbsoluteSingle || ScriptType == ScriptType.AbsoluteMultiple;

        public bool IsMultiple => ScriptType == ScriptType.AbsoluteMultiple || ScriptType == ScriptType.RelativeMultiple;

        public int ClockSourceId { get; set; }

        public bool LearnedInProgram { get; set; }

        public bool HasCustomColor { get; set; }

        public Color CustomColor { get; set; } = Color.LightBlue;

        #endregion
    }
}
