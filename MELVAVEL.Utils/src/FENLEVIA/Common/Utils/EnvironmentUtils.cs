/*
 * Reports which operating system the process runs on by asking RuntimeInformation about Windows,
 * Linux and macOS, in that order. Any other platform gives Unknown. The check runs anew on every
 * read.
 */
using System.Runtime.InteropServices;

namespace FENLEVIA.Common.Utils
{
    public enum OperatingSystem
    {
        Unknown,
        Windows,
        Linux,
        OSX,
    }

    public static class EnvironmentUtils
    {
        public static OperatingSystem OperatingSystem
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return OperatingSystem.Windows;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux)) return OperatingSystem.Linux;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return OperatingSystem.OSX;
                return OperatingSystem.Unknown;
            }
        }
    }
}
