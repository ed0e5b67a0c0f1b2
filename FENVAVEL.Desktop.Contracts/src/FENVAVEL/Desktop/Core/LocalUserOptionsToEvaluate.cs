using System;

namespace FENVAVEL.Desktop.Core
{
    // shell: members are added as callers need them
    public class LocalUserOptionsToEvaluate : EventArgs
    {
        public bool ShowDebugMenu { get; set; }

        public bool ShowPacketsProcessedSubMenuItem { get; set; }
    }
}
