using System;

namespace FENVAVEL.Desktop.Events
{
    // shell: members are added as callers need them
    public class TimingModelEventArgs : EventArgs
    {
        /// <summary>
        /// True when the EDID's name or usage changed, false for a timing change; no handler reads it.
        /// </summary>
        public TimingModelEventArgs(bool nameOrUsageChanged) { }
    }
}
