/*
 * Runs an executable either to completion, returning a ProcessResult, or in the background,
 * returning an IProcess. In the background case, output text, standard input and the exit code go
 * through optional callbacks. Both forms let the caller adjust the ProcessStartInfo and ask for
 * elevated permissions.
 */
using System;
using System.Diagnostics;
using System.IO;
using FENVAVEL.Sys.Process.Process;

namespace FENVAVEL.Sys.Process.ProcessRunner
{
    public interface IProcessRunner
    {
        ProcessResult Run(string fullExe, Args? args = null, Action<ProcessStartInfo> customProcessConfig = null, bool runWithElevatedPermissions = false);

        IProcess RunAsync(
            string fullExe,
            Args? args = null,
            Action<ProcessStartInfo> customProcessConfig = null,
            Action<string> standardOutputCallback = null,
            Action<string> errorOutputCallback = null,
            Action<StreamWriter> attachToStandardInput = null,
            Action<int> exitedCallback = null,
            bool runWithElevatedPermissions = false);
    }
}
