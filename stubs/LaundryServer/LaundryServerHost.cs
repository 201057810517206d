// Stand-in for the app's web service (DryCleanAppService.svc) and the laundry web portal (laundry-portal.example).
// Host: HTTPS on 127.0.0.1 with a self-signed certificate made at start, the laundries table, Main.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace LaundryServer
{
    /// <summary>One row of laundries.csv.</summary>
    public sealed record LaundryRecord(string ActivationCode, string Uid, string Name, string HostWS,
        string Username, string Password, string CustomerCode);

    public static class LaundryServerHost
    {
        public const string ServicePath = "/WebServices/DryCleanAppService.svc";

        /// <summary>Starts the stand-in on 127.0.0.1:port (0 = a free port), after writing its certificate as PEM.</summary>
        public static RunningServer Start(int port, string certificatePemPath)
        {
            X509Certificate2 certificate = CreateCertificate();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(certificatePemPath)));
            File.WriteAllText(certificatePemPath, certificate.ExportCertificatePem() + "\n");
            List<LaundryRecord> laundries = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "laundries.csv"))
                .Where(line => line.Trim().Length > 0 && !line.StartsWith('#')).Skip(1) // comments, header
                .Select(line => line.Split(',').Select(v => v.Trim()).ToArray())
                .Select(v => new LaundryRecord(v[0], v[1], v[2], v[3], v[4], v[5], v[6])).ToList();
            var service = new SoapService(laundries);
            var portal = new Portal(laundries);

            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            builder.Services.Configure<ConsoleLifetimeOptions>(o => o.SuppressStatusMessages = true);
            builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l => l.UseHttps(certificate)));
            WebApplication app = builder.Build();
            app.Run(context => HttpMethods.IsPost(context.Request.Method)
                && context.Request.Path.Equals(ServicePath, StringComparison.OrdinalIgnoreCase)
                ? service.HandleAsync(context) : portal.HandleAsync(context));
            app.StartAsync().GetAwaiter().GetResult();
            string address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return new RunningServer(app, new Uri(address).Port, laundries);
        }

        public static void Main(string[] args)
        {
            int port = 5443;
            string cert = Path.Combine(Path.GetTempPath(), "laundry-server.pem");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--cert") cert = args[++i];
            }
            using RunningServer server = Start(port, cert);
            Console.WriteLine($"LaundryServer on https://127.0.0.1:{server.Port}/ (service {server.ServiceUri}), certificate {Path.GetFullPath(cert)}");
            server.App.WaitForShutdown();
        }

        private static X509Certificate2 CreateCertificate()
        {
            using RSA rsa = RSA.Create(2048);
            var request = new CertificateRequest("CN=laundry-portal.example", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var san = new SubjectAlternativeNameBuilder();
            san.AddDnsName("localhost");
            san.AddDnsName("laundry-portal.example");
            san.AddIpAddress(IPAddress.Loopback);
            request.CertificateExtensions.Add(san.Build());
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            using X509Certificate2 created = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
            return X509CertificateLoader.LoadPkcs12(created.Export(X509ContentType.Pkcs12), null); // a key Kestrel can use
        }
    }

    public sealed class RunningServer : IDisposable
    {
        private int _disposed;

        internal RunningServer(WebApplication app, int port, IReadOnlyList<LaundryRecord> laundries)
        {
            App = app;
            Port = port;
            Laundries = laundries;
            ServiceUri = new Uri($"https://127.0.0.1:{port}{LaundryServerHost.ServicePath}");
        }

        internal WebApplication App { get; }
        public int Port { get; }
        public Uri ServiceUri { get; }
        /// <summary>The rows of laundries.csv the server answers for.</summary>
        public IReadOnlyList<LaundryRecord> Laundries { get; }

        public void Dispose()
        {
            if (Interlocked.Exchange(ref _disposed, 1) != 0)
                return;
            App.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)App).Dispose();
        }
    }
}
