namespace FENVAVEL.Drawing;

/// <summary>
/// Colour with 16 bits per channel, written as-is into 16-bit-per-channel bitmaps.
/// </summary>
[Serializable]
public readonly struct DeepColor
{
	public ushort A { get; }
	public ushort R { get; }
	public ushort G { get; }
	public ushort B { get; }

	public DeepColor(ushort a, ushort r, ushort g, ushort b)
	{
		A = a;
		R = r;
		G = g;
		B = b;
	}
}
