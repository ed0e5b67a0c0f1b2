/*
 * Sends a file to the R5 as chunks of at most 16376 bytes, each behind an 8-byte header. The
 * header holds this chunk's byte count in bytes 0-3 and the whole file length in bytes 4-7. A
 * response is read after each write, so chunks go out one at a time.
 */
using System;
using System.IO;

using FENVAVEL.Logging;

namespace FENVAVEL.Echo.Compositor.Hardware
{
	public class RpuFileSender
	{
		public RpuFileSender(RpuDevice rpuDevice)
		{
			_rpuDevice = rpuDevice;
		}

		public void SendFile(string filename)
		{
			var fileData = File.ReadAllBytes(filename);
			// Holds 16376 payload bytes plus the header; bytes 4-7 are written once and kept for
			// every packet.
			var transportBuf = new byte[16376 + 8];
			var responseBuf = new byte[128];

			// Write total number of bytes to R5
			Buffer.BlockCopy(
				BitConverter.GetBytes((uint)fileData.Length), 0,
				transportBuf, 4, 4);

			var dataPartitioner = new MultiPacketDataPartitioner();
			dataPartitioner.Initialize(fileData, 16376);

			// This is the byte sum wrapping at 256, so bytes 200 and 100 give 44; it is only
			// logged.
			var checksum = GetBytewiseChecksum(fileData);
			Log.Debug($"Sending {fileData.Length} data from {filename} to R5 over {dataPartitioner.NumTotalPackets} packets. Checksum: {checksum}");
			for (uint i = 0; i < dataPartitioner.NumTotalPackets; i++)
			{
				var bytesWritten = dataPartitioner.PopulatePacketPayload(transportBuf, i, 8);

				// Write expected number of bytes for this packet to R5
				Buffer.BlockCopy(BitConverter.GetBytes(bytesWritten), 0, transportBuf, 0, 4);
				var bytesToWrite = bytesWritten + 8;

				Log.Debug($"Sending {bytesWritten} byte chunk ({bytesToWrite} with header)...");
				_rpuDevice.Write(transportBuf, (int)bytesToWrite);

				_rpuDevice.Read(responseBuf);
			}
			Log.Debug("Done sending file " + filename);
		}

		private byte GetBytewiseChecksum(byte[] data)
		{
			byte checksum = 0;
			foreach (var d in data)
				checksum += d;
			return checksum;
		}

		private RpuDevice _rpuDevice;
		static TraceQueue Log = new TraceQueue("RpuFileSender");
	}
}
