/*
 * Handler type for adapter status changes; NetworkStatusMgr raises it with a null sender.
 */
namespace FENVAVEL.Sys.Network
{
    public delegate void NetworkStatusChangedHandler(object sender, NetworkStatusChangedArgs args);
}
