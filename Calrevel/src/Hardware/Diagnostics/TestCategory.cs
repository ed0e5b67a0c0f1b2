/*
 * Three test categories: collecting information, analyzing information, and cleanup.
 */
namespace Calrevel.Hardware.Diagnostics
{
    public enum TestCategory 
    { 
        CollectInformation, 
        AnalyzeInformation, 
        Cleanup
    }
}
