namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// Video is -1, so default(RouterPatchTargetType), which is zero, matches no member.
    /// </summary>
    public enum RouterPatchTargetType
    {
        //Only include outside targets
        Video = -1
    }
}
