using System.Windows.Media;

namespace FENVAVEL.Desktop.Controls
{
	/// <summary>
	/// A guide line drawn by the manipulation marquee: its brush, its length, and its shift along
	/// the edge it starts from.
	/// </summary>
	public record struct LineMarker
	{
		public Brush Brush { get; set; }

		public double Length { get; set; }

		public double Offset { get; set; }
	}
}
