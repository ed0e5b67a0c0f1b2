/*
 * Names image file formats; Tiff comes first, so it is the default value.
 */
namespace FENVAVEL.Drawing;

public enum ImageFormat
{
	Tiff,
	Bmp,
	Gif,
	Ico,
	Jpeg,
	Png,
	Wbmp,
	Webp,
	Pkm,
	Ktx,
	Astc,
	Dng,
	Heif,
	Avif
}
