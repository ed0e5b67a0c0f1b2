/*
 * One hardware frame's identity by int ID and Guid, its layer, input and output counts, model,
 * model revision and configuration.
 */
using FENVAVEL.Data;
using System;
using Calrevel.Common;

namespace Calrevel.Hardware
{
    public interface IHardwareFrame
    {
        int FrameID { get; }
        Guid FrameGuid { get; }

        int LayerCount { get; }
        int InputCount { get; }
        int OutputCount { get; }

        HardwareModel Model { get; }
        int ModelRevision { get; }

        FrameConfig FrameConfig { get; }
    }
}
