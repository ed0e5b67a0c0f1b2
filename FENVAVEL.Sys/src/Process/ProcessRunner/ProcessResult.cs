namespace FENVAVEL.Sys.Process.ProcessRunner
{
    /// <summary>
    /// What a finished process wrote and its exit code.
    /// </summary>
    public class ProcessResult
    {
        public string StandardOutput { get; }

        public string StandardError { get; }

        public ExitCode ExitCode { get; }

        public ProcessResult(string standardOutput, string standardError, ExitCode exitCode)
        {
            StandardOutput = standardOutput;
            StandardError = standardError;
            ExitCode = exitCode;
        }
    }
}
