using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using FENVAVEL.Logging;
using FENVAVEL.Sys.Process.Process;

namespace FENVAVEL.Sys.Process.ProcessRunner
{
    /// <summary>
    /// Starts external programs through System.Diagnostics.Process, with optional elevation and
    /// null characters stripped from all captured output.
    /// </summary>
    public class SystemDiagnosticsProcessRunner : IProcessRunner
    {
        private static readonly TraceQueue Log = new TraceQueue(typeof(SystemDiagnosticsProcessRunner));

        /// <summary>
        /// Runs a process synchronously
        /// </summary>
        /// <param name="fullExe">The path to the process</param>
        /// <param name="args">Args to pass to process</param>
        /// <param name="customProcessConfig">Accepts a lambda that you can use to configure your process. E.g p => p.WindowStyle = ProcessWindowStyle.Hidden</param>
        /// <returns>The result of the process</returns>
        public ProcessResult Run(string fullExe, Args? args = null, Action<ProcessStartInfo> customProcessConfig = null, bool runWithElevatedPermissions = false)
        {
            // GetProcess returns null rather than throwing when building the start info fails, so
            // both run methods must handle null.
            var sysDiagProcess = GetProcess(fullExe, args, customProcessConfig, runWithElevatedPermissions);

            if (sysDiagProcess == null)
            {
                // Exit code -1 marks a process that could not be prepared, as distinct from one
                // that ran and failed.
                return new ProcessResult(string.Empty, "Error getting process", new ExitCode(-1));
            }

            // Redirection must be set before Start; setting it afterwards has no effect on the
            // running process.
            sysDiagProcess.StartInfo.RedirectStandardOutput = true;
            sysDiagProcess.StartInfo.RedirectStandardError = true;

            sysDiagProcess.Start();

            // Both streams are read to the end before waiting, so the call blocks until the child
            // closes its output.
            var standardErrorTask = sysDiagProcess.StandardError.ReadToEndAsync();
            var standardOut = sysDiagProcess.StandardOutput.ReadToEnd();
            var standardError = standardErrorTask.Result;

            // WaitForExit comes after the reads so ExitCode is available once the streams have
            // drained.
            sysDiagProcess.WaitForExit();

            return new ProcessResult(CleanResult(standardOut), CleanResult(standardError), new ExitCode(sysDiagProcess.ExitCode));
        }

        /// <summary>
        /// Runs a process asynchronously
        /// </summary>
        /// <param name="fullExe">The path to the process exe</param>
        /// <param name="args">Args to pass to process</param>
        /// <param name="customProcessConfig">Accepts a lambda that you can use to configure your process. E.g p => p.WindowStyle = ProcessWindowStyle.Hidden</param>
        /// <param name="standardOutputCallback">Callback for each line of standard output</param>
        /// <param name="errorOutputCallback">Callback for each line of error output</param>
        /// <param name="attachToStandardInput">Redirects standard input. Use this action to write to standard input stream of process.</param>
        /// <param name="runWithElevatedPermissions">Should this process be started using elevated credentials (i.e. as an admin)</param>
        /// <returns>The result of the process</returns>
        public IProcess RunAsync(
            string fullExe, 
            Args? args = null, 
            Action<ProcessStartInfo> customProcessConfig = null, 
            Action<string> standardOutputCallback = null, 
            Action<string> errorOutputCallback = null,
            Action<StreamWriter> attachToStandardInput = null,
            Action<int> exitedCallback = null,
            bool runWithElevatedPermissions = false)
        {
            var sysDiagProcess = GetProcess(fullExe, args, customProcessConfig, runWithElevatedPermissions);

            if (sysDiagProcess == null)
            {
                return new NullProcess();
            }

            // The wrapper is created before Start so its Exited handler is attached ahead of any
            // exit event.
            var process = new SystemDiagnosticProcess(sysDiagProcess);

            if (standardOutputCallback != null)
            {
                sysDiagProcess.StartInfo.RedirectStandardOutput = true;
                // Null data marks the end of the stream; SendData drops it so callbacks only ever
                // see real lines.
                sysDiagProcess.OutputDataReceived += (o, e) => SendData(standardOutputCallback, e.Data);
            }

            if (errorOutputCallback != null)
            {
                sysDiagProcess.StartInfo.RedirectStandardError = true;
                sysDiagProcess.ErrorDataReceived += (o, e) => SendData(errorOutputCallback, e.Data);
            }

            if(attachToStandardInput != null)
            {
                sysDiagProcess.StartInfo.RedirectStandardInput = true;
            }

            if (exitedCallback != null)
            {
                // Reads ExitCode from the underlying process, which is valid here because Finished
                // is raised from the Exited event.
                process.Finished += (c) => exitedCallback(sysDiagProcess.ExitCode);
            }

            // Every redirect flag and handler above must be in place before this call, since
            // StartInfo is fixed once the process starts.
            sysDiagProcess.Start();

            if (standardOutputCallback != null)
            {
                // Asynchronous line reading can only begin after Start, and only on streams that
                // were redirected.
                sysDiagProcess.BeginOutputReadLine();
            }

            if (errorOutputCallback != null)
            {
                sysDiagProcess.BeginErrorReadLine();
            }

            if (attachToStandardInput != null)
            {
                attachToStandardInput(sysDiagProcess.StandardInput);
            }

            return process;
        }

        private System.Diagnostics.Process GetProcess(string fullExe, Args? args, Action<ProcessStartInfo> customProcessConfig, bool runWithElevatedPermissions = false)
        {
            try
            {
                var process = new System.Diagnostics.Process();

                // On Linux elevation goes through sudo, so the target path becomes the first
                // argument rather than the file to run.
                if(RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && runWithElevatedPermissions)
                {
                    process.StartInfo.FileName = "sudo";
                    // Null args interpolate as empty, e.g. "/opt/x " with a trailing space.
                    process.StartInfo.Arguments = $"{fullExe} {args}";
                }
                else
                {
                    process.StartInfo.FileName = fullExe;
                    process.StartInfo.Arguments = args;
                    if (runWithElevatedPermissions)
                    {
                        // The "runas" verb is honoured only by shell execute, which is turned on
                        // below for it on Windows.
                        process.StartInfo.Verb = "runas";
                    }
                }

                process.StartInfo.CreateNoWindow = true;
                // The working directory is the folder that holds the executable, not the caller's
                // current directory.
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(fullExe);
                // Shell execute only for "runas" on Windows; it cannot redirect the streams, so Run
                // and the output and input callbacks of RunAsync then fail at Start instead of
                // running without elevation.
                process.StartInfo.UseShellExecute = process.StartInfo.Verb == "runas" && RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
                // Needed so the Exited event fires; SystemDiagnosticProcess relies on it for
                // Finished and Kill.
                process.EnableRaisingEvents = true;

                if (customProcessConfig != null)
                {
                    // Runs last, so the caller's lambda can override any default set above.
                    customProcessConfig(process.StartInfo);
                }

                return process;
            }
            catch (Exception e)
            {
                Log.Error(e, "Unable to get process for '{0}' with args '{1}'", fullExe, args);
                return null;
            }
        }

        private static void SendData(Action<string> callback, string data)
        {
            if(data == null)
            {
                return;
            }

            callback(CleanResult(data));
        }

        private static string CleanResult(string result)
        {
            // Strips embedded null characters, e.g. "a\0b" becomes "ab".
            return result.Replace("\0", "");
        }
    }
}
