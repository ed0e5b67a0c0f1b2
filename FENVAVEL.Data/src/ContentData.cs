/*
 * Serializable, immutable pair of a ContentType and a name, both set only by the constructor.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class ContentData
    {
        public ContentType Type { get; }
        public string Name { get; }

        public ContentData(ContentType type, string name)
        {
            Type = type;
            Name = name;
        }
    }
}
