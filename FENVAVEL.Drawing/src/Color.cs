using System.Globalization;
using SkiaSharp;

namespace FENVAVEL.Drawing;

/// <summary>
/// 8-bit ARGB colour. The packed form (ToArgb, Value, the int/uint constructors) is 0xAARRGGBB;
/// the named colours have the usual web values.
/// </summary>
[Serializable]
public readonly struct Color : IEquatable<Color>
{
	public static readonly Color Empty = default;
	public static readonly Color Transparent = new(0x00FFFFFFu);
	public static readonly Color Black = new(0xFF000000u);
	public static readonly Color White = new(0xFFFFFFFFu);
	public static readonly Color Gray = new(0xFF808080u);
	public static readonly Color Red = new(0xFFFF0000u);
	public static readonly Color Green = new(0xFF008000u);
	public static readonly Color Blue = new(0xFF0000FFu);
	public static readonly Color Yellow = new(0xFFFFFF00u);
	public static readonly Color LightBlue = new(0xFFADD8E6u);

	public byte A { get; }
	public byte R { get; }
	public byte G { get; }
	public byte B { get; }

	public Color(byte a, byte r, byte g, byte b)
	{
		A = a;
		R = r;
		G = g;
		B = b;
	}

	public Color(byte r, byte g, byte b) : this(255, r, g, b) { }

	public Color(uint argb) : this((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb) { }

	public Color(int argb) : this(unchecked((uint)argb)) { }

	/// <summary>
	/// The packed 0xAARRGGBB value.
	/// </summary>
	public uint Value => ((uint)A << 24) | ((uint)R << 16) | ((uint)G << 8) | B;

	public int ToArgb() => unchecked((int)Value);

	public static Color FromArgb(int argb) => new(argb);

	public static Color FromArgb(int a, int r, int g, int b) => new((byte)a, (byte)r, (byte)g, (byte)b);

	public static Color FromArgb(int r, int g, int b) => FromArgb(255, r, g, b);

	/// <summary>
	/// Reads "RRGGBB" (opaque) or "AARRGGBB" hex digits, with or without a leading '#'.
	/// </summary>
	public static Color Parse(string text)
	{
		string hex = text.Trim().TrimStart('#');
		uint value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
		return hex.Length switch
		{
			6 => new Color(0xFF000000u | value),
			8 => new Color(value),
			_ => throw new FormatException($"Not a colour: {text}")
		};
	}

	/// <summary>
	/// "#AARRGGBB", the form Parse reads (and the serializer writes and reads back).
	/// </summary>
	public override string ToString() => $"#{Value:X8}";

	public static implicit operator SKColor(Color color) => new(color.R, color.G, color.B, color.A);

	public static explicit operator uint(Color color) => color.Value;

	public bool Equals(Color other) => Value == other.Value;
	public override bool Equals(object obj) => obj is Color other && Equals(other);
	public override int GetHashCode() => (int)Value;
	public static bool operator ==(Color a, Color b) => a.Equals(b);
	public static bool operator !=(Color a, Color b) => !a.Equals(b);
}
