/*
 * Holds two HDCP enums, the link status and the chosen mode; each defaults to its first member.
 */
namespace FENVAVEL.Data
{
    public enum HdcpStatus
    { 
        UserDisabled,
        NotConnected,
        Disabled,
        NotAuthenticated,
        Authenticated,       
    }

    public enum HdcpMode
    {
        Disabled,
        Enabled,
        RepeaterOff,
        EngineeringTest,
    }
}
