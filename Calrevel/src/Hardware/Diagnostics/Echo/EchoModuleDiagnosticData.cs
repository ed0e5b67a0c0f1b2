/*
 * Builds and runs status diagnostics for one Echo module, identified by a frame, a logical type
 * and an index. InitializeTestDefinitions keeps each UserDiagnostic whose status type this logical
 * type reports. It groups them by diagnostic type into EchoTestDefinitions handled by
 * EchoStatusTest, then asks the HAL to poll each needed status block. EchoStatusTest and
 * ResetErrorCounters both read blocks through GetStatusBuffer. The first turns each offset into a
 * result line, and the second stores the current values as LastResetValues, which later runs pass
 * to each diagnostic's Value and Warn. FrameID is zero-based, but every HAL call receives it plus
 * one.
 */
using FENVAVEL.Data.Diagnostics;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Logging;
using System.Collections.Generic;
using System.Linq;
using Calrevel.SystemManager;

namespace Calrevel.Hardware.Diagnostics.Echo
{
    [System.Serializable]
    public class EchoModuleDiagnosticData : ModuleDiagnosticData
    {
        /// <summary>
        /// Only the four-argument constructor sets this. With the parameterless constructor it
        /// stays null, so InitializeTestDefinitions logs an error and adds no tests.
        /// </summary>
        readonly SystemMgr sys;

        public override string Name { get; set; }
        public override int FrameID { get; set; }
        /// <summary>
        /// HAL calls take a one-based frame number, so FrameID 0 is sent as 1.
        /// </summary>
        byte OnesBasedFrameID => (byte)(FrameID + 1);
        /// <summary>
        /// SlotID has no storage of its own and reads and writes Index, casting the value to ushort
        /// on set.
        /// </summary>
        public override int SlotID { get => Index; set => Index = (ushort)value; }
        public override int PortID { get; set; }

        // Echo-specific properties
        public LogicalType LogicalType { get; set; }
        public ushort Index { get; set; }

        public EchoModuleDiagnosticData()
        {
        }

        public EchoModuleDiagnosticData(SystemMgr sys, int frameID, LogicalType logicalType, ushort index)
        {
            FrameID = frameID;
            LogicalType = logicalType;
            Index = index;
            this.sys = sys;

            Name = $"{Index}: {logicalType.ToFriendlyName()}";
        }

        protected override void InitializeTestDefinitions(List<TestDefinition> tests)
        {
            var hal = sys?.HAL as Hardware.Echo.HalEVLEDEX;
            // Both a null sys and a HAL of another type end up here, leaving the test list empty.
            if (hal == null)
            {
                TraceQueue.Error(this, "Failed to initialize diagnostics module - unable to get access to HalEVLEDEX");
                return;
            }

            // Populate Status Block Request table
            var blocks = new HashSet<(StatusType, ushort)>();

            // This is keyed by status type so each known diagnostic can be checked against what
            // this logical type reports.
            var hasStatus = ModelInfo.StatusTypes[LogicalType].ToDictionary(e => e.StatusType, e => e.Size);

            // This produces one test definition per DiagnosticType, holding only the supported
            // diagnostics; a type with none of them gets no test.
            foreach (var group in UserDiagnostics.Lookup.Values.GroupBy(d => d.DiagnosticType))
            {
                var diagnostics = new List<UserDiagnostic>();
                foreach (var item in group)
                {
                    if (hasStatus.TryGetValue(item.StatusType, out var size))
                    {
                        diagnostics.Add(item);
                        blocks.Add((item.StatusType, Index));
                    }
                }
                if (diagnostics.Any())
                {
                    tests.Add(new EchoTestDefinition(group.Key, RunMode.RealTime, string.Empty, EchoStatusTest, diagnostics.ToArray()));
                }
            }

            foreach (var block in blocks)
            {
                // Polling starts only after every test is built, once per distinct block, with
                // TimeSpan arguments of one second and zero.
                hal.PollStatus(this, OnesBasedFrameID, block.Item1, block.Item2, System.TimeSpan.FromSeconds(1), System.TimeSpan.Zero);
            }
        }
        
        /// <summary>
        /// Handles calculation of each test in an individual <see cref="EchoTestDefinition"/>.
        /// </summary>
        /// <param name="source">The <see cref="EchoTestDefinition"/> containing the <see cref="UserDiagnostic"/> items to be evaluated.</param>
        /// <param name="state"><see cref="SystemMgr"/></param>
        void EchoStatusTest(TestDefinition source, object state)
        {
            // A definition of any other type is skipped and writes no results.
            if (!(source is EchoTestDefinition echoTest)) return;
            if (!(state is SystemMgr sys))
            {
                // One error line is written per diagnostic so the number of result lines still
                // matches the diagnostics.
                WriteErrorTestResults(echoTest, echoTest.UserDiagnostics.Length, "Unable to Collect: SystemMgr is null");
                return;
            }

            foreach (var grouping in echoTest.UserDiagnostics.GroupBy(d => d.StatusType))
            {
                // Collect data for the current StatusType
                var statusType = grouping.Key;
                // The buffer must reach the highest offset used; offsets 0, 2 and 5 give a count
                // of 6 words.
                var count = grouping.Max(d => d.Offset) + 1;
                var (data, error) = GetStatusBuffer(sys, statusType, count);

                if (error != null)
                {
                    // A failed block writes errors for its own diagnostics only; other status
                    // types in the same test are still evaluated.
                    WriteErrorTestResults(source, grouping.Count(), error);
                    continue;
                }

                // Evaluate each diagnostic supported via this StatusType
                // And create a test result entry for it
                foreach (var item in grouping)
                {
                    var currentValue = data[item.Offset];
                    // Until ResetErrorCounters has run, every diagnostic is compared against a
                    // baseline of 0.
                    if (!echoTest.LastResetValues.TryGetValue(item, out var lastResetValue))
                        lastResetValue = 0;
                    var val = item.Value(currentValue, lastResetValue);

                    if (!string.IsNullOrWhiteSpace(item.Units))
                    {
                        val += " " + item.Units;
                    }

                    var warn = item.Warn(currentValue, lastResetValue);
                    var status = warn ? DiagnosticStatus.Warning : DiagnosticStatus.Normal;

                    var test = new TestInfo($"{statusType.ToFriendlyName()} - {item.Name.ToFriendlyName()}: {val}", status);

                    // Keying by the current Count appends at the next index. Each call adds to the
                    // existing entries rather than replacing them.
                    source.LastTestRunInfo[source.LastTestRunInfo.Count] = test;
                }
            }
        }

        private void WriteErrorTestResults(TestDefinition source, int count, string error)
        {
            for (int i = 0; i < count; i++)
            {
                int index = source.LastTestRunInfo.Count;
                source.LastTestRunInfo[index] = new TestInfo(error, DiagnosticStatus.Error);
            }
        }

        private (uint[] data, string error) GetStatusBuffer(SystemMgr sys, StatusType statusType, int count)
        {
            var hal = sys.HAL as Hardware.Echo.HalEVLEDEX;
            if (hal == null)
            {
                // An empty array comes back together with the message; callers check the error
                // before touching the data.
                return (System.Array.Empty<uint>(), "Unable to Collect: HAL is null");
            }

            // The buffer is sized by the caller's count, so TryGetStatus fills only as many words
            // as the highest offset needs.
            var statusBuffer = new uint[count];
            if (!hal.TryGetStatus(OnesBasedFrameID, statusType, Index, statusBuffer))
            {
                return (System.Array.Empty<uint>(), "Unable to Collect: Failed to get status block");
            }

            return (statusBuffer, null);
        }

        /// <summary>
        /// Snapshots the current value of every resettable counter as its new baseline. It keeps
        /// going past blocks that fail to read and returns false if any block failed.
        /// </summary>
        public override bool ResetErrorCounters(SystemMgr sys)
        {
            var success = true;
            // The foreach casts every entry to EchoTestDefinition; an entry of another type would
            // throw InvalidCastException.
            foreach (EchoTestDefinition test in Tests)
            {
                var groups = test.UserDiagnostics.Where(d => d.IsResettableCounter).GroupBy(d => d.StatusType);
                if (groups.Any())
                {
                    foreach (var grouping in groups)
                    {
                        // Collect data for the current StatusType
                        var statusType = grouping.Key;
                        var count = grouping.Max(d => d.Offset) + 1;
                        var (data, error) = GetStatusBuffer(sys, statusType, count);

                        if (error != null)
                        {
                            TraceQueue.Warn(this, $"User Diagnostics failed to get {statusType} buffer: " + error);
                            success = false;
                            continue;
                        }

                        // Evaluate each diagnostic supported via this StatusType
                        // And create a test result entry for it
                        foreach (var item in grouping)
                        {
                            var currentValue = data[item.Offset];
                            // This overwrites any earlier baseline, so later EchoStatusTest runs
                            // measure from this moment.
                            test.LastResetValues[item] = currentValue;
                        }
                    }
                }
            }
            return success;
        }
    }
}
