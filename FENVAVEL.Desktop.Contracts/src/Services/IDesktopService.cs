using FENVAVEL.Data;
using System;
using System.Threading.Tasks;
using Calrevel.Common;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Contracts.Services
{
    /// <summary>
    /// Desktop Service interface
    /// </summary>
    public interface IDesktopService
    {
        /// <summary>
        /// Type of hardware connected; HardwareTypeUpdated emits the new type whenever it changes.
        /// </summary>
        HardwareType HardwareType { get; }

        IObservable<HardwareType> HardwareTypeUpdated { get; }

        /// <summary>
        /// True when working without real hardware attached.
        /// </summary>
        bool IsVirtual { get; }

        bool IsConnected { get; }

        bool IsHDCPEnabled { get; }

        StereoMode StereoMode { get; }

        DrawingData DrawingData { get; }

        /// <summary>
        /// Start and Stop change this flag; other members may need a started service.
        /// </summary>
        bool IsStarted { get; }

        Task Start();

        Task Stop();

        /// <summary>
        /// Gets the model information for a frame.
        /// </summary>
        /// <param name="frameId">The frame id.</param>
        /// <returns>The model information of the frame.</returns>
        ModelInfoBase GetModelInfo(int frameId);
    }
}
