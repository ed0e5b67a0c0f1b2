/*
 * A TestDefinition that also carries the UserDiagnostics it evaluates and, for each one, the
 * counter value taken at the last reset. EchoModuleDiagnosticData creates these, reads them in its
 * status test and updates LastResetValues when counters are reset.
 */
using FENVAVEL.Data.Diagnostics;
using FENVAVEL.Echo.Discovery;
using System.Collections.Generic;
using Calrevel.SystemManager;

namespace Calrevel.Hardware.Diagnostics.Echo
{
    internal class EchoTestDefinition : TestDefinition
    {
        public UserDiagnostic[] UserDiagnostics { get; }

        /// <summary>
        /// Baselines are not serialized, so a deserialized instance starts with an empty dictionary
        /// and compares readings against 0.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Dictionary<UserDiagnostic, uint> LastResetValues { get; set; } = new Dictionary<UserDiagnostic, uint>();

        /// <summary>
        /// This form leaves UserDiagnostics and the run handler null.
        /// </summary>
        public EchoTestDefinition() : base(default(DiagnosticType), RunMode.RealTime, string.Empty, null)
        {
        }

        public EchoTestDefinition(DiagnosticType testType, RunMode runMode, string description, TestRunHandler testRunHandler, params UserDiagnostic[] userDiagnostics)
            : base(testType, runMode, description, testRunHandler)
        {
            UserDiagnostics = userDiagnostics;
        }
    }
}
