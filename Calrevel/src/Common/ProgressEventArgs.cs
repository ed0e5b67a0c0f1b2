using System;

namespace Calrevel.Common
{
    /// <summary>
    /// Event data with a description text and a time value.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// desc
        /// </summary>
        public string Desc = string.Empty;

        /// <summary>
        /// Time
        /// </summary>
        public float Time = 0;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="desc"></param>
        /// <param name="time"></param>
        public ProgressEventArgs(string desc, float time)
        {
            // Desc takes whatever is passed, so a null argument overrides the empty default.
            this.Desc = desc;
            this.Time = time;
        }
    }
}
