namespace FENVAVEL.Data
{
    /// <summary>
    /// DisplayPort multi-stream layout: MST_WxH names the panel columns, then the rows (see
    /// MstExtensions.GetMatrix). Off is single stream.
    /// </summary>
    public enum MST
    {
        Off,
        MST_1x2,
        MST_1x3,
        MST_1x4,
        MST_2x1,
        MST_2x2,
        MST_3x1,
        MST_4x1,
    }
}
