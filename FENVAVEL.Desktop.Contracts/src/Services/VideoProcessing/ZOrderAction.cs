/*
 * Lists four stacking moves; an unset value defaults to BringForward (0).
 */
namespace FENVAVEL.Desktop.Contracts.Services.VideoProcessing
{
    public enum ZOrderAction
    {
        BringForward,
        SendBackward,
        BringToFront,
        SendToBack
    }
}
