/*
 * Groups one board's built-in test results: its number, FPGA type, overall status and the
 * individual test reports.
 */
using System.Collections.Generic;

namespace FENVAVEL.Data
{
    public class BuiltInTestBoardReport
    {
        public int boardNumber;
        public HardwareBoard.FpgaType boardType;
        public BuiltInTestStatus overallBoardStatus;
        public IEnumerable<BuiltInTestReport> testReports;
    }
}
