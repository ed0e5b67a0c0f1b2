/*
 * Immutable record of one command key: ids for the entry, key, page and script, a name, and three
 * flags set once in the constructor.
 */
namespace FENVAVEL.Data
{
    public class CommandKeyData
    {
        public CommandKeyData(int id, int keyId, string name, int pageId, int scriptId, bool isAbsolute, bool inPreview, bool inProgram)
        {
            Id = id;
            KeyId = keyId;
            Name = name;
            PageId = pageId;
            ScriptId = scriptId;
            IsAbsolute = isAbsolute;
            InPreview = inPreview;
            InProgram = inProgram;
        }

        /// <summary>
        /// All properties are get-only, so changing a key means building a new instance.
        /// </summary>
        public int Id { get; }
        public int KeyId { get; }
        public string Name { get; }
        public int PageId { get; }
        public int ScriptId { get; }
        public bool IsAbsolute { get; }
        public bool InPreview { get; }
        public bool InProgram { get; }
    }
}
