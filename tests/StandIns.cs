// Shared stand-ins for the tests: one LaundryServer (stand-in for the app's web service and the laundry
// web portal) per test process, trusted by every TLS client of the process through SSL_CERT_FILE.
using System;
using System.IO;
using System.Runtime.InteropServices;
using LaundryServer;

namespace DryCleanApp.Tests
{
    public static class StandIns
    {
        private static readonly Lazy<RunningServer> _server = new Lazy<RunningServer>(() =>
        {
            string pem = Path.Combine(Path.GetTempPath(), $"laundry-server-{Environment.ProcessId}.pem");
            // .NET reads the root store once per process: this must happen before the first TLS connection.
            // Its OpenSSL shim reads SSL_CERT_FILE with the C getenv, which Environment.SetEnvironmentVariable
            // does not reach on Linux, so the variable is set in the native environment too.
            Environment.SetEnvironmentVariable("SSL_CERT_FILE", pem);
            setenv("SSL_CERT_FILE", pem, 1);
            return LaundryServerHost.Start(0, pem);
        });

        public static RunningServer Server => _server.Value;

        [DllImport("libc", CharSet = CharSet.Ansi)]
        private static extern int setenv(string name, string value, int overwrite);
    }
}
