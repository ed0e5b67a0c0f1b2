/*
 * Pairs a hardware board with its live built-in-test statuses; the status sequence is stored as
 * passed, not copied.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Data
{
    [Serializable]
    public class LiveBITBoardStatus
    {
        public readonly HardwareBoard Board;
        public readonly IEnumerable<LiveBITStatus> Statuses;

        public LiveBITBoardStatus(HardwareBoard board, IEnumerable<LiveBITStatus> statuses)
        {
            Board = board;
            Statuses = statuses;
        }
    }
}
