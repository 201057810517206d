using System;
using Xamarin.Essentials;

namespace DryCleanApp
{
    public static class DeviceUtils
    {
        /// <summary>
        /// A display whose long side is under 700 device-independent units, such as 1280 pixels at
        /// density 2, is small.
        /// </summary>
        public static bool IsSmallDevice()
        {
            var display = DeviceDisplay.MainDisplayInfo;
            return Math.Max(display.Width, display.Height) / display.Density < 700;
        }
    }
}
