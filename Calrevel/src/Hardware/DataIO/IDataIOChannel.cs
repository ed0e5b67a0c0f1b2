/*
 * Interfaces for a channel that moves packets and images to and from one frame and port, and for a
 * channel that exposes image buffers page by page. Packet reads and writes take a delay before
 * polling, a delay between polls and a poll count, and return an int. Read image size comes back
 * through out parameters with a bool result, and write image size is set through its own method.
 */
using System;
using Calrevel.Hardware.Packets;

namespace Calrevel.Hardware.DataIO
{
    public interface IDataIOChannel
    {
        int FrameID { get; }
        int PortID { get; }

        int ReadDataIOPacket(DataIOPacket pkt, int delayBeforePoll, int delayBetweenPolls, int pollCount);
        void ReadAllPackets();

        bool GetReadImageSize(out int width, out int height);
        void SetWriteImageSize(int width, int height);

        ImageProperties GetImageProperties(int page);

        int WriteDataIOPacket(DataIOPacket pkt, int delayBeforePoll, int delayBetweenPolls, int pollCount);
        int WriteImagePacket(DataIOPacket pkt);

        bool SetFrameBuffer(int page, bool frozen, bool useAlpha);

        bool SupportsAlpha();
        bool Supports10Bit();

        void AppInit();
        void ImageComplete(string msg);
        void PromComplete(string msg);

        int ReadJTagErrors();
        void ClearJTagErrors();

        void MonitorDisable(bool disable);
    }


	public interface IImageBufferChannel
	{
		ImageProperties GetImageProperties(int page);
		/// <summary>
		/// Takes a page and a requested buffer size and returns a native-sized nint value.
		/// </summary>
		nint GetImageBuffer(int page, int bufferSize);
		void ImageComplete(int page, int bytes, FENVAVEL.Drawing.SizeI size);
	}

}
