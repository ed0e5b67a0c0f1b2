using System;

namespace FENVAVEL.Desktop.Events
{
    // shell: members are added as callers need them
    public class TimingModelEventArgs : EventArgs
    {
    }
}
