/*
 * Event data holding two video port id models. The constructor throws ArgumentNullException if
 * either is null, and neither can be replaced from outside afterwards.
 */
using System;

using FENVAVEL.Desktop.Contracts.Data;

namespace FENVAVEL.Desktop.Modules.Properties.Models
{
    public class OutputsSwappedEventArgs : EventArgs
    {
        public VideoPortIdModel Output1 { get; private set; }
        public VideoPortIdModel Output2 { get; private set; }

        public OutputsSwappedEventArgs(VideoPortIdModel output1, VideoPortIdModel output2)
        {
            Output1 = output1 ?? throw new ArgumentNullException(nameof(output1));
            Output2 = output2 ?? throw new ArgumentNullException(nameof(output2));
        }
    }
}
