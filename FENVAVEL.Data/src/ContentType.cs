/*
 * Lists two content kinds, Input and Still; Input is 0 and so the default.
 */
namespace FENVAVEL.Data
{
    public enum ContentType
    {
        Input,
        Still
    }   
}
