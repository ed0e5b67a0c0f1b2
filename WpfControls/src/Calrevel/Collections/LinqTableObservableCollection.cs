using FENVAVEL.Desktop.Collections;
using FENVAVEL.Extensions;
using System;
using System.Linq;
using System.ComponentModel;
using System.Data.Linq;
using System.Collections.Specialized;

namespace Calrevel.Collections
{
    /// <summary>
    /// Expands NotifyingObservableCollection to in/out of a LINQ to SQL Table, well sorta . . .
    /// </summary>
    public class LinqTableObservableCollection<T> : NotifyingObservableCollection<T> where T : class, INotifyPropertyChanged
    {
        /// <summary>
        /// The LINQ Table that this collection will submit changes to
        /// </summary>
        protected Table<T> linqTable;

        /// <summary>
        /// Raised after every collection or item change, but only while a table is attached.
        /// </summary>
        public event EventHandler TableUpdated;
        protected void OnTableUpdated(EventArgs e)
        { if (TableUpdated != null && linqTable != null) TableUpdated(this, e); }

        /// <summary>
        /// Creates a NotifyingObservableCollection with item Set to Linq Table object
        /// </summary>
        /// <param name="linqTable">Table&lt;T&gt;</param>
        public LinqTableObservableCollection(Table<T> linqTable) : base(linqTable.ToList())
        {
            // The items are a snapshot of the table taken here; rows added to the table later do
            // not appear in the collection.
            this.linqTable = linqTable;
        }

        /// <summary>
        /// Overridden, propagates changes to the LINQ table as well
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (linqTable != null)
            {
                // Changes are only queued on the table; nothing reaches the database until the
                // owning DataContext submits. A Replace carries both old and new items, so it
                // queues a delete and an insert.
                if (e.OldItems != null)	//Remove
                {
                    foreach (T oldItem in e.OldItems) linqTable.DeleteOnSubmit(oldItem);
                }
                if (e.NewItems != null)	//Insert
                {
                    foreach (T newItem in e.NewItems) linqTable.InsertOnSubmit(newItem);
                }
            }
            // Queuing happens before the base call, so change handlers already see the pending
            // table change.
            base.OnCollectionChanged(e);
            OnTableUpdated(EventArgs.Empty);
        }

        /// <summary>
        /// Overridden, queues deletes for all items before clearing, since Reset carries no old items
        /// </summary>
        protected override void ClearItems()
        {
            if (linqTable != null)
            {
                foreach (T oldItem in this) linqTable.DeleteOnSubmit(oldItem);
            }
            base.ClearItems();
        }

        /// <summary>
        /// Overridden, propagates changes to LINQ table as well
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCollectionItemChanged(NotifyCollectionItemEventArgs<T> e)
        {
            if (linqTable != null)
            {
                // Not Implemented, since the items handle their individual Linq rows Update Method

            }
            // Item edits still raise TableUpdated, so listeners hear of them even though nothing
            // is queued.
            base.OnCollectionItemChanged(e);
            OnTableUpdated(EventArgs.Empty);
        }
    }
}
