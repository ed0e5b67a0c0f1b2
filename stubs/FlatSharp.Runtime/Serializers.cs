// Stand-in for the FlatSharp.Runtime library (not served): the serializer surface the data models expose (Parse, Write, GetMaxSize).
using System;
using System.IO;
using FlatSharp.Internal;

namespace FlatSharp
{
    public enum FlatBufferDeserializationOption
    {
        Lazy,
        Progressive,
        Greedy,
        GreedyMutable,
        Default = GreedyMutable,
    }

    public sealed class FlatBufferDeserializationContext
    {
        public FlatBufferDeserializationContext(FlatBufferDeserializationOption deserializationOption)
            => this.DeserializationOption = deserializationOption;

        public FlatBufferDeserializationOption DeserializationOption { get; }
    }

    public interface ISerializer
    {
        Type RootType { get; }
    }

    public interface ISerializer<T> : ISerializer where T : class
    {
        /// <summary>Writes item into destination and returns the number of bytes used.</summary>
        int Write(byte[] destination, T item);

        int GetMaxSize(T item);

        /// <summary>
        /// Here Parse takes only a byte array and always uses the option the wrapper was built
        /// with, while FlatSharp's ISerializer&lt;T&gt;.Parse is generic over the input buffer and
        /// takes an optional deserialization option on each call.
        /// </summary>
        T Parse(byte[] data);
    }

    public interface IFlatBufferSerializable
    {
        ISerializer Serializer { get; }
    }

    public interface IFlatBufferSerializable<T> : IFlatBufferSerializable where T : class
    {
        new ISerializer<T> Serializer { get; }

        static abstract ISerializer<T> LazySerializer { get; }

        static abstract ISerializer<T> GreedySerializer { get; }

        static abstract ISerializer<T> GreedyMutableSerializer { get; }

        static abstract ISerializer<T> ProgressiveSerializer { get; }
    }

    public interface IFlatBufferDeserializedObject
    {
        Type TableOrStructType { get; }

        FlatBufferDeserializationContext DeserializationContext { get; }

        IInputBuffer? InputBuffer { get; }

        bool CanSerializeWithMemoryCopy { get; }
    }

    /// <summary>Thrown by Write when the destination cannot hold the serialized object.</summary>
    public sealed class BufferTooSmallException : Exception
    {
        public BufferTooSmallException() : base("The provided buffer was too small to hold the serialized object.")
        {
        }

        public int SizeNeeded { get; set; }
    }
}

namespace FlatSharp.Internal
{
    public struct GeneratedSerializerParseArguments
    {
        public GeneratedSerializerParseArguments(int offset, short depthLimit)
        {
            this.Offset = offset;
            this.DepthLimit = depthLimit;
        }

        public int Offset { get; set; }

        public short DepthLimit { get; set; }
    }

    public interface IGeneratedSerializer<T>
    {
        void Write<TSpanWriter>(TSpanWriter writer, Span<byte> target, T root, SerializationContext context) where TSpanWriter : ISpanWriter;

        int GetMaxSize(T root);

        T ParseLazy<TInputBuffer>(TInputBuffer buffer, in GeneratedSerializerParseArguments arguments) where TInputBuffer : IInputBuffer;

        T ParseProgressive<TInputBuffer>(TInputBuffer buffer, in GeneratedSerializerParseArguments arguments) where TInputBuffer : IInputBuffer;

        T ParseGreedy<TInputBuffer>(TInputBuffer buffer, in GeneratedSerializerParseArguments arguments) where TInputBuffer : IInputBuffer;

        T ParseGreedyMutable<TInputBuffer>(TInputBuffer buffer, in GeneratedSerializerParseArguments arguments) where TInputBuffer : IInputBuffer;
    }

    /// <summary>Turns a generated serializer into an <see cref="ISerializer{T}"/> that parses with one deserialization option.</summary>
    public sealed class GeneratedSerializerWrapper<T> : ISerializer<T> where T : class
    {
        private const short DefaultDepthLimit = 1000;

        private readonly IGeneratedSerializer<T> inner;
        private readonly FlatBufferDeserializationOption option;

        public GeneratedSerializerWrapper(IGeneratedSerializer<T> inner, FlatBufferDeserializationOption option)
        {
            this.inner = inner;
            this.option = option;
        }

        public Type RootType => typeof(T);

        public int GetMaxSize(T item)
        {
            if (item is null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // Up to 7 bytes of padding may precede the root uoffset's target.
            return this.inner.GetMaxSize(item) + sizeof(uint) + 7;
        }

        public int Write(byte[] destination, T item)
        {
            if (item is null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            var context = new SerializationContext();
            context.Reset(destination.Length);
            try
            {
                this.inner.Write(new SpanWriter(), destination, item, context);
            }
            catch (Exception ex) when (ex is ArgumentOutOfRangeException or IndexOutOfRangeException or BufferTooSmallException)
            {
                throw new BufferTooSmallException { SizeNeeded = this.GetMaxSize(item) };
            }

            return context.Offset;
        }

        public T Parse(byte[] data)
        {
            if (data.Length < 8)
            {
                throw new ArgumentException("Buffer is too small to be valid!");
            }

            var buffer = new ArrayInputBuffer(data);
            var args = new GeneratedSerializerParseArguments(0, DefaultDepthLimit);
            return this.option switch
            {
                FlatBufferDeserializationOption.Lazy => this.inner.ParseLazy(buffer, in args),
                FlatBufferDeserializationOption.Progressive => this.inner.ParseProgressive(buffer, in args),
                FlatBufferDeserializationOption.Greedy => this.inner.ParseGreedy(buffer, in args),
                _ => this.inner.ParseGreedyMutable(buffer, in args),
            };
        }
    }
}
