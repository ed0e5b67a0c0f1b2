/*
 * Maps a video content object to its ContentType: source and background-source objects give Input,
 * and still and background-still objects give Still. Null throws ArgumentException, and any other
 * type throws NotSupportedException.
 */
using FENVAVEL.Data;

namespace Calrevel.Common;

public static class IVideoContentExtensions
{
    public static ContentType ToContentType(this IVideoContent content)
    {
        if (content == null)
            throw new
           System.ArgumentException("A Null IVideoContent object was supplied", nameof(content));
        if (content is BackgroundSource || content is Source)
            return ContentType.Input;
        if (content is BackgroundStill || content is Still)
            return ContentType.Still;
        throw new System.NotSupportedException("No supported ContentType for " + content.GetType().Name);
    }
}
