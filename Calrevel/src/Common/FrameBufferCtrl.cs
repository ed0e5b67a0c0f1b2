#region Using Directives


using FENVAVEL.Drawing;
using Calrevel.Hardware;

#endregion // Using Directives

namespace Calrevel.Common
{
    /// <summary>
    /// Provides base frame buffer controller for use by
    /// <see cref="OutputSignalFraming"/> and <see cref="InputSignalFraming"/>.
    /// </summary>
    public class FrameBufferCtrl : IHardware
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="FrameBufferCtrl"/>
        /// class.
        /// </summary>
        protected FrameBufferCtrl()
        {
        }

        /// <summary>
        /// Gets a value indicating whether buffer is frozen.
        /// </summary>
        public bool IsFrozen
        {
            get;
            private set;
        }

        /// <summary>
        /// Values between 0 and 15
        /// </summary>
        public byte ReadStillIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether is live input.
        /// </summary>
        public bool IsLiveInput
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether preparing to load.
        /// </summary>
        public bool IsPreparedToLoad
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether is loading.
        /// </summary>
        public bool IsLoading
        {
            get;
            private set;
        }

        /// <summary>
        /// Values between 0 and 15
        /// </summary>
        public byte WriteStillIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Dimensions of image stored in buffer.
        /// </summary>
        public SizeI StillSize
        {
            get;
            private set;
        }

        /// <summary>
        /// Call when loading is about to start.
        /// </summary>
        public void BeginImageLoading()
        {
            // Freezes before loading so the buffer stops taking live video while a still is
            // written.
            IsFrozen = true;
            IsPreparedToLoad = true;
        }

        /// <summary>
        /// Call when loading is started.
        /// </summary>
        /// <param name="index">
        /// The buffer offset.
        /// </param>
        /// <param name="size">
        /// The size of the image loaded into the buffer.
        /// </param>
        public void LoadImage(byte index , SizeI size)
        {
            IsFrozen = true;
            IsPreparedToLoad = true;
            IsLoading = true;
            // Masked to 4 bits, so the index wraps into 0–15; for example 17 becomes 1.
            WriteStillIndex = (byte)(index & 0xF);
            StillSize = size;
        }

        /// <summary>
        /// Call when loading is complete.
        /// </summary>
        public void ImageLoaded()
        {
            IsFrozen = true;
            IsPreparedToLoad = true;
            IsLoading = false;
            // The size is kept after loading so the area of interest still matches the loaded
            // still until FinishImageLoading clears it.
            WriteStillIndex = 0;
        }

        /// <summary>
        /// Call to finish the loading process.
        /// </summary>
        public void FinishImageLoading()
        {
            IsFrozen = true;
            IsLoading = false;
            IsPreparedToLoad = false;
            WriteStillIndex = 0;
            // The frame stays frozen after loading finishes; only ClearFreeze or ShowImage
            // unfreezes it.
            StillSize = SizeI.Empty;
        }

        /// <summary>
        /// Call to show a still based on the index.
        /// </summary>
        /// <param name="index">
        /// The buffer offset.
        /// </param>
        /// <param name="size">
        /// The size of the image stored in the buffer.
        /// </param>
        public void ShowImage(byte index , SizeI size)
        {
            // Masked to 4 bits, the same as the write index, because each index fills one nibble
            // of the control word.
            ReadStillIndex = (byte)(index & 0xF);
            StillSize = size;
            IsLiveInput = false;
            // Clearing the freeze while IsLiveInput is false shows the selected still instead of
            // live video.
            IsFrozen = false;
        }

        /// <summary>
        /// Call to show currently input video through buffer.
        /// </summary>
        public void ClearFreeze()
        {
            IsLiveInput = true;
            ReadStillIndex = 0;
            IsFrozen = false;
            IsLoading = false;
            IsPreparedToLoad = false;
            WriteStillIndex = 0;
        }

        /// <summary>
        /// Call to just freeze without setting selects.
        /// </summary>
        public void Freeze()
        {
            IsFrozen = true;
        }

        /// <inheritdoc/>
        public virtual void Startup()
        {
            // Startup first runs the subclass shutdown and then returns the buffer to live input.
            Shutdown();
            ClearFreeze();
        }

        /// <inheritdoc/>
        public virtual void AppInit()
        {
        }

        /// <inheritdoc/>
        public virtual void VerticalInterruptProcessing(ulong viCount)
        {
        }

        /// <inheritdoc/>
        public virtual void Shutdown()
        {
        }

        /// <summary>
        /// Provides access to a <b>protected</b> method used for propagating
        /// crosspoint configuration.
        /// </summary>
        /// <param name="crosspoint">
        /// The frame crosspoint.
        /// </param>
        protected void GetConfigBufferValues(out ushort manBufCtl , out ushort freeze ,
            ref RectangleI aoi , ref ushort crosspoint)
        {
            freeze = (ushort)(IsFrozen ? 1 : 0);
            manBufCtl = 0;
            // Bit 15 selects still playback instead of live input.
            manBufCtl |= (ushort)(IsLiveInput ? 0x0 : 0x8000);
            // Bits 8–11 hold the read index, for example read index 3 gives 0x0300.
            manBufCtl |= (ushort)(ReadStillIndex << 8);
            // Bit 7 flags an active load, and bits 0–3 hold the write index.
            manBufCtl |= (ushort)(IsLoading ? 0x0080 : 0);
            manBufCtl |= WriteStillIndex;
            // While a load is being prepared, the crosspoint is forced to 9 and overrides the
            // value the caller passed in.
            if (IsPreparedToLoad)
            {
                // this is the most tricky part. the intermediate
                // crosspoint needs to be the right dimensions
                // to store still also
                crosspoint = 9;
            }
            // While a still is shown or loaded, the area of interest covers the whole still
            // starting at 0,0, so it uses the still's dimensions.
            if (!IsLiveInput || IsLoading)
            {
                aoi.X = 0;
                aoi.Y = 0;
                aoi.Height = StillSize.Height;
                aoi.Width = StillSize.Width;
            }
        }
    }
}
