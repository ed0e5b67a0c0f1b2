/*
 * Command-line front end: checks that a firmware path and at least one address were given, wires
 * the updater's events to the console and runs one blocking update. Progress is redrawn in place
 * on one line, and status messages first end that line.
 */
using System;
using System.IO;
using System.Linq;

namespace FENVAVEL.Echo
{
    class Program
    {
        static string _progres = "0 %";
        /// <summary>
        /// Set while the cursor sits after an in-place progress figure, so the next message first
        /// ends that line.
        /// </summary>
        static bool _progresUpdated;
        static void Main(string[] args)
        {
            // At least two arguments: the firmware path plus one or more node addresses.
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: EchoUpdater <firmware_file_name.efw> [<Node IP Address>]");
                return;
            }

            var firmwareFile = args[0];
            if (!File.Exists(firmwareFile))
            {
                Console.WriteLine($"Error: file '{firmwareFile}' doesn't exist.");
                return;
            }

            var updater = new EchoUpdater();
            updater.StatusMessage += Updater_StatusMessage;
            updater.StatusProgress += Updater_StatusProgress;
            updater.Update(firmwareFile, [..args.Skip(1)]);
        }
        private static void Updater_StatusMessage(string message)
        {
            if (_progresUpdated)
            {
                Console.WriteLine();
                _progresUpdated = false;
            }
            Console.WriteLine(message);
        }

        private static void Updater_StatusProgress(byte progress)
        {
            // As many backspaces as the previous text has characters, e.g. "7 %" is erased by
            // three before "12 %" is written; unchanged text is not rewritten.
            string back = new string('\b', _progres.Length);
            string newProgres = $"{progress} %";
            if (newProgres != _progres)
            {
                _progres = newProgres;
                Console.Write(back + _progres);
                _progresUpdated = true;
            }
        }
    }
}
