using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENVAVEL.Edid.DisplayID;
using Newtonsoft.Json;

namespace FENVAVEL.Edid
{
    /// <summary>
    /// One EDID (base block plus extension blocks) with the section views over its bytes. The
    /// views write straight into Raw; call UpdateChecksum after edits. Id, Name and Usage are
    /// bookkeeping kept beside the bytes.
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(EdidDataJsonConverter))]
    public class EdidData : IIdentifiable<int>, ICloneable<EdidData>
    {
        public const int BlockSize = 128;
        private static readonly byte[] Header = { 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00 };

        private byte[] _raw;
        private bool _extensionsParsed;

        public EdidData()
            : this(new byte[BlockSize])
        {
        }

        public EdidData(byte[] buffer)
        {
            FromByteArray(buffer);
            Name = ProductName ?? string.Empty;
        }

        /// <summary>
        /// Reads a binary EDID file; a missing file throws FileNotFoundException.
        /// </summary>
        public EdidData(string fileName)
            : this(File.ReadAllBytes(fileName))
        {
        }

        public int Id { get; set; } = -1;
        public string Name { get; set; }
        public EdidUsage Usage { get; set; }

        public byte[] Raw => _raw;

        public EdidResult Result { get; private set; }

        public EdidVendorInformation VendorInformation { get; private set; }
        public EdidDisplayParameters DisplayParameters { get; private set; }
        public EdidEstablishedTimings EstablishedTimings { get; private set; }
        public EdidStandardTimings StandardTimings { get; private set; }
        public EdidExtendedData ExtendedData { get; private set; }

        /// <summary>
        /// Bytes 18 and 19: version 1, revision 2 to 4.
        /// </summary>
        public EdidVersionRevision EdidVersion
        {
            get
            {
                if (_raw == null || _raw.Length < BlockSize || _raw[(int)EdidBaseStructureAndAddress.Version] != 1) return EdidVersionRevision.Version_Undefined;
                switch (_raw[(int)EdidBaseStructureAndAddress.Revision])
                {
                    case 2: return EdidVersionRevision.Version_1_2;
                    case 3: return EdidVersionRevision.Version_1_3;
                    case 4: return EdidVersionRevision.Version_1_4;
                    default: return EdidVersionRevision.Version_Undefined;
                }
            }
            set
            {
                _raw[(int)EdidBaseStructureAndAddress.Version] = 1;
                _raw[(int)EdidBaseStructureAndAddress.Revision] = (byte)(value == EdidVersionRevision.Version_1_2 ? 2 : value == EdidVersionRevision.Version_1_4 ? 4 : 3);
                if (DisplayParameters != null) DisplayParameters.EdidVersion = value;
            }
        }

        /// <summary>
        /// The extension count the base block declares (byte 0x7E).
        /// </summary>
        public byte NumOfExtendedDataBlocksDefined => _raw[(int)EdidBaseStructureAndAddress.ExtensionBlockCount];

        public bool IsValidEdidData
        {
            get
            {
                if (!IsBaseBlockValid) return false;
                return _extensionsParsed && ExtendedData.IsValidEdidExtension;
            }
        }

        private bool IsBaseBlockValid =>
            _raw != null && _raw.Length >= BlockSize && _raw.Length % BlockSize == 0
            && _raw.Take(Header.Length).SequenceEqual(Header)
            && _raw[(int)EdidBaseStructureAndAddress.Checksum] == BaseChecksum()
            && NumOfExtendedDataBlocksDefined <= _raw.Length / BlockSize - 1;

        public bool HasCeaExtension => ExtendedData != null && ExtendedData.HasCeaExtension;
        public bool HasDIDExtension => ExtendedData != null && ExtendedData.HasDIDExtension;

        public bool HasTrue4K
        {
            get => ExtendedData != null && ExtendedData.HasTrue4K;
            set
            {
                if (ExtendedData == null) return;
                ExtendedData.HasTrue4K = value;
                UpdateChecksum();
            }
        }

        public List<float> FrameRatesOfTrue4K => ExtendedData?.FrameRatesOfTrue4K ?? new List<float>();

        public int FrameRateOfTrue4KSVDInCeaExt1
        {
            get => ExtendedData?.FrameRateOfFirstTrue4KInCeaExt1 ?? -1;
            set
            {
                if (ExtendedData == null) return;
                ExtendedData.FrameRateOfFirstTrue4KInCeaExt1 = value;
                UpdateChecksum();
            }
        }

        public VideoDetailedTiming DTOfFirstTrue4KSVD => ExtendedData?.DTOfFirstTrue4KSVD;

        public bool IsYCC444Supported
        {
            get => ExtendedData != null && ExtendedData.IsCeaYCC444Supported;
            set
            {
                if (ExtendedData == null) return;
                ExtendedData.IsCeaYCC444Supported = value;
                UpdateChecksum();
            }
        }

        public bool IsYCC422Supported
        {
            get => ExtendedData != null && ExtendedData.IsCeaYCC422Supported;
            set
            {
                if (ExtendedData == null) return;
                ExtendedData.IsCeaYCC422Supported = value;
                UpdateChecksum();
            }
        }

        public bool IsCeaYCC420Supported
        {
            get => ExtendedData != null && ExtendedData.IsCeaYCC420Supported;
            set
            {
                if (ExtendedData == null) return;
                ExtendedData.IsCeaYCC420Supported = value;
                UpdateChecksum();
            }
        }

        /// <summary>
        /// The product name descriptor's text, or null when no slot holds one.
        /// </summary>
        private string ProductName
        {
            get
            {
                for (int i = 0; i < 4; i++)
                {
                    if (Get18ByteDescriptor(i) is EdidDisplayDescriptor dd && dd.DisplayDiscriptor is EdidDDProductName name)
                    {
                        return name.ProductName?.TrimEnd();
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Takes the bytes (not a copy) and rebuilds every section view. Bytes that are not a
        /// valid EDID leave the views unset and Result failed; nothing is thrown.
        /// </summary>
        public void FromByteArray(byte[] buffer)
        {
            _raw = buffer ?? new byte[0];
            _extensionsParsed = false;
            VendorInformation = null;
            DisplayParameters = null;
            EstablishedTimings = null;
            StandardTimings = null;
            ExtendedData = null;

            if (_raw.Length < BlockSize || _raw.Length % BlockSize != 0)
            {
                Result = new EdidResult(false, string.Format("EDID data has {0} bytes, not whole 128-byte blocks.", _raw.Length));
                return;
            }

            var version = EdidVersion;
            VendorInformation = new EdidVendorInformation(ref _raw);
            DisplayParameters = new EdidDisplayParameters(ref _raw, EdidDisplayParameters.START_ADDRESS, version);
            EstablishedTimings = new EdidEstablishedTimings(ref _raw);
            StandardTimings = new EdidStandardTimings(_raw);
            ExtendedData = new EdidExtendedData(ref _raw);
            _extensionsParsed = ExtendedData.Parse();

            Result = new EdidResult();
            if (!IsBaseBlockValid)
            {
                Result = new EdidResult(false, "EDID base block has a wrong header, checksum or extension count.");
            }
            else if (!_extensionsParsed || !ExtendedData.IsValidEdidExtension)
            {
                Result = new EdidResult(false, "EDID extension block is not valid.");
            }
        }

        public byte[] ToByteArray() => (byte[])_raw.Clone();

        /// <summary>
        /// Rewrites the checksum of the base block and of every parsed extension block.
        /// </summary>
        public void UpdateChecksum()
        {
            if (_raw.Length < BlockSize) return;
            _raw[(int)EdidBaseStructureAndAddress.Checksum] = BaseChecksum();
            ExtendedData?.UpdateChecksum();
        }

        private byte BaseChecksum()
        {
            int sum = 0;
            for (int i = 0; i < BlockSize - 1; i++) sum += _raw[i];
            return (byte)(256 - sum);
        }

        /// <summary>
        /// The 18-byte descriptor in slot 0 to 3 of the base block: a detailed timing when its
        /// pixel clock is non-zero, else a display descriptor; null for another index, no base
        /// block, or a slot not of the type asked for.
        /// </summary>
        public EdidDescriptorBase Get18ByteDescriptor(int index, Edid18ByteDescriporType? type = null)
        {
            if (index < 0 || index > 3 || _raw.Length < BlockSize) return null;
            int address = (int)EdidBaseStructureAndAddress.DataBlock0 + index * EdidDescriptorBase.Length;
            var descriptor = new EdidDescriptorBase(ref _raw, address, EdidVersion);
            if (type.HasValue && descriptor.DescriptorType != type.Value) return null;
            if (descriptor.DescriptorType == Edid18ByteDescriporType.DetailedTimeDescripter)
            {
                return new EdidDetailedTimingDescriptor(ref _raw, address, EdidVersion);
            }
            return new EdidDisplayDescriptor(ref _raw, address, EdidVersion);
        }

        /// <summary>
        /// Copies the descriptor's 18 bytes into slot index and refreshes the checksum.
        /// </summary>
        public void Set18ByteDescriptor(EdidDescriptorBase descriptor, int index)
        {
            var slot = Get18ByteDescriptor(index);
            if (slot == null || descriptor == null) return;
            slot.CopyFrom(descriptor);
            UpdateChecksum();
        }

        /// <summary>
        /// Adds a 128-byte block at the end: a CEA block built from the factory parameters, or a
        /// DisplayID block taken from the HD sample. Other tags only get the tag byte.
        /// </summary>
        public void AppendExtensionBlock(EdidExtensionTag blockTag = EdidExtensionTag.CEA_EXT)
        {
            if (_raw.Length < BlockSize || NumOfExtendedDataBlocksDefined >= EdidExtendedData.MAX_NUM_EXTENSION_BLOCKS) return;
            var blocks = _raw.Length / BlockSize;
            var buffer = new byte[(blocks + 1) * BlockSize];
            Array.Copy(_raw, buffer, _raw.Length);
            int start = blocks * BlockSize;
            if (blockTag == EdidExtensionTag.DisplayID_Ext)
            {
                Array.Copy(EdidSample.Edid_HD_DID_LargeRL, BlockSize, buffer, start, BlockSize);
            }
            else
            {
                buffer[start] = (byte)blockTag;
            }
            buffer[(int)EdidBaseStructureAndAddress.ExtensionBlockCount] = (byte)blocks;
            FromByteArray(buffer);
            if (blockTag == EdidExtensionTag.CEA_EXT)
            {
                new EdidExtendedData(ref _raw).AddFactoryExtensionBlock((byte)blocks, blockTag);
                FromByteArray(_raw);
            }
            UpdateChecksum();
        }

        /// <summary>
        /// Drops the last 128-byte block and lowers the declared extension count.
        /// </summary>
        public void RemoveLastExtensionBlock()
        {
            if (_raw.Length < 2 * BlockSize) return;
            var buffer = new byte[_raw.Length - BlockSize];
            Array.Copy(_raw, buffer, buffer.Length);
            buffer[(int)EdidBaseStructureAndAddress.ExtensionBlockCount] = (byte)(buffer.Length / BlockSize - 1);
            FromByteArray(buffer);
            UpdateChecksum();
        }

        /// <summary>
        /// Makes sure a DisplayID block with a preferred Type I timing exists, for sizes above the
        /// 4095 limit of a base-block descriptor: appends one, or refills a DisplayID block that has
        /// no preferred timing from the 4K sample.
        /// </summary>
        public void ModifyOrAddDIDFactoryExtension()
        {
            if (!HasDIDExtension)
            {
                AppendExtensionBlock(EdidExtensionTag.DisplayID_Ext);
            }
            else if (PreferredDetailedTimingWithHighestResolution() == null && ExtendedData.LastExtensionBlock is EdidDIDExtension did)
            {
                Array.Copy(EdidSample.Edid_4K_DID_LargeRL, BlockSize, _raw, did.StartAddress, BlockSize);
                FromByteArray(_raw);
                UpdateChecksum();
            }
        }

        public IDetailedTimingDescriptor PreferredDetailedTimingWithHighestResolution() => ExtendedData?.PreferredDetailedTimingWithHighestResolution();

        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(float frameRate) => ExtendedData?.VideoDetailedTimingOfTrue4KAt(frameRate);

        public void SetSupportedColorBitDepth(ColorBitDepth bitDepth)
        {
            if (DisplayParameters == null) return;
            DisplayParameters.VideoInput.SupportedColorBitDepth = bitDepth;
            UpdateChecksum();
        }

        /// <summary>
        /// Writes the raw bytes as a binary file.
        /// </summary>
        public bool Save(string fileName)
        {
            File.WriteAllBytes(fileName, _raw);
            return true;
        }

        public EdidData Clone()
        {
            return new EdidData(ToByteArray()) { Id = Id, Name = Name, Usage = Usage };
        }

        public void CopyFrom(EdidData other)
        {
            FromByteArray(other.ToByteArray());
            Id = other.Id;
            Name = other.Name;
            Usage = other.Usage;
        }

        /// <summary>
        /// Equal when the bytes are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is EdidData other && _raw.SequenceEqual(other._raw);
        }

        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(_raw);
            return hash.ToHashCode();
        }
    }
}
