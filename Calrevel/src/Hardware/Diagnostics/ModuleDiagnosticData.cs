/*
 * Holds the diagnostic tests of one hardware module, runs them by category and folds their results
 * into a worst-case status. A subclass fills the test list in InitializeTestDefinitions, which
 * Startup calls after Shutdown has dropped any earlier list. UpdateStatus runs the test handlers
 * in three passes: collect, then analyze, then cleanup. Each handler records its outcome in its
 * own TestDefinition. GetCurrentStatus reads the last-run statuses back per DiagnosticType, and
 * OverallStatus reduces those to one value by taking the greatest enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Data.Diagnostics;
using FENVAVEL.Logging;
using Calrevel.SystemManager;


namespace Calrevel.Hardware.Diagnostics
{
    [Serializable]
    public abstract class ModuleDiagnosticData
    {
        public abstract string Name { get; set; }
        public abstract int FrameID { get; set; }
        public abstract int SlotID { get; set; }
        public abstract int PortID { get; set; }

        /// <summary>
        /// Called by Startup with a fresh, empty list; implementations add this module's
        /// TestDefinition entries to it.
        /// </summary>
        protected abstract void InitializeTestDefinitions(List<TestDefinition> tests);

        public List<TestDefinition> Tests { get; set; }
        public DiagnosticStatus OverallStatus
        {
            get
            {
                // Starts at NotRun and keeps the greatest status by enum order, so an empty or
                // null test list yields NotRun.
                DiagnosticStatus overallStatus = DiagnosticStatus.NotRun;
                SortedList<DiagnosticType, DiagnosticStatus> status = GetCurrentStatus();
                foreach (DiagnosticStatus value in status.Values)
                    if (value > overallStatus)
                        overallStatus = value;

                return overallStatus;
            }
        }
        public SortedList<DiagnosticType, DiagnosticStatus> GetCurrentStatus()
        {
            return GetCurrentStatus(DiagnosticStatus.NotRun);
        }
        /// <summary>
        /// Builds one entry per DiagnosticType holding the highest LastRunStatus among that type's
        /// tests, ignoring tests below minLevelFilter. For example, two tests of one type at Normal
        /// and Error give Error for that type; with a filter above both, the type is absent.
        /// </summary>
        public SortedList<DiagnosticType, DiagnosticStatus> GetCurrentStatus(DiagnosticStatus minLevelFilter)
        {
            SortedList<DiagnosticType, DiagnosticStatus> status = new SortedList<DiagnosticType, DiagnosticStatus>();
            if (Tests == null)
                return status;
            foreach (TestDefinition test in Tests)
            {
                if (test.LastRunStatus >= minLevelFilter)
                {
                    if (status.ContainsKey(test.Type))
                    {
                        if (test.LastRunStatus > status[test.Type]) status[test.Type] = test.LastRunStatus;
                    }
                    else
                    {
                        status.Add(test.Type, test.LastRunStatus);
                    }
                }
            }

            return status;
        }

        public void Startup()
        {
            // Clearing first lets Startup be called repeatedly without keeping tests from an
            // earlier start.
            Shutdown();
            Tests = new List<TestDefinition>();
            InitializeTestDefinitions(Tests);
        }
        public void Shutdown()
        {
            if (Tests != null)
            {
                Tests.Clear();
                Tests = null;
            }
        }

        public virtual bool ResetErrorCounters(SystemMgr sys)
        {
            foreach (TestDefinition td in Tests) td.ResetState();
            return true;
        }

        public bool UpdateStatus(SystemMgr sys, RunMode mode)
        {
            // Nothing runs when there is no system manager or no tests, and the caller sees false.
            if (sys == null || Tests == null || Tests.Count == 0) return false;

            bool retVal = true;
            try
            {
                // A collection failure ends the update here, so analysis and cleanup never run on
                // incomplete data. Cleanup still runs when only the analysis pass fails.
                if (!runTestsInCategory(TestCategory.CollectInformation, sys, mode))
                {
                    retVal = false; 
                    return retVal;
                }
                if (!runTestsInCategory(TestCategory.AnalyzeInformation, sys, mode)) retVal = false;
                if (!runTestsInCategory(TestCategory.Cleanup, sys, mode)) retVal = false;
            }
            catch(Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception running tests: " + ex.Message);
                retVal = false;
            }

            return retVal;
        }
        
        /// <summary>
        /// Runs every test of the given category in list order. A test that throws gets an Error
        /// entry and a warning but does not stop the others, and any throw makes the result false.
        /// </summary>
        protected bool runTestsInCategory(TestCategory category, SystemMgr sys, RunMode mode)
        {
            bool retVal = true;
            foreach (TestDefinition td in Tests)
            {
                if (td == null || td.TestRunHandler == null || td.Category != category) continue;
                int currentIndex = td.LastTestRunInfo.Count;
                try
                {
                    // Earlier results are dropped and the time stamped even for tests whose
                    // RunMode shares no bit with mode; those tests are then not run.
                    td.LastTestRunInfo.Clear();
                    td.LastRunTime = DateTime.Now;
                    // RunMode is used as bit flags: the handler runs only when at least one bit
                    // matches the requested mode.
                    if ((td.RunMode & mode) > 0)
                    {
                        td.TestRunHandler(td, sys);
                        td.LastRunTime = DateTime.Now;
                        // A handler that records nothing gets a default Normal entry, so a clean
                        // run still shows a result.
                        if (td.LastTestRunInfo.Count == 0)
                            td.LastTestRunInfo[currentIndex] = new TestInfo("Test Run: No Errors", DiagnosticStatus.Normal);
                    }
                }
                catch(Exception ex)
                {
                    td.LastTestRunInfo[currentIndex] = new TestInfo("Test Run: Exception", DiagnosticStatus.Error);

                    string msg = $"Exception running diagnostic test ({td.Type}): {ex.Message}" ;
                    TraceQueue.Warn(this, msg);
                    retVal = false;
                }
            }

            return retVal;
        }

        public bool HasTests()
        {
            return Tests.Count > 0;
        }

        /// <summary>
        /// Goes through GetDefinedTests, so a null test list gives false instead of throwing.
        /// </summary>
        public bool ContainsTest(DiagnosticType testType)
        {
            return GetDefinedTests().Contains(testType);
        }

        /// <summary>
        /// Returns the first test of that type in list order, or null.
        /// </summary>
        public TestDefinition GetTest(DiagnosticType testType)
        {
            foreach (TestDefinition td in Tests)
                if (td.Type == testType) return td;
            return null;
        }

        public List<DiagnosticType> GetDefinedTests()
        {
            List<DiagnosticType> types = new List<DiagnosticType>();
            if (Tests != null)
            {
                foreach (TestDefinition td in Tests)
                    types.Add(td.Type);
            }

            return types;
        }

        public string GetDescription(DiagnosticType testType)
        {
            TestDefinition test = GetTest(testType);
            return test == null ? string.Empty : test.Description;
        }

        public override string ToString()
        {
            return Name;
        }

        protected int convertCelciusToFarenheit(int celcius)
        {
            // Rounds to the nearest integer; for example, 37 °C gives 98.6, which becomes 99 °F.
            return (int)Math.Round((celcius * 9.0 / 5.0) + 32, 0);
        }
        protected string GetTemperature(int celcius, object state)
        {
            // Celsius is used only when state is a SystemMgr whose frame configuration selects it.
            // Any other state, including null, and a null configuration both fall through to
            // Fahrenheit.
            if (state is SystemMgr sys && sys.FrameConfiguration?.TemperatureDisplay == TemperatureFormat.Celsius)
                return $"{celcius} °C";

            return $"{convertCelciusToFarenheit(celcius)} °F"; 
        }
    }
}
