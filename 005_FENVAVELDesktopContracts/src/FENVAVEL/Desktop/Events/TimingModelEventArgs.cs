using System;

namespace FENVAVEL.Desktop.Events
{
    // shell: members are added as callers need them
    public class TimingModelEventArgs : EventArgs
    {
        public TimingModelEventArgs() { }

        /// <summary>
        /// True when the EDID's name or usage changed, false for a timing change.
        /// </summary>
        public TimingModelEventArgs(bool nameOrUsageChanged) => NameOrUsageChanged = nameOrUsageChanged;

        public bool NameOrUsageChanged { get; }
    }
}
