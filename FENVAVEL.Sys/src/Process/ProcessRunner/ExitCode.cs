/*
 * Wraps an integer exit code; equality is by reference, since Equals is not overridden.
 */
namespace FENVAVEL.Sys.Process.ProcessRunner
{
    public class ExitCode
    {
        public int Value { get; }

        public ExitCode(int value)
        {
            Value = value;
        }

        public override string ToString() => Value.ToString();
    }
}
