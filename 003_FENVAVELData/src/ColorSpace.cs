namespace FENVAVEL.Data
{
    public enum ColorSpace
    {
        RGB,
        BT709,
        BT2020,
    }
}
