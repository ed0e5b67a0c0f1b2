using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace FENVAVEL.Desktop.Collections
{
    public partial class NotifyingObservableCollection<T>
    {
        private bool _isUpdating;

        /// <summary>
        /// True while CopyFrom replaces the contents, so item handlers can ignore the churn.
        /// </summary>
        public bool IsUpdating
        {
            get => _isUpdating;
            private set
            {
                if (_isUpdating == value) return;
                _isUpdating = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsUpdating)));
            }
        }

        /// <summary>
        /// Replaces the contents with the given items; items that can clone themselves are cloned,
        /// so the source and this collection share no item.
        /// </summary>
        public void CopyFrom(IEnumerable<T> items)
        {
            var copies = items?.Select(i => i is ICloneable<T> cloneable ? cloneable.Clone() : i).ToList() ?? new List<T>();
            IsUpdating = true;
            try
            {
                Clear();
                foreach (var item in copies)
                    Add(item);
            }
            finally
            {
                IsUpdating = false;
            }
        }
    }
}
