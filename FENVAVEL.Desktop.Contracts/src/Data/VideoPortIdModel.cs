/*
 * Identifies a video port by frame and port number; Tuple supplies value equality and hashing.
 */
using System;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public class VideoPortIdModel : Tuple<int, int>
	{
		public int FrameId { get => Item1; }
		public int Port { get => Item2; }

		public VideoPortIdModel(int frameId, int port) : base(frameId, port) { }
	}
}
