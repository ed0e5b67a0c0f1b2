using System;

namespace FENVAVEL.Desktop.Collections
{
    /// <summary>
    /// A property of an item in a NotifyingObservableCollection changed.
    /// </summary>
    public class NotifyCollectionItemEventArgs<T> : EventArgs
    {
        public NotifyCollectionItemEventArgs(T item, string propertyName)
        {
            Item = item;
            PropertyName = propertyName;
        }

        public T Item { get; }

        public string PropertyName { get; }
    }
}
