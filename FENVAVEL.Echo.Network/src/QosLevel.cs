namespace FENVAVEL.Echo.Network;

public enum QosLevel : byte
{
    AtMostOnce = 0,                 // fire and forget. No retransmission
    AtLeastOnce = 1,                // server will ack the first message, but doesnt guarantee no retransmission
    ExactlyOnce = 2,                // guaranteed at least once and no more than once
    /// <summary>
    /// Value 128 sets only the top bit, so it never collides with the levels 0 to 2.
    /// </summary>
    GrantedFailure = 128,           // if largest single bit is set, return status granted qos failure, followed by the actual return
}
