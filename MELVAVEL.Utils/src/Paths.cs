using FENLEVIA.Common.Utils;
using System.IO;

namespace MELVAVEL.Utils
{
    /// <summary>
    /// Static class with the known directories paths
    /// </summary>
    public static class Paths
    {
        /// <summary>
        /// Static constructor checks known directories, creates them if the not exists
        /// </summary>
        static Paths()
        {
            // Only Base has to exist already. The static constructor throws if it is missing, so
            // any use of Paths fails with a TypeInitializationException, and it keeps failing for
            // the rest of the process.
            if (!Directory.Exists(Base)) throw new System.Exception(string.Format("Base path {0} not found", Base));

            // CreateDirectory does nothing for a folder that already exists and also creates any
            // missing parent folders. For that reason the calls can run on every start, and EFR
            // can be created even when EPS is not there yet.
            Directory.CreateDirectory(Bin);
            Directory.CreateDirectory(BinNet);
            Directory.CreateDirectory(BinNetCore);
            Directory.CreateDirectory(EPS);
            Directory.CreateDirectory(EFR);
            // Logs, Temp, EPS, EFR and BAM resolve through RemoteWorkstation. So each remote
            // client session gets its own subfolder, created here.
            Directory.CreateDirectory(Logs);
            Directory.CreateDirectory(Temp);
            Directory.CreateDirectory(BAM);
        }

        /// <summary>
        /// Compute the workstation associated to the machine, if y=one is available
        /// </summary>
        private static string RemoteWorkstation
        {
            // This value is read again on every call, so the environment is queried each time a
            // path is built.
            get
            {
                //WorkStation detection strategy:
                var ws = System.Environment.GetEnvironmentVariable("clientname"); //First from the windows "clietname" environment variable when defined by the remote shells/connections apps (Ex. Remoted, TeamViewer, Windows RDPs)
                // "CONSOLE" is what the local session reports as its client name. In that case it
                // falls back to "computername", and the comparison ignores case.
                if (StringUtils.IsNullOrEmpty(ws) || ws.ToUpper() == "CONSOLE") ws = System.Environment.GetEnvironmentVariable("computername"); //Alternatively as "computername" windows environment variable
                // A name equal to this machine means the session is local, so the result is empty
                // and no per-workstation subfolder is added. For example, if clientname is "WS07"
                // on server "SRV1", the result is "WS07". On SRV1's own console, the result is
                // empty.
                if (!StringUtils.IsNullOrEmpty(ws) && ws.ToUpper() == System.Environment.MachineName.ToUpper()) ws = string.Empty;
                return ws;
            }
        }

        /// <summary>
        /// PATH: Base folder
        /// </summary>
        public static string Base
        {
            get
            {
                // Only Windows and Linux are supported. On any other system, every path throws,
                // including the check in the static constructor.
                switch (EnvironmentUtils.OperatingSystem)
                {
                    case OperatingSystem.Windows:
                        // The trailing separator is harmless, because Path.Combine does not double
                        // it.
                        return @"C:\MelvaVel\";
                    case OperatingSystem.Linux:
                        return "/media/MelvaVel/";
                    default:
                        throw new System.Exception(string.Format("Operating system not supported: {0}", EnvironmentUtils.OperatingSystem));
                }
            }
        }

        /// <summary>
        /// PATH: Bin folder
        /// </summary>
        public static string Bin => Path.Combine(Base, @"Bin");

        /// <summary>
        /// PATH: Bin.Net folder
        /// </summary>
        public static string BinNet => Path.Combine(Base, @"Bin.Net");

        /// <summary>
        /// PATH: Bin.NetCore folder
        /// </summary>
        public static string BinNetCore => Path.Combine(Base, @"Bin.NetCore");

        /// <summary>
        /// PATH: Log folder
        /// </summary>
        public static string Logs
        {
            get
            {
                var path = Path.Combine(Base, @"Logs");
                // For example, a remote client "WS07" on Windows gets C:\MelvaVel\Logs\WS07, and a
                // local session gets C:\MelvaVel\Logs.
                if (!StringUtils.IsNullOrEmpty(RemoteWorkstation)) path = Path.Combine(path, RemoteWorkstation);
                return path;
            }
        }

        /// <summary>
        /// PATH: Temp folder
        /// </summary>
        public static string Temp
        {
            get
            {
                var path = Path.Combine(Base, @"Temp");
                if (!StringUtils.IsNullOrEmpty(RemoteWorkstation)) path = Path.Combine(path, RemoteWorkstation);
                return path;
            }
        }

        /// <summary>
        /// PATH: EPS, external laundries exchange data path
        /// </summary>
        public static string EPS
        {
            get
            {
                // The root comes from EPS_Base rather than Base, so the EPS location can be moved
                // by changing only that one property.
                var path = Path.Combine(EPS_Base, @"EPS");
                if (!StringUtils.IsNullOrEmpty(RemoteWorkstation)) path = Path.Combine(path, RemoteWorkstation);
                return path;
            }
        }

        /// <summary>
        /// This currently resolves to the same folder as Base.
        /// </summary>
        private static string EPS_Base => Base;

        /// <summary>
        /// PATH: EFR folder, inside the EPS path
        /// </summary>
        public static string EFR
        {
            get
            {
                // The path is built on the EPS property rather than on Base, so it picks up EPS's
                // root and any workstation subfolder EPS has added, and then appends its own.
                var path = Path.Combine(EPS, @"EFR");
                if (!StringUtils.IsNullOrEmpty(RemoteWorkstation)) path = Path.Combine(path, RemoteWorkstation);
                return path;
            }
        }

        /// <summary>
        /// PATH: BAM, folder used to save BAM SVG diagram images
        /// </summary>
        public static string BAM
        {
            get
            {
                // For example, the diagrams of a remote client "WS07" on Linux go to
                // /media/MelvaVel/BAM/WS07.
                var path = Path.Combine(Base, @"BAM");
                if (!StringUtils.IsNullOrEmpty(RemoteWorkstation)) path = Path.Combine(path, RemoteWorkstation);
                return path;
            }
        }
    }
}
