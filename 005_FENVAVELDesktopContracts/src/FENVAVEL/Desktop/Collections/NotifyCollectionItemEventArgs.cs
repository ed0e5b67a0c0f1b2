using System;

namespace FENVAVEL.Desktop.Collections
{
    // shell: members are added as callers need them
    public class NotifyCollectionItemEventArgs<T> : EventArgs
    {
    }
}
