/*
 * Shuts down, restarts or logs off Windows through Win32 calls. Each public method passes its EWX
 * action to exitWindows, which can add the force-if-hung flag before it opens the current process
 * token, enables the shutdown privilege on it and calls ExitWindowsEx. A failure at any step
 * returns false.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Calrevel.Common
{
    public class OperatingSystemController
    {
        /// <summary>
        /// These values are the Win32 definitions for the privilege attribute, the token access
        /// rights and the ExitWindowsEx flags.
        /// </summary>
        private const int SE_PRIVILEGE_ENABLED = 0x00000002;
        private const int TOKEN_QUERY = 0x00000008;
        private const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        private const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        private const int EWX_POWEROFF = 0x00000008;
        private const int EWX_RESTART = 0x00000002;
        private const int EWX_LOGOFF = 0x00000000;
        private const int EWX_FORCEIFHUNG = 0x00000010;

        //DllImports
        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool ExitWindowsEx(int flg, int rea);

        /// <summary>
        /// Shuts down the PC immediately.
        /// </summary>
        /// <returns>False if unable to shutdown.</returns>
        public static bool ShutdownPC(bool force)
        {
            return exitWindows(EWX_POWEROFF, force);
        }

        /// <summary>
        /// Restarts the PC immediately.
        /// </summary>
        /// <returns>False if unable to restart.</returns>
        public static bool RestartPC(bool force)
        {
            return exitWindows(EWX_RESTART, force);
        }

        /// <summary>
        /// Logs the user out.
        /// </summary>
        /// <returns>False if unable to log off.</returns>
        public static bool LogOff(bool force)
        {
            return exitWindows(EWX_LOGOFF, force);
        }

        private static bool exitWindows(int shutdownFlags, bool force)
        {
            // Force adds the hung-application flag to whichever action was passed in.
            if (force) shutdownFlags |= EWX_FORCEIFHUNG;
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            if (OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok))
            {
                tp.Count = 1;
                // Zeroed so the struct is fully set before LookupPrivilegeValue writes the
                // shutdown privilege's LUID into it.
                tp.Luid = 0;
                tp.Attr = SE_PRIVILEGE_ENABLED;
                // Each call runs only if the previous one succeeded. A true result means
                // ExitWindowsEx accepted the request, not that the shutdown has finished.
                if (LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid))
                    if (AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero))
                        return ExitWindowsEx(shutdownFlags, 0);
            }
            return false;
        }

        /// <summary>
        /// Sequential layout with Pack 1 gives 4 + 8 + 4 = 16 bytes, which is a TOKEN_PRIVILEGES
        /// holding one privilege; that is why Count is set to 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }
    }
}
