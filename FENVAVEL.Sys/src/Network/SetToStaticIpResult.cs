namespace FENVAVEL.Sys.Network
{
    public enum SetToStaticIpResult
    {
        Success,
        Failed,
        /// <summary>
        /// No adapter matched the description.
        /// </summary>
        NullNetworkAdapter
    }
}
