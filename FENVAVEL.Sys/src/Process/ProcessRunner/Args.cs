namespace FENVAVEL.Sys.Process.ProcessRunner
{
    /// <summary>
    /// The command-line arguments of a process, as one string.
    /// </summary>
    public class Args
    {
        public string Value { get; }

        public Args(string value)
        {
            Value = value;
        }

        public static implicit operator string(Args args) => args?.Value;

        public override string ToString() => Value;
    }
}
