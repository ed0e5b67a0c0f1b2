using System;

namespace WpfControls.Console
{
    // shell: members are added as callers need them
    public class SegmentPressEventArgs : EventArgs
    {
    }
}
