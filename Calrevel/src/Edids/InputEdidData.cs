/*
 * Read-only pairing of a channel number with an EDID; ToString gives the channel and the EDID's
 * name, such as "2, Monitor".
 */
using FENVAVEL.Edid;

namespace Calrevel.Edids
{
    [System.Serializable]
    public class InputEdidData
    {
        public int Channel { get; }
        public EdidData Edid { get; }

        public InputEdidData(int channel, EdidData edid)
        {
            this.Channel = channel;
            this.Edid = edid;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", Channel, Edid.Name);
        }

    }
}
