/*
 * Holds a background still by id, name and file name, optionally bound to a pixel space;
 * PixelSpaceId reads -1 when none is bound.
 */
namespace FENVAVEL.Echo.Configuration
{
    public class BackgroundStillProperties
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
        public PixelSpaceProperties ?PixelSpace { get; set; }
        public int PixelSpaceId { get { return PixelSpace?.Id ?? -1; } }

        public BackgroundStillProperties()
        {
        }
    }
}
