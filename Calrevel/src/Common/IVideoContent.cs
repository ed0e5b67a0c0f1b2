/*
 * Exposes a read-only name and thumbnail string for a piece of video content.
 */
namespace Calrevel.Common
{
	public interface IVideoContent
	{
		string Name { get; }
		string Thumbnail { get; }
	}
}
