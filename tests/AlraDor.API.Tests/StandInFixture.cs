/*
 * Launches the service executable under mono and waits until the service writes a line starting
 * with "Listening", allowing up to 30 seconds. Only then is URIBuilder.BaseAddress set to the
 * chosen port. Dispose kills the process when the test class is done.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AlraDor.API;

namespace AlraDor.API.Tests
{
    /// <summary>
    /// Starts the web-service stand-in (AlraDorService.exe, copied beside the tests) with mono on a
    /// free loopback port and points the client at it.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        private readonly Process _process;

        public StandInFixture()
        {
            // Binding to port 0 lets the operating system choose a free port. The listener is
            // stopped at once so that the service can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var ready = new ManualResetEventSlim();
            _process = new Process
            {
                StartInfo = new ProcessStartInfo("mono", $"AlraDorService.exe {port}")
                {
                    WorkingDirectory = System.IO.Path.GetDirectoryName(typeof(StandInFixture).Assembly.Location),
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                }
            };
            // Output lines arrive through this handler after BeginOutputReadLine. Data is null
            // when the stream closes, which is why it is checked.
            _process.OutputDataReceived += (s, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("Listening")) ready.Set();
            };
            _process.Start();
            _process.BeginOutputReadLine();
            // Without the ready line, construction throws a TimeoutException and the class's tests
            // do not run.
            if (!ready.Wait(TimeSpan.FromSeconds(30)))
                throw new TimeoutException("The web-service stand-in did not start.");

            URIBuilder.BaseAddress = $"http://127.0.0.1:{port}/";
        }

        public void Dispose()
        {
            _process.Kill();
            _process.Dispose();
        }
    }
}
