using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Runs the controller stand-in (stubs/bin/nvc3000) in the test's working folder, where the
    /// program opens its COM port, and types commands on its standard input.
    /// </summary>
    sealed class Controller : IDisposable
    {
        readonly Process _process;
        public readonly string Port, Serial;

        public Controller(string port, string serial)
        {
            Port = port; Serial = serial;
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/bin/nvc3000"));
            _process = Process.Start(new ProcessStartInfo(exe, port + " " + serial)
            {
                UseShellExecute = false, RedirectStandardInput = true, WorkingDirectory = Environment.CurrentDirectory
            });
            for (int i = 0; i < 200 && !File.Exists(port + ".usb"); i++) Thread.Sleep(10);
        }

        public void Type(string command)
        {
            _process.StandardInput.WriteLine(command);
            _process.StandardInput.Flush();
        }

        /// <summary>Detaches the controller as unplugging it would: the process ends and its port goes.</summary>
        public void Dispose()
        {
            if (_process.HasExited) return;
            Process.Start("kill", "-TERM " + _process.Id).WaitForExit();
            _process.WaitForExit(5000);
        }
    }
}
