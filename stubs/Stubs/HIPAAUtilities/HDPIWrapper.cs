// Stand-in for the maker's HIPAAUtilities.HDPIWrapper: makes the program aware of a high-DPI screen.
using System;
using System.Runtime.InteropServices;

namespace HIPAAUtilities
{
    public static class HDPIWrapper
    {
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        /// <summary>
        /// On Windows the program draws at the screen's DPI itself instead of being scaled up.
        /// Mono's X11 windows are not scaled, so there is nothing to do elsewhere.
        /// </summary>
        public static void SetHDPI()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetProcessDPIAware();
        }
    }
}
