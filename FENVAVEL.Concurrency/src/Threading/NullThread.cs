namespace FENVAVEL.Concurrency.Threading
{
    /// <summary>
    /// Allows us to  code to an IThread without needing to run a thread (used in testing)
    /// </summary>
    public class NullThread : IThread
    {
        /// <summary>
        /// Returns at once because no thread exists.
        /// </summary>
        public void Join()
        {
        }
    }
}
