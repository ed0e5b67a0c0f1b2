/*
 * Hardware layer contract exposing its hardware type and a list of frames.
 */
using FENVAVEL.Data;
using System;
using System.Collections.Generic;

namespace Calrevel.Hardware
{
    public interface IHal
    {
        HardwareType Type { get; }
        IList<IHardwareFrame> Frames { get; }
    }
}
