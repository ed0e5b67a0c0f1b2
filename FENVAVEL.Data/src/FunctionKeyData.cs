/*
 * Immutable function key record: ids for the entry, key and page, a name and an Absolute flag;
 * compared with CommandKeyData it lacks a script id and the preview and program flags.
 */
namespace FENVAVEL.Data
{
    public class FunctionKeyData
    {
        public FunctionKeyData(int id, int keyId, string name, int pageId, bool absolute)
        {
            Id = id;
            KeyId = keyId;
            Name = name;
            PageId = pageId;
            Absolute = absolute;
        }

        public int Id { get; }
        public int KeyId { get; }
        public string Name { get; }
        public int PageId { get; }
        public bool Absolute { get; }
    }
}
