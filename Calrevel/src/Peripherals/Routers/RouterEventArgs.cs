/*
 * Carries the input and output numbers of a switched crosspoint.
 */
using System;

namespace Calrevel.Peripherals.Routers
{
    public class RouterEventArgs : EventArgs
    {
        public int Input;
        public int Output;
    }
}
