/*
 * Three-valued enum for replication: client-to-server, server-to-client, or both.
 */
namespace FENVAVEL.Echo.Network;

public enum ReplicationDirection
{
    ClientToServer = 0,
    ServerToClient = 1,
    Both = 2
}
