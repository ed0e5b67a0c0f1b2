using System.Collections.ObjectModel;

namespace FENVAVEL.Desktop.Collections
{
    /// <summary>
    /// Observable collection of the desktop models (shell: members are added as callers need them).
    /// </summary>
    public class NotifyingObservableCollection<T> : ObservableCollection<T>
    {
    }
}
