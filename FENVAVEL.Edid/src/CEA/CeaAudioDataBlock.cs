/*
 * Treats a CEA data block at a given buffer address as audio when its tag code equals the audio
 * value.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
  [Serializable]
  public class CeaAudioDataBlock : CeaDataBlock
  {
    public CeaAudioDataBlock(ref byte[] buffer, int address)
      : base(ref buffer, address)
    {
    }

    public bool IsAudioDataBlock
    {
      get { return TagCode == CeaDBTagCode.Audio; }
    }
  }
}
