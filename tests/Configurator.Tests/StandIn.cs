using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SF_C20.Tests
{
    /// <summary>
    /// A linked pty pair made by socat, with the controller stand-in on one end. AppPort is the
    /// end that the program's Communication opens.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sfc-" + Path.GetRandomFileName());
        private readonly Process socat;
        private readonly Process device;

        public string AppPort => Path.Combine(dir, "app");

        /// <param name="withDevice">false leaves the other end silent</param>
        /// <param name="lockouts">the stand-in's lockout history, newest first</param>
        public StandIn(bool withDevice = true, params int[] lockouts)
        {
            Directory.CreateDirectory(dir);
            string devicePort = Path.Combine(dir, "dev");
            socat = Process.Start(new ProcessStartInfo("socat",
                $"pty,raw,echo=0,link={devicePort} pty,raw,echo=0,link={AppPort}") { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(devicePort) && File.Exists(AppPort)); i++)
            {
                Thread.Sleep(50);
            }
            if (!withDevice)
            {
                return;
            }
            // The stand-in is built beside this assembly: .../stubs/DeviceStandIn/bin/<config>/net10.0.
            string standIn = Path.Combine(AppContext.BaseDirectory.Replace(
                Path.Combine("tests", "Configurator.Tests"), Path.Combine("stubs", "DeviceStandIn")), "DeviceStandIn.dll");
            var start = new ProcessStartInfo("dotnet") { UseShellExecute = false, RedirectStandardOutput = true };
            start.ArgumentList.Add(standIn);
            start.ArgumentList.Add(devicePort);
            foreach (int code in lockouts)
            {
                start.ArgumentList.Add(code.ToString());
            }
            device = Process.Start(start);
            string line = device.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("listening"))
            {
                throw new InvalidOperationException("the controller stand-in did not start: " + line);
            }
        }

        /// <summary>Opens the port as the windows do, runs the job, and closes the port.</summary>
        public Communication Run(Action<Communication> job)
        {
            var comm = new Communication();
            comm.OpenHandle(AppPort);
            if (comm.ErrorType == Communication.ErrorTypes.Ok)
            {
                job(comm);
            }
            comm.CloseHandle();
            return comm;
        }

        public void Dispose()
        {
            foreach (var p in new[] { device, socat })
            {
                if (p != null && !p.HasExited)
                {
                    p.Kill(true);
                    p.WaitForExit();
                }
            }
            Directory.Delete(dir, true);
        }
    }
}
