#region Using directives

using System;
using System.Collections.Generic;

using FENVAVEL.Data;
using FENVAVEL.Data.Diagnostics;

using Newtonsoft.Json;
#endregion

namespace Calrevel.Hardware.Diagnostics
{
    /// <summary>
    /// Represents a diagnostic test the server can run against itself, either by itself or in conjunction with components.
    /// </summary>
    [Serializable()]
    public class TestDefinition
    {
        #region Private fields

        /// <summary>
        /// A diagnostic test's settings, handlers and last results. Its status is derived from the
        /// per-entry results in LastTestRunInfo.
        /// </summary>
        string description;

        TestRunHandler clearHandler;
        TestRunHandler testRunHandler;

        DiagnosticStatus lastRunStatus;
        DateTime lastRunTime;
        DiagnosticType type;

        #endregion

        #region Constructors

        /// <summary>
        /// No argument constructor.
        /// </summary>
        public TestDefinition()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source"></param>
        public TestDefinition(TestDefinition source)
        {
            CopyFrom(source);
        }

        /// <summary>
        /// Intialization constructor.
        /// </summary>
        public TestDefinition(DiagnosticType testType, RunMode runMode, string description, TestRunHandler testRunHandler)
        {
            // Category keeps its AnalyzeInformation default here, and clearHandler stays null.
            this.runMode = runMode;
            type = testType;
            this.description = description;
            this.testRunHandler = testRunHandler;
        }

        /// <summary>
        /// Intialization constructor.
        /// </summary>
        public TestDefinition(DiagnosticType testType, RunMode runMode, string description, TestRunHandler testRunHandler, TestCategory category)
            : this(testType, runMode, description, testRunHandler)
        {
            this.category = category;
        }

        #endregion

        #region Properties

        public TestCategory Category
        {
            get { return category; }
            set { category = value; }
        }
        TestCategory category = TestCategory.AnalyzeInformation;

        /// <summary>
        /// Gets and sets the LastTestRunInfo attribute of the TestDefinition object
        /// </summary>
        public SortedList<int, TestInfo> LastTestRunInfo
        {
            get { return lastTestRunInfo; }
            set { lastTestRunInfo = value; }
        }
        SortedList<int, TestInfo> lastTestRunInfo = new SortedList<int, TestInfo>();

        /// <summary>
        /// Gets and sets the RunMode attribute of the TestDefinition object
        /// </summary>
        public RunMode RunMode
        {
            get { return runMode; }
            set { runMode = value; }
        }
        RunMode runMode = Calrevel.Hardware.Diagnostics.RunMode.Manual;

        /// <summary>
        /// Gets and sets the Type attribute of the TestDefinition object
        /// </summary>
        public DiagnosticType Type
        {
            get { return type; }
            set { type = value; }
        }


        /// <summary>
        /// Gets and sets the LastRunTime attribute of the TestDefinition object
        /// </summary>
        public DateTime LastRunTime
        {
            get { return lastRunTime; }
            set { lastRunTime = value; }
        }

        /// <summary>
        /// Gets and sets the LastResetTime attribute of the TestDefinition object
        /// </summary>
        public DateTime LastResetTime
        {
            get { return lastResetTime; }
            set { lastResetTime = value; }
        }
        /// <summary>
        /// Defaults to construction time, so CollectionTime counts from creation until the first
        /// ResetState.
        /// </summary>
        DateTime lastResetTime = DateTime.Now;

        /// <summary>
        /// Returns the time a collection has been ongoing by getting the time since the last test run time, minus the last reset time.
        /// </summary>
        public TimeSpan CollectionTime
        {
            get
            {
                // Example: reset at 10:00 and last run at 10:05 gives 5 minutes. If the test never
                // ran, or its last run is not after the reset, the result is zero.
                if (lastRunTime <= lastResetTime || lastRunTime == DateTime.MinValue)
                    return TimeSpan.Zero;
                
                return lastRunTime.Subtract(lastResetTime);
            }
        }

        /// <summary>
        /// Gets the LastRunStatus attribute of the TestDefinition object.  
        /// This value is considered NOT TRUSTWORTHY and is dynamically generated off of the LastTestRunInfo.  
        /// If the set isn't accurate, the LastRunStatus will be accordingly incorrect.  
        /// </summary>
        public DiagnosticStatus LastRunStatus
        {
            get 
            {
                // A null list gives Unknown and an empty list gives NotRun.
                if (lastTestRunInfo == null)
                    return DiagnosticStatus.Unknown;
                else if (lastTestRunInfo.Count == 0)
                    return DiagnosticStatus.NotRun;

                // The greatest DiagnosticStatus value among entries wins, so the result follows
                // the enum's declared order. Values ordered below NotRun never appear.
                var status = DiagnosticStatus.NotRun;

                foreach (TestInfo testInfo in lastTestRunInfo.Values)
                    if (testInfo.Status > status)
                        status = testInfo.Status;

                return status;
            }
        }

        /// <summary>
        /// Gets and sets the TestRunHandler attribute of the TestDefinition object
        /// </summary>
        [JsonIgnore()]
        public TestRunHandler TestRunHandler
        {
            get { return testRunHandler; }
            set { testRunHandler = value; }
        }

        /// <summary>
        /// Gets and sets the ClearHandler attribute of the TestDefinition object
        /// </summary>
        [JsonIgnore()]
        public TestRunHandler ClearHandler
        {
            get { return clearHandler; }
            set { clearHandler = value; }
        }

        /// <summary>
        /// Gets and sets the Description attribute of the TestDefinition object
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }


        /// <summary>
        /// Gets the name of the TestDefinition object
        /// </summary>
        public string Name
        {
            // Derived from the enum name, so definitions of the same type share a name.
            get { return type.ToString(); }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Resets the state of the test object so that it behaves as if it's never been run before and reflects that.
        /// </summary>
        public void ResetState()
        {
            lastRunStatus = DiagnosticStatus.NotRun;
            lastRunTime = DateTime.MinValue;
            lastTestRunInfo.Clear();
            lastResetTime = DateTime.Now;
        }

        /// <summary>
        /// Copies the contents of one testdefinition object to this one.
        /// </summary>
        /// <param name="source"></param>
        public void CopyFrom(TestDefinition source)
        {
            // A null source throws before any field is changed.
            if (source == null)
                throw new NullReferenceException("Specified source parameter cannot be null");

            description = source.description;
            // The handlers are copied in memory, although JSON serialization ignores them.
            testRunHandler = source.testRunHandler;
            lastRunStatus = source.lastRunStatus;
            lastRunTime = source.lastRunTime;
            type = source.type;
            category = source.category;
            // The results are copied into a list of this definition's own (TestInfo is immutable).
            lastTestRunInfo = source.lastTestRunInfo == null ? null : new SortedList<int, TestInfo>(source.lastTestRunInfo);
            runMode = source.runMode;
            clearHandler = source.clearHandler;
            lastResetTime = source.lastResetTime;

            return;
        }
        #endregion
    }
}
