/*
 * Holds one cue: its identity, a trigger, an optional jump, ordered play item commands and
 * function key ids. Trigger days are packed into one int bitmask through the get and set pair.
 * CopyFrom backs both the copy constructor and Clone. Equals compares the cues field by field,
 * including list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Calrevel.Elements
{
    [Serializable]
    public class CueData : FENVAVEL.IIdentifiable<int>, FENVAVEL.ICloneable<CueData>
    {
        public int Id { get; set; } = -1;
        public int JumpTo = 1;
        public JumpType JumpType = JumpType.None;
        public string Description = string.Empty;
        public string Name = string.Empty;
        public CueTrigger TriggerType = CueTrigger.None;
        public Common.TimeCode TriggerTime = new Common.TimeCode();
        public int TriggerDaysOfWeek = 0;
        public SortedList<int, PlayItemCommand> PlayItems = new SortedList<int, PlayItemCommand>();
        public List<int> FunctionKeyIDs = new List<int>();
        /// <summary>
        /// Only function keys, play items, a jump type or a trigger type make a cue non-empty, so a
        /// cue with just a name, description, time or day mask still counts as empty, and a null
        /// list counts as having no entries.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (FunctionKeyIDs != null && FunctionKeyIDs.Count > 0) return false;
                else if (PlayItems != null && PlayItems.Count > 0) return false;
                else if (JumpType != JumpType.None) return false;
                else if (TriggerType != CueTrigger.None) return false;
                else return true;
            }
        }

        public CueData() { }
        /// <summary>
        /// Passing null leaves every field at its default, since CopyFrom returns at once on null.
        /// </summary>
        public CueData(CueData copyFrom) { CopyFrom(copyFrom); }
        public CueData(int id, string name, string description = "")
        {
            this.Id = id;
            this.Name = name;
            this.Description = description;
        }

        /// <summary>
        /// Bit j maps to the DayOfWeek with value j, Sunday being 0, so a mask of 34 (bits 1 and 5)
        /// yields Monday and Friday; zero or a negative mask yields an empty array.
        /// </summary>
        public DayOfWeek[] GetTriggerDaysOfWeek()
        {
            var daysOfWeek = new List<DayOfWeek>();
            if (TriggerDaysOfWeek > 0)
            {
                for (int j = 0; j < 7; ++j)
                {
                    if ((TriggerDaysOfWeek & (int)Math.Pow(2, j)) != 0) { daysOfWeek.Add((DayOfWeek)j); }
                }
            }

            return daysOfWeek.ToArray();
        }
        /// <summary>
        /// The mask is cleared first so earlier days never linger; repeated days set the same bit
        /// once, and null or empty input leaves 0.
        /// </summary>
        public void SetTriggerDaysOfWeek(DayOfWeek[] daysOfWeek)
        {
            this.TriggerDaysOfWeek = 0;
            if (daysOfWeek != null && daysOfWeek.Length > 0)
            {
                foreach (DayOfWeek dayOfWeek in daysOfWeek)
                {
                    TriggerDaysOfWeek |= (int)Math.Pow(2, (int)dayOfWeek);
                }
            }
        }

        public CueData Clone() { return new CueData(this); }
        public void CopyFrom(CueData cd)
        {
            if (cd == null) return;
            Id = cd.Id;
            Name = cd.Name;
            Description = cd.Description;
            TriggerTime = cd.TriggerTime;
            TriggerType = cd.TriggerType;
            JumpType = cd.JumpType;
            JumpTo = cd.JumpTo;
            TriggerDaysOfWeek = cd.TriggerDaysOfWeek;
            FunctionKeyIDs = new List<int>(cd.FunctionKeyIDs);
            // The existing SortedList instance is kept and refilled key by key rather than
            // replaced.
            PlayItems.Clear();
            foreach (int id in cd.PlayItems.Keys)
                PlayItems.Add(id, cd.PlayItems[id]);
        }

        public override bool Equals(object obj)
        {
            CueData compare = obj as CueData;

            if (compare == null) return false;
            if (Id != compare.Id) return false;
            if (Name != compare.Name) return false;
            if (Description != compare.Description) return false;
            if (TriggerTime != compare.TriggerTime) return false;
            if (TriggerType != compare.TriggerType) return false;
            if (JumpType != compare.JumpType) return false;
            if (JumpTo != compare.JumpTo) return false;
            if (TriggerDaysOfWeek != compare.TriggerDaysOfWeek) return false;
            if (FunctionKeyIDs.Count != compare.FunctionKeyIDs.Count) return false;
            if (PlayItems.Count != compare.PlayItems.Count) return false;

            // Comparison is by position, so the same ids in another order make the cues unequal;
            // the earlier count check keeps the indexes in range.
            if (FunctionKeyIDs.Where((t, i) => FunctionKeyIDs[i] != compare.FunctionKeyIDs[i]).Any())
                return false;

            SortedList<int, PlayItemCommand> otherPlayItems = compare.PlayItems;
            // Both lists are sorted by key, so matching keys position by position checks that the
            // two cues hold the same key set.
            for (int i = 0; i < PlayItems.Count; ++i)
            {
                int id = PlayItems.Keys[i];
                if (id != otherPlayItems.Keys[i]) return false;
                if (PlayItems[id] != otherPlayItems[id]) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
