namespace Calrevel.Net
{
    public enum UdpCommandResponse
    {
        /// <summary>
        /// Success is zero, so an unset response reads as success; failures must be set explicitly.
        /// Values up to Records are the server's StringCommandError codes; None stands for no answer at all.
        /// </summary>
        Success, Empty, Header, ArgCount, ArgValue, Execution, Checksum, SuccessWithContinuation, Records, FailedToSend, ReceiveTimeout, ClientError, ResponseParsingFailed, Unknown, None
    }
}
