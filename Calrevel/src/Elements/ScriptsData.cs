/*
 * Holds scripts, command keys and numbered command key pages as one settings file, version 1 of
 * its XML format, named by Constants.ScriptFileName. Clone builds a fresh instance and fills it
 * through CopyFrom, which replaces all three collections with clones or copies of the source's, or
 * with new empty ones where the source's are null.
 */
using System;
using System.Collections.Generic;
using FENVAVEL;
using FENVAVEL.Serialization;
using Calrevel.Common;
using Calrevel.CommandKeys;

namespace Calrevel.Elements
{
    [Serializable]
    [XmlSerializer(Version = 1)]
    public class ScriptsData : SettingsFile, ICloneable<ScriptsData>
    {

        #region Properties

        public SortedCollection<ScriptFile> Scripts { get; set; } = new SortedCollection<ScriptFile>();

        public SortedCollection<CommandKey> CommandKeys { get; set; } = new SortedCollection<CommandKey>();

        public SortedList<int, string> CommandKeyPages { get; set; } = new SortedList<int, string>();

        public override string DefaultFileName => Constants.ScriptFileName;

        #endregion

        #region Methods

        /// <summary>
        /// Null-conditional calls because the public setters allow any collection to be set to
        /// null.
        /// </summary>
        public void Clear()
        {
            Scripts?.Clear();
            CommandKeys?.Clear();
            CommandKeyPages?.Clear();
        }

        #endregion

        #region ICloneable methods
        public ScriptsData Clone()
        {
            var newItem = new ScriptsData();
            newItem.CopyFrom(this);
            return newItem;
        }

        public void CopyFrom(ScriptsData other)
        {
            // A null source leaves this instance unchanged.
            if (other == null) return;

            Scripts = other.Scripts?.Clone() ?? new SortedCollection<ScriptFile>();
            CommandKeys = other.CommandKeys?.Clone() ?? new SortedCollection<CommandKey>();
            // The SortedList copy constructor gives a new list holding the same int-to-string
            // entries.
            CommandKeyPages = other.CommandKeyPages != null
                ? new SortedList<int, string>(other.CommandKeyPages)
                : new SortedList<int, string>();
        }
        #endregion
    }
}
