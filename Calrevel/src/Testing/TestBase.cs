/*
 * Base for tests made of ordered steps with named parameters. Derived classes fill Parameters and
 * call AddStep in their constructors. Run then stamps a start time on every step in PreRun,
 * repeats all steps in order until the duration elapses or Cancel is called, and stamps finish
 * times in PostRun. Stamps are shifted by the gap between the caller's start time and the local
 * clock, so they read in the caller's time base. Exceptions from each phase are logged and
 * swallowed so the later phases still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.SystemManager;
using System.Runtime.CompilerServices;
using FENVAVEL;
using FENVAVEL.Logging;

namespace Calrevel.Testing
{
    /// <summary>
    /// Base Class for Tests
    /// </summary>
    class TestBase : MarshalByRefObject, ITest, IIdentifiable<int>
    {
        private static readonly TraceQueue _log = new TraceQueue(typeof(TestBase));
        /// <summary>
        /// This is virtual so a derived test can log under its own trace source.
        /// </summary>
        protected virtual TraceQueue Log => _log;

        protected readonly SystemMgr _sys;

        #region Public Members

        public string Name {get; internal set;} = string.Empty;

        public string Node {get; internal set;} = string.Empty;

        public string Subsystem {get; internal set;} = string.Empty;

        public int? PortId {get; internal set;}

        public bool Enable
        {
            // Reads true if any step is enabled. With no steps it reads false, so Run does
            // nothing.
            get => Steps.Any(s => s.Enable);
            set
            {
                foreach(var step in Steps)
                {
                    step.Enable = value;
                }
            }
        }


        protected readonly List<string> _resources = new List<string>();
        /// <summary>
        /// Contains a list of all resources used by this test.
        /// </summary>
        public IReadOnlyList<string> Resources => _resources;

        /// <summary>
        /// True only while Run is between its start and the end of PostRun.
        /// </summary>
        public bool Active {get; private set;}
        #endregion

        #region Protected Members

        protected readonly List<IStep> _steps = new List<IStep>();
        public IReadOnlyList<IStep> Steps => _steps;

        readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        protected IDictionary<string,object> Parameters{get => _parameters;}

        /// <summary>
        /// Each call returns a new list, so callers may change parameters while iterating it.
        /// </summary>
        public IReadOnlyList<string> ParameterNames => _parameters.Keys.ToList();
        #endregion

        #region Construction

        public TestBase(SystemMgr sys)
        {
            _sys = sys;
            _cancel = false;
        }
        #endregion

        public bool SetParameter(string name, object value)
        {
            // The method returns false only when the key already exists with an equal value.
            // Otherwise a null value removes the key and any other value stores it.
            if(!_parameters.TryGetValue(name, out var existing) || !object.Equals(existing, value))
            {
                if(value == null)
                {
                    _parameters.Remove(name);
                }
                else
                {
                    _parameters[name] = value;
                }
                return true;
            }
            return false;
        }

        public object GetParameter(string name)
        {
            return _parameters.TryGetValue(name, out var result) ? result : null;
        }

        protected T GetParameter<T>(string name, T defaultValue)
        {
            T value;
            // The is check does not convert types. A boxed int stored under the name and read as
            // long therefore returns defaultValue.
            if(!_parameters.TryGetValue(name, out var _value) || !(_value is T))
            {
                value = defaultValue;
            }
            else
            {
                value = (T)_value;
            }
            return value;
        }

        public int Id {get; set;}

        public virtual void Reset()
        {
            foreach(var step in Steps)
            {
                step.Reset();
            }
        }

        protected DateTime _start;
        protected TimeSpan _remoteTimeDiff;
        /// <summary>
        /// Cancel sets this flag and DoRun checks it once per pass. Run clears it at the start, so
        /// a Cancel issued before Run has no effect.
        /// </summary>
        protected bool _cancel;
        private DateTime _finish;
        
        /// <summary>
        /// Run the Test
        /// </summary>
        /// <param name="duration">Length of time to run</param>
        public void Run(DateTime startTime, TimeSpan duration)
        {
            if(Enable)
            {
                Log.Debug($"Start {Name} Node:{Node}, Port:{PortId}");
                _cancel = false;
                Active = true;
                _start = DateTime.UtcNow;
                // For example, if the caller's clock is 5 seconds ahead of the local clock, this
                // is +5 s, and that amount is added to every step's Start and Finish.
                _remoteTimeDiff = startTime - _start;
                try
                {
                    PreRun();
                }
                catch(Exception ex)
                {
                    Log.Error(ex, $"TestBase PreRun() threw exception for {Name} Node:{Node}, Port:{PortId}");
                }
                try
                {
                    DoRun(duration);
                }
                catch(Exception ex)
                {
                    Log.Error(ex, $"TestBase DoRun() threw exception for {Name} Node:{Node}, Port:{PortId}");
                }
                _finish = DateTime.UtcNow;
                try
                {
                    PostRun();
                }
                catch(Exception ex)
                {
                    Log.Error(ex, $"TestBase PostRun() threw exception for {Name} Node:{Node}, Port:{PortId}");
                }
                Active = false;
                Log.Debug($"Finished {Name} Run duration:{_finish - _start}");
            }
        }

        protected virtual void DoRun(TimeSpan duration)
        {
            // Duration and cancellation are checked only between full passes, so a started pass
            // always runs every step. A blocking step can stretch the run past duration. A zero or
            // negative duration runs no pass at all.
            while(DateTime.UtcNow - _start < duration && !_cancel)
            {
                foreach(var step in Steps)
                {
                    step.Run();
                }
            }
        }

        /// <summary>
        /// Cancel a running test
        /// </summary>
        public void Cancel()
        {
            Log.Info($"Cancelled {Name} Node:{Node}, Port:{PortId}");
            _cancel = true;
        }

        /// <summary>
        /// Called before running the steps
        /// </summary>
        protected virtual void PreRun()
        {
            foreach(var step in _steps)
            {
                // Every step gets the same start stamp, taken once before the first pass rather
                // than when each step first runs.
                step.Result.Start = _start + _remoteTimeDiff;
            }
        }

        /// <summary>
        /// Called after running the steps
        /// </summary>
        protected virtual void PostRun()
        {
            foreach(var step in _steps)
            {
                step.Result.Finish = _finish + _remoteTimeDiff;
            }
        }
        /// <summary>
        /// adds a new step to the test
        /// </summary>
        /// <param name="name">Step Name</param>
        /// <param name="func">step code</param>
        /// <example>
        /// AddStep("Do Something", DoSomething);
        /// </example>
        protected void AddStep(string name, Func<(bool result, string message)> func)
        {
            // Node, subsystem and port are left null for steps added through this overload.
            _steps.Add(new Step(this, name, func, null, null, null));
        }

        /// <summary>
        /// A call with only a name and an action binds here, because C# prefers the overload that
        /// needs no omitted optional arguments over the one below.
        /// </summary>
        protected void AddStep(string name, Action<Result> func)
        {
            _steps.Add(new Step(this, name, func, null, null, null));
        }
        protected void AddStep(string name, Action<Result> func, string node = null, string subsystem = null, int? portId = default)
        {
            _steps.Add(new Step(this, name, func, node, subsystem, portId));
        }


        /// <summary>
        /// The compiler fills the caller attributes with the calling method, source file and line,
        /// which go into the warning log.
        /// </summary>
        protected void StepFailed(Result result, string message, [CallerMemberName]string memberName = "", [CallerFilePath]string filePath = "", [CallerLineNumber]int lineNumber = 0)
        {
            Log.Warn($"{filePath}:{lineNumber}, {memberName} failed: \"{message}\"");
            result.ErrorCount++;
            result.ErrorMsg = message;
        }
    }
}
