namespace Calrevel.Net
{
    public enum UdpCommandResponse
    {
        /// <summary>
        /// Success is zero, so an unset response reads as success; failures must be set explicitly.
        /// </summary>
        Success, Empty, Header, ArgCount, ArgValue, Execution, Checksum, SuccessWithContinuation, FailedToSend, ReceiveTimeout, ClientError, ResponseParsingFailed, Unknown
    }
}
