using System.Net;

namespace FENLEVIA.Common.Utils
{
    public static class SystemUtils
    {
        /// <summary>
        /// Enables TLS 1.2 and 1.3 for outgoing connections, and TLS 1.0 and 1.1 too when legacy
        /// servers must be reached.
        /// </summary>
        public static void InitializeSecurityProtocols(bool legacyProtocols)
        {
            var protocols = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            if (legacyProtocols)
                protocols |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11;
            ServicePointManager.SecurityProtocol = protocols;
        }
    }
}
