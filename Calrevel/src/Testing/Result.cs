using System;

namespace Calrevel.Testing
{
    /// <summary>
    /// Outcome of one test step: how often it ran, how many errors it met and the last error
    /// message, with the run's start and finish in the requester's time.
    /// </summary>
    [Serializable]
    public class Result
    {
        public Result(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Node { get; set; }
        public string Subsystem { get; set; }
        public int? PortId { get; set; }
        public int ErrorCount { get; set; }
        public int RunCount { get; set; }
        public string ErrorMsg { get; set; } = string.Empty;
        public DateTime Start { get; set; }
        public DateTime Finish { get; set; }
    }
}
