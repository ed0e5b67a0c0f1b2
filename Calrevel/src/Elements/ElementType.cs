/*
 * Seven element kinds, with None as zero and so the default value.
 */
namespace Calrevel.Elements
{
    public enum ElementType
    {
        None,
        InputArray,
        Mixer,
        Source,
        Still,
        Off,
        MixEffect
    }
}
