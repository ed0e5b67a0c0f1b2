/*
 * Converts a pixel space record into a desktop pixel space model, copying id, names, rectangle and
 * stereoscopic flag; isSystemGenerated defaults to false and, with the record's IsPreview, goes to
 * the constructor.
 */
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Data;
using Calrevel.Common;

namespace FENVAVEL.Desktop.Services
{
    public static class PixelSpaceServiceExtensions
    {
        public static IPixelSpaceModel ConvertToPixelSpaceModel(this PixelSpace pixelSpace, bool isSystemGenerated = false)
        {
            return new PixelSpaceModel(isSystemGenerated, pixelSpace.IsPreview)
            {
                Id = pixelSpace.Id,
                Name = pixelSpace.Name,
                DisplayName = pixelSpace.DisplayName,
                X = pixelSpace.Rect.X,
                Y = pixelSpace.Rect.Y,
                Width = pixelSpace.Rect.Width,
                Height = pixelSpace.Rect.Height,
                Stereoscopic = pixelSpace.Stereoscopic,
            };
        }
    }
}
