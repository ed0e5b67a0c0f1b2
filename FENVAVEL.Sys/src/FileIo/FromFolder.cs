/*
 * A Folder subtype whose constructor only passes its string value to the base class.
 */
namespace FENVAVEL.Sys.FileIo
{
    public class FromFolder : Folder
    {
        public FromFolder(string value) : base(value)
        {
        }
    }
}
