/*
 * List of CommandKey objects that adds nothing beyond its two constructors, so ordering, lookup
 * and duplicate handling all come from List<CommandKey>.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Calrevel.CommandKeys
{
    /// <summary>
    /// Collection of <see cref="CommandKey"/> objects.
    /// </summary>
    [Serializable]
    public class CommandKeyCollection : List<CommandKey>
    {
        #region CTORS / DTOR
        public CommandKeyCollection() : base()
        {
        }

        public CommandKeyCollection(IEnumerable<CommandKey> collection) : base(collection)
        {
        }
        #endregion CTORS / DTOR
    }
}
