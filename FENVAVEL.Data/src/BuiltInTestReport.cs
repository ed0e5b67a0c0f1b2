/*
 * Holds the result of one built-in test. ToString shows the test, its status and the error count
 * in brackets, and leaves out the elapsed time.
 */
using System;

namespace FENVAVEL.Data
{
    public class BuiltInTestReport
    {
        public BuiltInTestType test;
        public BuiltInTestStatus status;
        public int numErrors;
        public Int64 elapsedTimeSinceTestStarted_ms;
        public override string ToString()
        {
            return string.Format("{0}:{1} ({2})", test, status, numErrors);
        }
    }
}
