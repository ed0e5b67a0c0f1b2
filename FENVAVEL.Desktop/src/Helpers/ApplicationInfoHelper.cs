using System.Reflection;

namespace FENVAVEL.Desktop.Helpers
{
    /// <summary>
    /// Facts about the running application.
    /// </summary>
    public static class ApplicationInfoHelper
    {
        /// <summary>Version of the entry assembly, e.g. "1.2.3.0".</summary>
        public static string AppVersion => (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version?.ToString();
    }
}
