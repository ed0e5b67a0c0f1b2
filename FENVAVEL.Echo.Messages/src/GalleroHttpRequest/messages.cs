using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace FENVAVEL.Echo.Messages.GalleroHttpRequest
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class HttpResponse : IMessage<HttpResponse>, IMessage, IEquatable<HttpResponse>, IDeepCloneable<HttpResponse>, IBufferMessage
    {
        private static readonly MessageParser<HttpResponse> _parser = new MessageParser<HttpResponse>(() => new HttpResponse());
        private UnknownFieldSet _unknownFields;

        public const int ResponseCodeFieldNumber = 1;
        private long responseCode_;
        public const int ResponseTextFieldNumber = 2;
        private string responseText_ = "";
        public const int HeaderFieldNumber = 3;
        private HttpHeader header_;
        public const int BodyFieldNumber = 4;
        private string body_ = "";
        public const int MessageidFieldNumber = 5;
        private ulong messageid_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<HttpResponse> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return GalleroHttpRequestReflection.Descriptor.MessageTypes[1]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public HttpResponse()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public HttpResponse(HttpResponse other) : this()
        {
            responseCode_ = other.responseCode_;
            responseText_ = other.responseText_;
            header_ = other.header_ != null ? other.header_.Clone() : null;
            body_ = other.body_;
            messageid_ = other.messageid_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public HttpResponse Clone()
        {
            return new HttpResponse(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long ResponseCode
        {
            get { return responseCode_; }
            set { responseCode_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string ResponseText
        {
            get { return responseText_; }
            set { responseText_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public HttpHeader Header
        {
            get { return header_; }
            set { header_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Body
        {
            get { return body_; }
            set { body_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ulong Messageid
        {
            get { return messageid_; }
            set { messageid_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as HttpResponse);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(HttpResponse other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (ResponseCode != other.ResponseCode) return false;
            if (ResponseText != other.ResponseText) return false;
            if (!object.Equals(Header, other.Header)) return false;
            if (Body != other.Body) return false;
            if (Messageid != other.Messageid) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (ResponseCode != 0L) hash ^= ResponseCode.GetHashCode();
            if (ResponseText.Length != 0) hash ^= ResponseText.GetHashCode();
            if (header_ != null) hash ^= Header.GetHashCode();
            if (Body.Length != 0) hash ^= Body.GetHashCode();
            if (Messageid != 0UL) hash ^= Messageid.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (ResponseCode != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(ResponseCode);
            }
            if (ResponseText.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(ResponseText);
            }
            if (header_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Header);
            }
            if (Body.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Body);
            }
            if (Messageid != 0UL)
            {
                output.WriteRawTag(40);
                output.WriteUInt64(Messageid);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (ResponseCode != 0L) size += 1 + CodedOutputStream.ComputeInt64Size(ResponseCode);
            if (ResponseText.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(ResponseText);
            if (header_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(Header);
            if (Body.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Body);
            if (Messageid != 0UL) size += 1 + CodedOutputStream.ComputeUInt64Size(Messageid);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(HttpResponse other)
        {
            if (other == null) return;
            if (other.ResponseCode != 0L) ResponseCode = other.ResponseCode;
            if (other.ResponseText.Length != 0) ResponseText = other.ResponseText;
            if (other.header_ != null)
            {
                if (header_ == null) Header = new HttpHeader();
                Header.MergeFrom(other.Header);
            }
            if (other.Body.Length != 0) Body = other.Body;
            if (other.Messageid != 0UL) Messageid = other.Messageid;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    case 8:
                        ResponseCode = input.ReadInt64();
                        break;
                    case 18:
                        ResponseText = input.ReadString();
                        break;
                    case 26:
                        if (header_ == null) Header = new HttpHeader();
                        input.ReadMessage(Header);
                        break;
                    case 34:
                        Body = input.ReadString();
                        break;
                    case 40:
                        Messageid = input.ReadUInt64();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    public enum HttpMethods
    {
        [OriginalName("HTTP_GET")] HttpGet = 0,
        [OriginalName("HTTP_POST")] HttpPost = 1,
        [OriginalName("HTTP_PUT")] HttpPut = 2,
        [OriginalName("HTTP_DELETE")] HttpDelete = 3,
        [OriginalName("HTTP_PATCH")] HttpPatch = 4,
        [OriginalName("HTTP_OPTIONS")] HttpOptions = 5,
        [OriginalName("HTTP_NUM_METHOD")] HttpNumMethod = 6,
    }
}
