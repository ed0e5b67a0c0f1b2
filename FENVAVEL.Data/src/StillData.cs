/*
 * A still image's id, name and integer size; Guid is written with its global::System prefix.
 */
namespace FENVAVEL.Data
{
    public struct StillData
    {
        public global::System.Guid Id;
        public string Name;
        public int Width;
        public int Height;
    }
}
