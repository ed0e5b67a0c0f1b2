/*
 * Finds processes by name, returning zero or more IProcess matches.
 */
using System.Collections.Generic;
using FENVAVEL.Sys.Process.Process;

namespace FENVAVEL.Sys.Process.ProcessFinder
{
    public interface IProcessFinder
    {
        IEnumerable<IProcess> GetProcessByName(string name);
    }
}
