/*
 * Runs a separate dotnet process hosting a token service on a loopback port, and exposes its base
 * address only once the process reports that it is listening. Dispose kills the process. FreePort
 * lets the OS pick an ephemeral port and then releases it, so the port is only likely to be free
 * when the child binds it.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace Components.Tests.Client
{
    /// <summary>
    /// Starts the token service stand-in from stubs/ on a free loopback port, for the SDK's runtime.
    /// </summary>
    public sealed class TokenServiceFixture : IDisposable
    {
        private readonly Process _process;

        public TokenServiceFixture()
        {
            var port = FreePort();
            var start = new ProcessStartInfo("dotnet", $"\"{RepositoryPath.Of("stubs/TokenService", "net10.0", "TokenService.dll")}\" {port}")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            _process = Process.Start(start);
            // Blocks until the child writes its first line; null means its output closed before
            // any line came.
            var line = _process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("Listening on "))
            {
                throw new InvalidOperationException("The token service did not start: " + line);
            }
            ServerAddress = $"http://127.0.0.1:{port}";
        }

        public string ServerAddress { get; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kill ends the child; Dispose alone only frees the handle.
            _process.Kill();
            _process.Dispose();
        }
    }
}
