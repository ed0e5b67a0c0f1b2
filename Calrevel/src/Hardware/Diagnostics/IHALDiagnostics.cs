/*
 * Diagnostics contract holding per-frame results sorted by int key, with startup, shutdown and
 * update-all members.
 */
using System.Collections.Generic;

namespace Calrevel.Hardware.Diagnostics
{
    public interface IHALDiagnostics
    {
        SortedList<int, FrameDiagnostics> Frames { get; }

        void Startup();
        void Shutdown();
        bool UpdateAllModules();
    }
}
