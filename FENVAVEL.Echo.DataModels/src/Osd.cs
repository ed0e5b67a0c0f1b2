/*
 * Presents fixed-length packets of 16-bit words as OSD theme and OSD tile objects: each property
 * reads or writes specific words directly, packing a 32-bit color into a low and high word and two
 * byte-sized fields into one word. An object either creates its own array-backed packet or wraps
 * one passed to its constructor, in which case every setter writes straight into that shared
 * packet. Clone builds a fresh array-backed packet and fills it through CopyFrom. Equality and
 * hash codes walk every word of the packet, so two objects compare equal exactly when their words
 * match.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using FENVAVEL.Echo.Hardware;

namespace FENVAVEL.Echo.DataModels
{
   /// <summary>
   /// Theme view over a 13-word packet; the layout comment below matches the PACKET_* indices at
   /// the end of the class.
   /// </summary>
   public class OsdTheme : ICloneable<OsdTheme>, IEquatable<OsdTheme>
   {
      /// <summary>
      /// This packet holds 16-bit words of the following form:
      /// 
      /// Words 0-1: font color (lo word, hi word)
      /// Words 2-3: background color (lo word, hi word)
      /// Words 4-5: frame color (lo word, hi word)
      /// Word 6: frame thickness
      /// Word 7: label margin
      /// Word 8: label height
      /// Word 9: label width
      /// Word 10: font size (hi byte), font index (lo byte)
      /// Word 11: label vertical alignment (hi byte), label horizontal alignment (lo byte)
      /// Word 12: theme id
      /// </summary>
      private readonly IPacketAccess m_packet;

      /// <summary>
      /// Owns a new 13-word packet and fills it through Init, so a theme made this way starts with
      /// Id 0 and the default colors, font and label layout.
      /// </summary>
      public OsdTheme()
      {
         this.m_packet = new ArrayPacketAccess(TOTAL_PACKET_ELEMENTS);
         this.Init();
      }

      /// <summary>
      /// Wraps the given packet without copying it; with init left false the words already in the
      /// packet are kept, so existing theme data can be read in place.
      /// </summary>
      public OsdTheme(IPacketAccess packet, bool init = false)
      {
         this.m_packet = packet;
         
         if (init)
         {
            this.Init();
         }
      }
      
      public ushort Id
      {
         get => this.m_packet[PACKET_ID];
         set => this.m_packet[PACKET_ID] = value;
      }

      /// <summary>
      /// FontSize and FontIndex share word 10, and the two alignments share word 11; each setter
      /// keeps the other byte of its word, so the order of these assignments does not change the
      /// result.
      /// </summary>
      private void Init()
      {
         this.BorderColor = BORDER_COLOR_DEFAULT;
         this.BorderThickness = BORDER_THICKNESS_DEFAULT;
         this.FontSize = FONT_SIZE_DEFAULT;
         this.FontIndex = FONT_INDEX_DEFAULT;
         this.ForeColor = FORE_COLOR_DEFAULT;
         this.BackColor = BACK_COLOR_DEFAULT;
         this.LabelVerticalAlignment = LABEL_VERTICAL_ALIGNMENT_DEFAULT;
         this.LabelHorizontalAlignment = LABEL_HORIZONTAL_ALIGNMENT_DEFAULT;
         this.LabelMargin = LABEL_MARGIN_DEFAULT;
         this.LabelWidth = LABEL_WIDTH_DEFAULT;
         this.LabelHeight = LABEL_HEIGHT_DEFAULT;
         this.Id = ID_DEFAULT;
      }

      public uint BorderColor
      {
         // The high word is shifted up 16 bits and added to the low word; the default 0xFF48464A
         // is stored as 0x464A in word 4 and 0xFF48 in word 5.
         get => ((uint)this.m_packet[PACKET_BORDER_COLOR_HI] << 16) + this.m_packet[PACKET_BORDER_COLOR_LO];
         set
         {
            this.m_packet[PACKET_BORDER_COLOR_LO] = ((ushort)(value & 0xFFFF));
            this.m_packet[PACKET_BORDER_COLOR_HI] = (ushort)((value >> 16) & 0xFFFF);
         }
      }

      public ushort BorderThickness
      {
         get => this.m_packet[PACKET_BORDER_THICKNESS];
         set => this.m_packet[PACKET_BORDER_THICKNESS] = value;
      }
      
      public byte FontSize
      {
         // Font size lives in the high byte of word 10; the defaults (size 18, index 0) give the
         // word 0x1200.
         get => (byte)((this.m_packet[PACKET_FONT_DATA] >> 8) & 0xFF);
         set
         {
            // Masking with 0xFF keeps the font index in the low byte; the shift yields an int, so
            // the result is cast back to ushort.
            this.m_packet[PACKET_FONT_DATA] = (ushort)((this.m_packet[PACKET_FONT_DATA] & 0xFF) | (value << 8));
         }
      }
      
      public byte FontIndex
      {
         get => (byte)(this.m_packet[PACKET_FONT_DATA] & 0xFF);
         set
         {
            // Masking with 0xFF00 keeps the font size in the high byte while the index replaces
            // the low byte.
            this.m_packet[PACKET_FONT_DATA] = (ushort)((this.m_packet[PACKET_FONT_DATA] & 0xFF00) | (value));
         }
      }

      public uint ForeColor
      {
         get => ((uint)this.m_packet[PACKET_FONT_COLOR_HI] << 16) + this.m_packet[PACKET_FONT_COLOR_LO];
         set
         {
            this.m_packet[PACKET_FONT_COLOR_LO] = ((ushort)(value & 0xFFFF));
            this.m_packet[PACKET_FONT_COLOR_HI] = (ushort)((value >> 16) & 0xFFFF);
         }
      }

      public uint BackColor
      {
         get => ((uint)this.m_packet[PACKET_BACK_COLOR_HI] << 16) + this.m_packet[PACKET_BACK_COLOR_LO];
         set
         {
            this.m_packet[PACKET_BACK_COLOR_LO] = ((ushort)(value & 0xFFFF));
            this.m_packet[PACKET_BACK_COLOR_HI] = ((ushort)((value >> 16) & 0xFFFF));
         }
      }

      public VerticalAlignment LabelVerticalAlignment
      {
         // Vertical alignment is the high byte of word 11 and horizontal alignment the low byte;
         // the defaults Bottom (2) and Center (0) give the word 0x0200. A byte matching no enum
         // member is returned as an unnamed enum value.
         get { return (VerticalAlignment)(byte)((this.m_packet[PACKET_ALIGN] >> 8) & 0xFF); }
         set
         {
            this.m_packet[PACKET_ALIGN] = (ushort)((this.m_packet[PACKET_ALIGN] & 0xFF) | ((byte)value << 8));
         }
      }
      
      public HorizontalAlignment LabelHorizontalAlignment
      {
         get { return (HorizontalAlignment)(byte)((this.m_packet[PACKET_ALIGN]) & 0xFF); }
         set
         {
            this.m_packet[PACKET_ALIGN] = (ushort)((this.m_packet[PACKET_ALIGN] & 0xFF00) | ((byte)value));
         }
      }
      
      public ushort LabelMargin
      {
         get => this.m_packet[PACKET_LABEL_MARGIN];
         set => this.m_packet[PACKET_LABEL_MARGIN] = value;
      }

      public ushort LabelWidth
      {
         get => this.m_packet[PACKET_LABEL_WIDTH];
         set => this.m_packet[PACKET_LABEL_WIDTH] = value;
      }
      
      public ushort LabelHeight
      {
         get => this.m_packet[PACKET_LABEL_HEIGHT];
         set => this.m_packet[PACKET_LABEL_HEIGHT] = value;
      }
      
      /// <summary>
      /// The new packet is not initialized, and CopyFrom keeps the target's own Id, so Id is copied
      /// explicitly afterwards to make the clone equal to the source.
      /// </summary>
      public OsdTheme Clone()
      {
         var newOsdTheme = new OsdTheme(new ArrayPacketAccess(TOTAL_PACKET_ELEMENTS));
         newOsdTheme.CopyFrom(this);
         newOsdTheme.Id = this.Id;
         return newOsdTheme;
      }
      
      /// <summary>
      /// Copies all 13 words, including word 12, from other and then restores this theme's Id, so
      /// only the appearance is taken over.
      /// </summary>
      public void CopyFrom(OsdTheme other)
      {
         var idBackup = this.Id;
         
         for (var i = 0; i < TOTAL_PACKET_ELEMENTS; ++i)
         {
            this.m_packet[i] = other.m_packet[i];
         }
         
         this.Id = idBackup;
      }
      
      // IEquatable
      public bool Equals(OsdTheme other)
      {
         if (other == null)
         {
            return false;
         }
            
         if (ReferenceEquals(this, other))
         {
            return true;
         }
         
         // Every word is compared, Id included, so two themes that look the same but carry
         // different Ids are unequal.
         for (var i = 0; i < TOTAL_PACKET_ELEMENTS; ++i)
         {
            if (this.m_packet[i] != other.m_packet[i])
            {
               return false;
            }
         }

         return true;
      }

      // From Object
      public override bool Equals(object obj)
      {
         return obj is OsdTheme other && this.Equals(other);
      }

      /// <summary>
      /// Hashes the same words Equals compares, so equal themes get equal hashes; unchecked lets
      /// the multiply-and-add wrap on overflow.
      /// </summary>
      public override int GetHashCode()
      {
         unchecked
         {
            var hash = 17;
            for (var i = 0; i < TOTAL_PACKET_ELEMENTS; ++i)
            {
               hash = (hash * 23) + this.m_packet[i].GetHashCode();
            }

            return hash;
         }
      }
      
      /// <summary>
      /// Word indices into the packet; TOTAL_PACKET_ELEMENTS bounds the loops in CopyFrom, Equals
      /// and GetHashCode.
      /// </summary>
      private const int PACKET_FONT_COLOR_LO = 0;
      private const int PACKET_FONT_COLOR_HI = 1;
      private const int PACKET_BACK_COLOR_LO = 2;
      private const int PACKET_BACK_COLOR_HI = 3;
      private const int PACKET_BORDER_COLOR_LO = 4;
      private const int PACKET_BORDER_COLOR_HI = 5;
      private const int PACKET_BORDER_THICKNESS = 6;
      private const int PACKET_LABEL_MARGIN = 7;
      private const int PACKET_LABEL_HEIGHT = 8;
      private const int PACKET_LABEL_WIDTH = 9;
      private const int PACKET_FONT_DATA = 10;
      private const int PACKET_ALIGN = 11;
      private const int PACKET_ID = 12;
      private const int TOTAL_PACKET_ELEMENTS = 13;
      
      /// <summary>
      /// Values written by Init; the int constants convert implicitly to ushort when assigned
      /// because they are constants in range.
      /// </summary>
      private const uint BORDER_COLOR_DEFAULT = 0xFF48464A;
      private const ushort BORDER_THICKNESS_DEFAULT = 10;
      private const byte FONT_SIZE_DEFAULT = 18;
      private const byte FONT_INDEX_DEFAULT = 0;
      private const uint FORE_COLOR_DEFAULT = 0xFFFFFFFF;
      private const uint BACK_COLOR_DEFAULT = 0xB4000000;
      private static readonly VerticalAlignment LABEL_VERTICAL_ALIGNMENT_DEFAULT =
         VerticalAlignment.Bottom;
      private static readonly HorizontalAlignment LABEL_HORIZONTAL_ALIGNMENT_DEFAULT =
         HorizontalAlignment.Center;
      private const int LABEL_MARGIN_DEFAULT = 4;
      private const int LABEL_WIDTH_DEFAULT = 200;
      private const int LABEL_HEIGHT_DEFAULT = 30;
      private const int ID_DEFAULT = 0;
   }
   
   /// <summary>
   /// Tile view over a 10-word packet: position and size in words 0-3, a 10-byte label in words 4-8
   /// and a theme Id in word 9.
   /// </summary>
   public class OsdTile : ICloneable<OsdTile>, IEquatable<OsdTile>
   {
      /// <summary>
      /// This packet has the following form:
      /// Bytes 0-1: X value
      /// Bytes 2-3: Y value
      /// Bytes 4-5: Width
      /// Bytes 6-7: Height
      /// Bytes 8-17: String padded with null
      /// Bytes 18-19: Theme used for this tile
      /// </summary>
      private readonly IPacketAccess m_packet;
      /// <summary>
      /// Label decoded from the packet; it is filled on the first Label read or copied by CopyFrom,
      /// and null means not yet decoded.
      /// </summary>
      private string m_label;

      /// <summary>
      /// Owns a new 10-word packet; no defaults are written.
      /// </summary>
      public OsdTile()
      {
         this.m_packet = new ArrayPacketAccess(OSD_PACKET_LENGTH);
      }

      public OsdTile(IPacketAccess packet)
      {
         this.m_packet = packet;
      }
      
      public ushort X
      {
         get => this.m_packet[PACKET_X];
         set => this.m_packet[PACKET_X] = value;
      }

      public ushort Y
      {
         get => this.m_packet[PACKET_Y];
         set => this.m_packet[PACKET_Y] = value;
      }
      
      public ushort Width
      {
         get => this.m_packet[PACKET_WIDTH];
         set => this.m_packet[PACKET_WIDTH] = value;
      }
      
      public ushort Height
      {
         get => this.m_packet[PACKET_HEIGHT];
         set => this.m_packet[PACKET_HEIGHT] = value;
      }
      
      /// <summary>
      /// Decodes words 4-8 into 10 bytes, low byte first (word 0x4241 becomes bytes 0x41, 0x42),
      /// then reads them as UTF-8 up to the first zero byte, or all 10 bytes if none is zero. The
      /// string is cached, so changes to words 4-8 after the first read are not reflected.
      /// </summary>
      public unsafe string Label
      {
         get
         {
            if (this.m_label == null)
            {
               Span<byte> str = stackalloc byte[OSD_TILE_LABEL_PACKET_LENGTH];
               // Steps two bytes at a time; i / 2 selects the word, so i = 8 reads word 4 + 4 = 8,
               // the last label word.
               for (var i = 0; i < str.Length; i += sizeof(ushort))
               {
                  BinaryPrimitives.WriteUInt16LittleEndian(str.Slice(i), this.m_packet[PACKET_LABEL + (i / sizeof(ushort))]);
               }

               // Pinning yields the byte pointer that the pointer-based Encoding.GetString
               // overload takes.
               fixed (byte* bytePtr = &str.GetPinnableReference())
               {
                  var firstZero = str.IndexOf<byte>(0);
                  m_label = System.Text.Encoding.UTF8.GetString(bytePtr, (firstZero < 0) ? str.Length : firstZero);
               }
            }

            return m_label;
         }
      }
      
      public ushort ThemeId
      {
         get => this.m_packet[PACKET_THEME_ID];
         set => this.m_packet[PACKET_THEME_ID] = value;
      }
      
      /// <summary>
      /// The clone gets its own array-backed packet, so later writes to it leave the source
      /// untouched.
      /// </summary>
      public OsdTile Clone()
      {
         var newTile = new OsdTile(new ArrayPacketAccess(OSD_PACKET_LENGTH));
         newTile.CopyFrom(this);
         return newTile;
      }
      
      public void CopyFrom(OsdTile other)
      {
         for (var i = 0; i < OSD_PACKET_LENGTH; ++i)
         {
            this.m_packet[i] = other.m_packet[i];
         }

         // Copying the cache keeps the label consistent with the copied words; if other has not
         // decoded its label yet, null is copied and this tile decodes on its next read.
         this.m_label = other.m_label;
      }
      
      // IEquatable
      public bool Equals(OsdTile other)
      {
         if (other == null)
         {
            return false;
         }
            
         if (ReferenceEquals(this, other))
         {
            return true;
         }
         
         // All 10 words are compared, label and theme Id included; the cached m_label is not
         // compared because it is derived from those words.
         for (var i = 0; i < OSD_PACKET_LENGTH; ++i)
         {
            if (this.m_packet[i] != other.m_packet[i])
            {
               return false;
            }
         }

         return true;
      }

      // From Object
      public override bool Equals(object obj)
      {
         return obj is OsdTile other && this.Equals(other);
      }

      public override int GetHashCode()
      {
         unchecked
         {
            var hash = 17;
            for (var i = 0; i < OSD_PACKET_LENGTH; ++i)
            {
               hash = (hash * 23) + this.m_packet[i].GetHashCode();
            }

            return hash;
         }
      }
      
      /// <summary>
      /// Word indices into the tile packet; OSD_PACKET_LENGTH bounds the loops in CopyFrom, Equals
      /// and GetHashCode.
      /// </summary>
      private const int PACKET_X = 0;
      private const int PACKET_Y = 1;
      private const int PACKET_WIDTH = 2;
      private const int PACKET_HEIGHT = 3;
      private const int PACKET_LABEL = 4;
      private const int PACKET_THEME_ID = 9;
      private const int OSD_PACKET_LENGTH = 10;
      /// <summary>
      /// Label length in bytes, spanning the five words from PACKET_LABEL up to PACKET_THEME_ID.
      /// </summary>
      private const int OSD_TILE_LABEL_PACKET_LENGTH = 10;
   }
}
