using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace WpfControls.Bindable
{
    /// <summary>
    /// Bindable view over a plain data object (BaseObject); the wrappers raise PropertyChanged for each property they set.
    /// </summary>
    public abstract class BindingWrapper<T> : INotifyPropertyChanged
    {
        // a default wrapped object where T has a parameterless constructor; the wrappers' own constructors read it
        protected BindingWrapper() { if (typeof(T).GetConstructor(Type.EmptyTypes) != null) BaseObject = Activator.CreateInstance<T>(); }

        protected BindingWrapper(BindingWrapper<T> copyFrom) { }

        public T BaseObject { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        // shell: the copy is done by the overrides
        public virtual void CopyFrom(T copyFrom) { }

        public virtual void CopyFrom(BindingWrapper<T> copyFrom) => CopyFrom(copyFrom.BaseObject);

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Brings a wrapper list in line with the source items matched by key: matching wrappers copy
        /// their item, new items get a new wrapper, wrappers whose key the source lacks are removed.
        /// </summary>
        protected static void updateList<TItem, TWrapper, TKey>(IEnumerable<TItem> source, ObservableCollection<TWrapper> targetList, Func<TItem, TKey> key)
            where TWrapper : BindingWrapper<TItem>, new()
        {
            var keys = new HashSet<TKey>();
            foreach (TItem item in source)
            {
                TKey id = key(item);
                keys.Add(id);
                TWrapper target = targetList.FirstOrDefault(w => EqualityComparer<TKey>.Default.Equals(key(w.BaseObject), id));
                if (target == null)
                {
                    target = new TWrapper();
                    targetList.Add(target);
                }
                target.CopyFrom(item);
            }
            foreach (TWrapper stale in targetList.Where(w => !keys.Contains(key(w.BaseObject))).ToList())
                targetList.Remove(stale);
        }
    }
}
