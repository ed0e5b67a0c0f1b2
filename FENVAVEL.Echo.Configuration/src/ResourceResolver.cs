/*
 * Holds the configurator and the frame-rate lock flags, and answers the bandwidth reader queries
 * with fixed zero or false results, except for the channel count.
 */
using System;

namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// stores the work area and the container for resources
    /// that will be allocated or deallocated.
    /// </summary>
    public class ResourceResolver : IBandwidthReader
    {
        protected Configurator _sys;
        private bool _lockPixelSpaceFrameRate;
        private bool _lockFrameRate;
        public bool LockPixelSpaceFrameRate { get => _lockPixelSpaceFrameRate; set => _lockPixelSpaceFrameRate = value; }
        public bool LockFrameRate { get => _lockFrameRate; set => _lockFrameRate = value; }
        /// <summary>
        /// Reads and writes the same field as LockPixelSpaceFrameRate, so setting either one
        /// changes both.
        /// </summary>
        public bool IsPixelSpaceFrameRateLocked { get => _lockPixelSpaceFrameRate; set => _lockPixelSpaceFrameRate = value; }
        public ResourceResolver(Configurator sys)
        {
            _sys = sys;
        }
        /// <summary>
        /// Returns 0 here; because it is virtual, a subclass can override it.
        /// </summary>
        public virtual double GetBandwidth(Configurator sys)
        {
            return 0.0;
        }

        /// <summary>
        /// Counts the passed configurator, not the stored one. A null collection counts as zero, so
        /// 4 inputs, 2 outputs, no multiviewer list and 1 monitor give 7.
        /// </summary>
        public int GetChannelCount(Configurator sys)
        {
            if (sys == null)
                throw new ArgumentNullException(nameof(sys));

            // Count inputs and outputs
            int channelCount = 0;
            channelCount += sys.Inputs?.Count ?? 0;
            channelCount += sys.Outputs?.Count ?? 0;
            // Count hardware resources
            channelCount += sys.Multiviewers?.Count ?? 0;
            channelCount += sys.OpMonitors?.Count ?? 0;

            return channelCount;
        }

        public double FrameBufferBandwidth(Configurator sys)
        {
            return 0.0;
        }

        public bool RequiresRenewal(Configurator sys)
        {
            return false;
        }
    }
}
