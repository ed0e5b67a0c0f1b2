/*
 * Event data naming which data types changed, with a version that defaults to 0. All and None are
 * static instances shared by every caller, and their properties remain settable.
 */
using System;

namespace Calrevel.Common
{
    public class DataObjectChangedEventArgs : EventArgs
    {
        public static readonly DataObjectChangedEventArgs All = new DataObjectChangedEventArgs(DataTypes.All);
        public static readonly DataObjectChangedEventArgs None = new DataObjectChangedEventArgs(DataTypes.None);

        public int Version { get; set; }
        public DataTypes ChangeTypes { get; set; }

        public DataObjectChangedEventArgs(DataTypes changeTypes)
        {
            ChangeTypes = changeTypes;
        }
        public DataObjectChangedEventArgs(DataTypes changeTypes, int version)
            : this(changeTypes)
        {
            Version = version;
        }
    }
}
