/*
 * Reports operating-system statistics for the embedded CPU of one frame. Only on Linux, one
 * real-time OsStatistics test is registered. Its handler appends CPU load, memory and disk lines
 * in that order to LastTestRunInfo, each keyed by the current count. CPU and memory figures come
 * from /proc/loadavg and /proc/meminfo, and disk figures come from DriveInfo. ParseMemValue turns
 * kB text into bytes, and FormatBytes turns byte counts into readable sizes.
 */
using FENVAVEL.Data.Diagnostics;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;


namespace Calrevel.Hardware.Diagnostics.Echo
{
    internal class EchoPSModuleDiagnosticData : ModuleDiagnosticData
    {

        public override string Name { get; set; }
        public override int FrameID { get; set; }
        public override int SlotID { get; set; }
        public override int PortID { get; set; }

        /// <summary>
        /// The parameterless form describes frame 0.
        /// </summary>
        public EchoPSModuleDiagnosticData() : this(0)
        {
        }

        public EchoPSModuleDiagnosticData(int frameID)
        {
            FrameID = frameID;
            Name = "Embedded CPU";
        }

        protected override void InitializeTestDefinitions(System.Collections.Generic.List<TestDefinition> tests)
        {
            // On any other platform no test is added, so this module reports nothing.
            if (Constants.GetOSPlatform() == OSPlatform.Linux)
            {
                tests.Add(new TestDefinition(DiagnosticType.OsStatistics, RunMode.RealTime, "Collects Embedded Operating System Statistics", GetOsStatistics));
            }
        }

        private void GetOsStatistics(TestDefinition test, object state)
        {
            // The three readers run in this fixed order. The state argument is passed along but
            // none of them reads it.
            GetCpuInfo(test, state);
            GetMemInfo(test, state);
            GetDiskInfo(test, state);
        }

        private void GetCpuInfo(TestDefinition test, object state)
        {
            try
            {
                string loadAvg = File.ReadAllText("/proc/loadavg");
                // /proc/loadavg begins with the 1-, 5- and 15-minute load averages, for example
                // "0.52 0.40 0.35 1/123 4567".
                string[] tokens = loadAvg.Split(' ');
                if (tokens.Length >= 3)
                {
                    // double.Parse uses the current culture; a FormatException here lands in the
                    // catch below as an Error line.
                    double load1 = double.Parse(tokens[0]);
                    double load5 = double.Parse(tokens[1]);
                    double load15 = double.Parse(tokens[2]);

                    int cpuCores = Environment.ProcessorCount;
                    // Load is divided by core count, so a 1-minute load of 2.0 on 4 cores gives
                    // 50%. Loads above the core count give more than 100%.
                    double loadPercent = (load1 / cpuCores) * 100.0;

                    test.LastTestRunInfo.Add(
                        test.LastTestRunInfo.Count,
                        new TestInfo($"CPU Load (1 min): {load1:N2}", DiagnosticStatus.Normal));
                    test.LastTestRunInfo.Add(
                        test.LastTestRunInfo.Count,
                        new TestInfo($"CPU Load (5 min): {load5:N2}", DiagnosticStatus.Normal));
                    test.LastTestRunInfo.Add(
                        test.LastTestRunInfo.Count,
                        new TestInfo($"CPU Load (15 min): {load15:N2}", DiagnosticStatus.Normal));
                    test.LastTestRunInfo.Add(
                        test.LastTestRunInfo.Count,
                        new TestInfo($"CPU Used (1 min across {cpuCores} cores): {loadPercent:N1}%", DiagnosticStatus.Normal));
                }
                else
                {
                    test.LastTestRunInfo.Add(
                        test.LastTestRunInfo.Count,
                        new TestInfo("Unexpected format of /proc/loadavg", DiagnosticStatus.Warning));
                }
            }
            catch (Exception ex)
            {
                test.LastTestRunInfo.Add(
                    test.LastTestRunInfo.Count,
                    new TestInfo("Error reading load averages: " + ex.Message, DiagnosticStatus.Error));
            }
        }

        private void GetMemInfo(TestDefinition test, object state)
        {
            try
            {
                // Zero doubles as "not found", both for the loop's early exit and for the check
                // after it.
                long memTotal = 0;
                long memAvailable = 0;

                using (StreamReader sr = new StreamReader("/proc/meminfo"))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.StartsWith("MemTotal:"))
                            memTotal = ParseMemValue(line);
                        else if (line.StartsWith("MemAvailable:"))
                            memAvailable = ParseMemValue(line);

                        // Reading stops as soon as both values are known, so the rest of the file
                        // is skipped.
                        if (memTotal > 0 && memAvailable > 0)
                            break;
                    }
                }

                // Only MemTotal is required. If MemAvailable is missing it stays 0, so used equals
                // total and the line shows 100%.
                if (memTotal == 0)
                {
                    test.LastTestRunInfo.Add(
                        test.LastTestRunInfo.Count,
                        new TestInfo("Unable to determine MemTotal from /proc/meminfo", DiagnosticStatus.Warning));
                    return;
                }

                long memUsed = memTotal - memAvailable;
                double memUsedPercent = (memTotal > 0) ? (memUsed * 100.0 / memTotal) : 0;
                string overall = $"Memory (overall): {FormatBytes(memUsed)} used ({memUsedPercent:N1}%) " +
                                 $"out of {FormatBytes(memTotal)} total";

                test.LastTestRunInfo.Add(
                    test.LastTestRunInfo.Count,
                    new TestInfo(overall, DiagnosticStatus.Normal));


                using (var proc = Process.GetCurrentProcess())
                {
                    // This is the working set of the current process, shown as a share of total
                    // system memory.
                    long serverWorkingSetBytes = proc.WorkingSet64;

                    double serverPercent = (memTotal > 0) ? (serverWorkingSetBytes * 100.0 / memTotal) : 0;

                    string serverMem = $"Memory (Syrovio Server): {FormatBytes(serverWorkingSetBytes)} used ({serverPercent:N1}%) " +
                                               $"out of {FormatBytes(memTotal)} total";
                    test.LastTestRunInfo.Add(
                        test.LastTestRunInfo.Count,
                        new TestInfo(serverMem, DiagnosticStatus.Normal));

                }
            }
            catch (Exception ex)
            {
                test.LastTestRunInfo.Add(
                    test.LastTestRunInfo.Count,
                    new TestInfo("Error reading memory info: " + ex.Message, DiagnosticStatus.Error));
            }
        }

        private void GetDiskInfo(TestDefinition test, object state)
        {
            // Unlike the CPU and memory readers this has no try/catch, so a DriveInfo exception
            // leaves GetOsStatistics after the earlier lines have been added.
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (var d in drives)
            {
                // Drives that are not ready are skipped; reading their sizes would throw.
                if (!d.IsReady)
                {
                    continue;
                }
                long total = d.TotalSize;
                long free = d.TotalFreeSpace;
                long used = total - free;

                // Drives with nothing used, including those reporting zero size, produce no line.
                if (used > 0)
                {
                    double usedPercent = (total > 0) ? (used * 100.0 / total) : 0;
                    // Usage above 90% is flagged; 95 GB used of 100 GB gives 95.0% and a Warning.
                    DiagnosticStatus status = (usedPercent > 90.0) ? DiagnosticStatus.Warning : DiagnosticStatus.Normal;

                    string line = $"Disk {d.Name}: {FormatBytes(used)} used ({usedPercent:N1}%) " +
                                  $"out of {FormatBytes(total)} total";

                    test.LastTestRunInfo.Add(
                        test.LastTestRunInfo.Count,
                        new TestInfo(line, status));
                }
            }
        }

        private long ParseMemValue(string line)
        {
            // A line such as "MemTotal:       16318480 kB" splits into "MemTotal" and the padded
            // value part.
            string[] tokens = line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // A line with no value after the colon yields 0, which the caller treats as not found.
            if (tokens.Length < 2) return 0;

            // Trimming and taking the first space-separated word drops the "kB" unit, leaving
            // "16318480".
            string numberPart = tokens[1].Trim().Split(' ')[0];

            if (long.TryParse(numberPart, out long valKb))
            {
                // 16318480 kB becomes 16709963520 bytes.
                return valKb * 1024; // Convert kB -> bytes
            }
            return 0;
        }

        private string FormatBytes(long bytes)
        {
            string[] sizes = { "B", "KB", "MB", "GB", "TB" };
            double size = bytes;
            int order = 0;
            // This divides by 1024 until below 1024 or at TB, so 1536 gives "1.5 KB" and
            // 5368709120 gives "5 GB". Larger values stay in TB.
            while (size >= 1024 && order < sizes.Length - 1)
            {
                order++;
                size = size / 1024.0;
            }
            return $"{size:0.##} {sizes[order]}";
        }
    }
}
