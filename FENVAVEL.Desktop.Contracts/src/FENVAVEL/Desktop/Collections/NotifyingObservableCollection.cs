/*
 * Extends ObservableCollection so that each item implementing INotifyPropertyChanged is subscribed
 * while it is in the collection. The subscription is dropped when the item is replaced, removed or
 * cleared. Every property change of a subscribed item is raised again as CollectionItemChanged,
 * carrying the item and the property name. Items that do not notify are still held, but their
 * changes are never reported.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace FENVAVEL.Desktop.Collections
{
    public delegate void CollectionItemChangedEventHandler<T>(NotifyingObservableCollection<T> sender, NotifyCollectionItemEventArgs<T> e);

    /// <summary>
    /// Observable collection of the desktop models that also reports property changes of the items
    /// it holds through CollectionItemChanged.
    /// </summary>
    public partial class NotifyingObservableCollection<T> : ObservableCollection<T>
    {
        public event CollectionItemChangedEventHandler<T> CollectionItemChanged;

        protected virtual void OnCollectionItemChanged(NotifyCollectionItemEventArgs<T> e)
        {
            CollectionItemChanged?.Invoke(this, e);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Attach(item);
        }

        protected override void SetItem(int index, T item)
        {
            // The outgoing item is detached first, so once it is replaced its changes no longer
            // reach CollectionItemChanged.
            Detach(this[index]);
            base.SetItem(index, item);
            Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            // Items are detached before the base clears them, because afterwards they can no
            // longer be enumerated.
            foreach (T item in this)
                Detach(item);
            base.ClearItems();
        }

        private void Attach(T item)
        {
            // An item added twice is subscribed twice, so each change it makes is reported twice
            // until both copies are removed.
            if (item is INotifyPropertyChanged notifying)
                notifying.PropertyChanged += Item_PropertyChanged;
        }

        private void Detach(T item)
        {
            if (item is INotifyPropertyChanged notifying)
                notifying.PropertyChanged -= Item_PropertyChanged;
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnCollectionItemChanged(new NotifyCollectionItemEventArgs<T>((T)sender, e.PropertyName));
        }
    }
}
