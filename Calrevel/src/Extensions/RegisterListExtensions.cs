/*
 * Copies a sorted register list into a new list with the same keys.
 */
using System.Collections.Generic;
using Calrevel.Common;

namespace Calrevel.Extensions
{
    public static class RegisterListExtensions
    {
        /// <summary>
        /// DeepClone SortedList<int, Register>
        /// </summary>
        public static SortedList<int, Register> DeepClone(this SortedList<int, Register> registerList)
        {
            // Capacity is preset to the source count; a null list throws here.
            SortedList<int, Register> clone = new SortedList<int, Register>(registerList.Count);
            foreach (KeyValuePair<int, Register> kvp in registerList)
            {
                // Each value goes through the Register constructor, so the clone holds new
                // Register objects instead of sharing the source's.
                clone.Add(kvp.Key, new Register(kvp.Value));
            }

            return clone;
        }
    }
}
