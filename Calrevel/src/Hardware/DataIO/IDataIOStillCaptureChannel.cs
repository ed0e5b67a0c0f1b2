/*
 * Extends the data channel with still capture: a presence check that reports the maximum size,
 * capture sizing, frame buffer setup, frame capture, completion, and reading the last captured
 * pixel.
 */
using FENVAVEL.Drawing;

namespace Calrevel.Hardware.DataIO
{
    public interface IDataIOStillCaptureChannel : IDataIOChannel
    {
        StillImageCaptureMethod GetImageServerCaptureMethod(int page);
        bool CaptureSourceIsPresent(out int maxWidth, out int maxHeight);
        bool SetImageCaptureSize(int width, int height);

        bool SetFrameBufferForFrameCapture(StillImageCaptureInfo info);
        void CaptureVideoFrame(StillImageCaptureInfo info);
        void CaptureComplete();
        bool ReadLastPixelCaptured(ref Color color);
    }
}
