/*
 * Lists the running processes with a given name as IProcess wrappers, skipping ones that have
 * already exited.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FENVAVEL.Sys.Process.Process;

namespace FENVAVEL.Sys.Process.ProcessFinder
{
    public class SystemDiagnosticsProcessFinder : IProcessFinder
    {
        public IEnumerable<IProcess> GetProcessByName(string name)
        {
            // The query is lazy, so each enumeration lists processes anew and builds fresh
            // wrappers.
            return System.Diagnostics.Process
                .GetProcessesByName(name)
                .Where(p => !p.HasExited)
                .Select(p => new SystemDiagnosticProcess(p));
        }
    }
}
