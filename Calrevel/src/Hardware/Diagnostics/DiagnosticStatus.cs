/*
 * Diagnostic result levels, with NotRun as zero and so the default state.
 */
namespace Calrevel.Hardware.Diagnostics
{
    public enum DiagnosticStatus
    {
        NotRun,
        Unknown,
        Normal,
        Warning,
        Error
    }
}
