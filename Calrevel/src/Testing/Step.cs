/*
 * Wraps one named piece of test code and accumulates its outcome in a Result object it owns. Both
 * public constructors reduce the supplied code to an action over that Result, so Run treats them
 * alike. When the step is enabled, Run invokes the action, turns any exception into one error
 * carrying the exception message, and counts the run whether or not it failed. Reset zeroes the
 * counts and message between test runs.
 */
using System;
using FENVAVEL.Logging;

namespace Calrevel.Testing
{
    /// <summary>
    /// A single Step in a Test
    /// </summary>
    sealed class Step : MarshalByRefObject, IStep
    {
        static readonly TraceQueue Log = new TraceQueue(typeof(Step));

        /// <summary>
        /// Tuples are value types, so each caller gets its own copy of this shared value.
        /// </summary>
        public static readonly (bool, string) SUCCESS = (true, string.Empty);
        public static (bool, string) FAILURE() => (false, string.Empty);
        public static (bool, string) FAILURE(string msg) => (false, msg);

        readonly Result _result;
        public Result Result => _result;

        public bool Enable {get; set;} = true;

        readonly TestBase _parent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Test Step Name</param>
        private Step(TestBase parent, string name, string node, string subSystem, int? portId)
        {
            // Start and Finish are left unset here; TestBase fills them in before and after each
            // run.
            _result = new Result(name){Node = node, Subsystem = subSystem, PortId = portId};
            _parent = parent;
        }

        /// <summary>
        /// Action-based step code records its own errors on the Result, for example through
        /// TestBase.StepFailed.
        /// </summary>
        public Step(TestBase parent, string name, Action<Result> func, string node, string subSystem, int? portId)
            : this(parent, name, node, subSystem, portId)
        {
            doRun = func;
        }

        /// <summary>
        /// A step whose code reports success or failure with a reason; a failure counts as one
        /// error.
        /// </summary>
        public Step(TestBase parent, string name, Func<(bool result, string message)> func, string node, string subSystem, int? portId)
            : this(parent, name, node, subSystem, portId)
        {
            doRun = r =>
            {
                var (ok, message) = func();
                if (!ok)
                {
                    r.ErrorCount++;
                    // Only the latest failure message is kept; each new failure overwrites the
                    // previous one.
                    r.ErrorMsg = message;
                }
            };
        }

        /// <summary>
        /// Step Name
        /// </summary>
        public string Name => _result.Name;

        public ITest Test => _parent;

        /// <summary>
        /// Reset states to defaults for new test
        /// </summary>
        public void Reset()
        {
            _result.ErrorCount = 0;
            _result.RunCount = 0;
            _result.ErrorMsg = string.Empty;
        }

        readonly Action<Result> doRun;

        /// <summary>
        /// Run the Step
        /// </summary>
        public void Run()
        {
            if(Enable)
            {
                Log.Trace("Step " + Name  + " Start");
                try
                {
                    doRun(_result);
                }
                catch(Exception ex)
                {
                    Log.Error(ex, "TestBase Run(result) threw exception");
                    _result.ErrorCount++;
                    _result.ErrorMsg = ex.Message;
                }
                // RunCount rises even after an exception, so ErrorCount over RunCount gives the
                // failure ratio. Disabled steps add to neither count.
                _result.RunCount++;
                Log.Trace("Step " + Name + " End");
            }
        }
    }
}
