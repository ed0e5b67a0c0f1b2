/*
 * Merges the diagnostic results of one frame's modules into a single picture. GetCurrentStatus
 * combines each module's per-type status into one sorted list that keeps the highest level seen
 * for each type. OverallStatus then reduces that list to one worst value. The update and reset
 * methods pass a SystemMgr to every module in turn and report false if the manager or the list is
 * null, or if any module fails. A failure does not stop the loop, so the remaining modules are
 * still processed.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Data.Diagnostics;
using FENVAVEL.Logging;
using Calrevel.SystemManager;

namespace Calrevel.Hardware.Diagnostics
{
    [Serializable]
    public abstract class FrameDiagnostics
    {
        /// <summary>
        /// The parameterless constructor leaves FrameID at 0.
        /// </summary>
        public FrameDiagnostics() {}
        public FrameDiagnostics(int frameID) { FrameID = frameID; }

        public int FrameID { get; set; }
        /// <summary>
        /// Worst status across all modules; NotRun when there are no modules or results.
        /// </summary>
        public DiagnosticStatus OverallStatus
        {
            get
            {
                // The comparison uses the enum's numeric order, so a status whose value is at or
                // below NotRun never replaces the starting value.
                DiagnosticStatus overallStatus = DiagnosticStatus.NotRun;
                SortedList<DiagnosticType, DiagnosticStatus> status = GetCurrentStatus();
                foreach (DiagnosticStatus value in status.Values)
                    if (value > overallStatus)
                        overallStatus = value;

                return overallStatus;
            }
        }

        public int ModuleCount { get { return Modules.Count; } }
        public List<ModuleDiagnosticData> Modules { get; set; } = new List<ModuleDiagnosticData>();

        public bool ResetErrorCounters(SystemMgr sys)
        {
            if (sys == null || Modules == null) return false;
            // The result only ever moves from true to false, so one failing module makes the whole
            // reset report false.
            bool result = true;
            foreach (ModuleDiagnosticData module in Modules)
            {
                if (!module.ResetErrorCounters(sys)) result = false;
            }

            return result;
        }


        public virtual bool UpdateAllModules(SystemMgr sys)
        {
            if (sys == null || Modules == null) return false;

            // There is no early exit, so each module is updated even after an earlier one fails.
            bool result = true;
            foreach(ModuleDiagnosticData module in Modules)
            {
                if (!module.UpdateStatus(sys, RunMode.Both)) result = false;
            }

            return result;
        }

        public bool UpdateSingleModule(SystemMgr sys, int moduleIndex)
        {
            // A negative index is not caught here and throws from the list indexer.
            if (sys == null || Modules == null || moduleIndex >= Modules.Count) return false;
            ModuleDiagnosticData module = Modules[moduleIndex];

            // Single-module updates run only real-time tests, unlike UpdateAllModules which runs
            // both modes.
            return module.UpdateStatus(sys, RunMode.RealTime);
        }

        public SortedList<DiagnosticType, DiagnosticStatus> GetCurrentStatus()
        {
            return GetCurrentStatus(DiagnosticStatus.NotRun);
        }

        /// <summary>
        /// The filter applies only to a type's first entry; once present, a later higher level
        /// still raises it, and a lower first entry is dropped for good.
        /// </summary>
        public SortedList<DiagnosticType, DiagnosticStatus> GetCurrentStatus(DiagnosticStatus minLevelFilter)
        {
            SortedList<DiagnosticType, DiagnosticStatus> status = new SortedList<DiagnosticType, DiagnosticStatus>();
            // A null list yields an empty result, which makes OverallStatus return NotRun.
            if (Modules == null) return status;

            foreach (ModuleDiagnosticData module in Modules)
            {
                SortedList<DiagnosticType, DiagnosticStatus> moduleStatus = module.GetCurrentStatus();
                foreach (DiagnosticType type in moduleStatus.Keys)
                {
                    DiagnosticStatus level = moduleStatus[type];
                    // Trace with the filter at level 2 and modules reporting a type at levels 1, 3
                    // and 2. Level 1 is skipped because the type is absent and below the filter.
                    // Level 3 is then added, and level 2 is ignored because it is lower than 3.
                    if (status.ContainsKey(type))
                    {
                        DiagnosticStatus current = status[type];
                        if (level > current) status[type] = level;
                    }
                    else if (level >= minLevelFilter)
                    {
                        status.Add(type, moduleStatus[type]);
                    }
                }
            }

            return status;
        }
    }
}
