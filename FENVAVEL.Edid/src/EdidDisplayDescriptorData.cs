/*
 * Serves as the base for descriptor payload views: it holds the shared buffer, descriptor address
 * and version, and provides helpers that read and write 13-byte text fields.
 */
using System.Text;

namespace FENVAVEL.Edid
{
  public class EdidDisplayDescriptorData
  {
    protected const int bytesInDescriptor = 13;
    public const int descriptionStartOffset = 5; // all descriptors have start offset by 5,except descriptor 00xx
    protected byte[] _raw;
    protected int _startAddress;
    protected EdidVersionRevision _edidVersion = EdidVersionRevision.Version_1_3;

    public EdidDisplayDescriptorData(ref byte[] buffer, int address, EdidVersionRevision version = EdidVersionRevision.Version_1_3)
    {
      _raw = buffer;
      _startAddress = address;
      _edidVersion = version;
    }

    public EdidVersionRevision EdidVersion { set { _edidVersion = value; } }

    /// <summary>
    /// Reads at most 13 bytes from _startAddress + readOffset and stops before the first 0x0A. Each
    /// byte becomes the char with that code.
    /// </summary>
    protected string readString(int readOffset)
    {
      StringBuilder sb = new StringBuilder();

      for (int i = 0; i < bytesInDescriptor; i++)
      {
        byte b = _raw[_startAddress + readOffset + i];
        if (b == 0x0A)// if line feed terminator found
          break;
        else
          sb.Append((char)b);
      }
      return sb.ToString();
    }

    protected void writeString(string source, int writeOffset)
    {
      // retrieve bytes from source string
      for (int i = 0; i < bytesInDescriptor; i++)
      {
        byte b;
        // Example: "ABC" writes A, B, C, then 0x0A, then nine 0x20 bytes. A string of 13 or more
        // characters is cut to 13 with no terminator, and null gives 13 spaces.
        if (source == null || i > source.Length)
          b = 0x20;
        else if (i == source.Length)
          b = 0x0A;
        else
          b = (byte)source[i];

        _raw[_startAddress + writeOffset + i] = b;
      }
    }

  }
}
