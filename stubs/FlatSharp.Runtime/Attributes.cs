// Stand-in for the FlatSharp.Runtime library (not served): the schema attributes the generated code and the data models carry.
using System;

namespace FlatSharp.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FlatBufferTableAttribute : Attribute
    {
        public bool BuildSerializer { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class FlatBufferStructAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Enum)]
    public sealed class FlatBufferEnumAttribute : Attribute
    {
        /// <summary>
        /// The underlying type is dropped in this stub, while FlatSharp's attribute keeps it in an
        /// UnderlyingType property.
        /// </summary>
        public FlatBufferEnumAttribute(Type underlyingType)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FlatBufferItemAttribute : Attribute
    {
        public FlatBufferItemAttribute(ushort index) => this.Index = index;

        public ushort Index { get; }

        public bool ForceWrite { get; set; }
    }

    public enum FlatBufferMetadataKind
    {
        FbsAttribute,
        ForceWrite,
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class FlatBufferMetadataAttribute : Attribute
    {
        public FlatBufferMetadataAttribute(FlatBufferMetadataKind kind, string key, string value)
        {
            this.Kind = kind;
            this.Key = key;
            this.Value = value;
        }

        public FlatBufferMetadataKind Kind { get; }

        public string Key { get; }

        public string Value { get; }
    }
}
