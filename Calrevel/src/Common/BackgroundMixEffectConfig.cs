/*
 * Configuration for a background mix effect, carrying the PixelSpaceID the effect copies when it
 * is built (default -1); Type always reads Background and its setter discards any value.
 */
using FENVAVEL;

namespace Calrevel.Common
{
    public class BackgroundMixEffectConfig : MixEffectConfig
    {
        public int PixelSpaceID { get; set; } = -1;

        public BackgroundMixEffectConfig() { }

        public BackgroundMixEffectConfig(int pixelSpaceID)
        {
            PixelSpaceID = pixelSpaceID;
        }

        public override MixEffectType Type { get { return MixEffectType.Background; } set { } }

        public override string ToString() => $"BackgroundMixEffectConfig: PixelSpaceID={PixelSpaceID}, Name={Name}, Id={Id}, Resolution={Resolution}";
    }
}
