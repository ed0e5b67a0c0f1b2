/*
 * Declares blend image option flags and byte-per-channel pixel structs whose field order follows
 * BGR and BGRA layout.
 */
using System;

namespace Calrevel.Drawing
{
	[Flags]
	public enum BlendImageOptions
	{
		GenerateBlend = 1,
		GenerateBlackLevel = 2,
	}

	public struct Pixel24
	{
		public byte Blue;
		public byte Green;
		public byte Red;
	}

	/// <summary>
	/// Represents an 32bpp BGRA pixel
	/// </summary>
	public struct Pixel32
	{
		public byte Blue;
		public byte Green;
		public byte Red;
		public byte Alpha;
	}
}
