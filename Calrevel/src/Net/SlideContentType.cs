/*
 * Slide content is either video or still, with Video as the default.
 */
namespace Calrevel.Net
{
	public enum SlideContentType { Video, Still }
}
