using System.ComponentModel;

namespace WpfControls.Bindable
{
    /// <summary>
    /// Bindable view over a plain data object (BaseObject); the wrappers raise PropertyChanged for each property they set.
    /// </summary>
    public abstract class BindingWrapper<T> : INotifyPropertyChanged
    {
        protected BindingWrapper() { }

        protected BindingWrapper(BindingWrapper<T> copyFrom) { }

        public T BaseObject { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        // shell: the copy is done by the overrides
        public virtual void CopyFrom(T copyFrom) { }

        public virtual void CopyFrom(BindingWrapper<T> copyFrom) => CopyFrom(copyFrom.BaseObject);

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
