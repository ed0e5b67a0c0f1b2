/*
 * Holds a named set of router crosspoints, each output mapped to the input routed to it, plus
 * copying and value equality. Entries are written through AddSalvo and read back through GetInput.
 */
using FENVAVEL.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Calrevel.Common
{
    [Serializable]
    public class RouterSalvo
    {
        public string Name;
        public int RouterID;
        public SortedList<int,int> Salvos = new SortedList<int, int>();
        public int ID = -1;
        public RouterSalvo() { }
        public RouterSalvo(RouterSalvo copyFrom) => CopyFrom(copyFrom);
        /// <summary>
        /// A null source is ignored and leaves every field as it was. Salvos takes the result of
        /// RecursiveMemberwiseClone on the source's list.
        /// </summary>
        public void CopyFrom(RouterSalvo copyFrom)
        {
            if (copyFrom == null)
                return;
            Name = copyFrom.Name;
            RouterID = copyFrom.RouterID;
            Salvos = copyFrom.Salvos.RecursiveMemberwiseClone();
            ID = copyFrom.ID;
        }

        public override bool Equals(object obj)
        {
            // Uses 'is', so an instance of a derived class can compare equal, and null returns
            // false.
            if (!(obj is RouterSalvo))
                return false;
            RouterSalvo that = (RouterSalvo)obj;

            if (this.Name != that.Name) return false;
            if (this.RouterID != that.RouterID) return false;
            if (this.ID != that.ID) return false;
            if (!this.Salvos.MemberwiseEquals(that.Salvos)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void AddSalvo(int output, int input)
        {
            // Indexer assignment overwrites an existing entry for the same output: AddSalvo(3, 7)
            // then AddSalvo(3, 9) leaves one entry, 3 to 9.
            Salvos[output] = input;
        }
        public int GetInput(int output)
        {
            if (Salvos.TryGetValue(output, out int input))
                return input;

            // -1 is returned for an output that has no entry.
            return -1;
        }
    }
}
