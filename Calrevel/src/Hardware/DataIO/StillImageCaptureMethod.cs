/*
 * Four capture methods combining normal or striping with or without alpha.
 */
namespace Calrevel.Hardware.DataIO
{
    public enum StillImageCaptureMethod { NormalWithAlpha, NormalNoAlpha, StripingNoAlpha, StripingWithAlpha};
}
