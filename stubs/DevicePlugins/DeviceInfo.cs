// Stand-in for Plugin.DeviceInfo (not served here): the operating system's and the app's version.
using System;
using System.Reflection;

namespace Plugin.DeviceInfo
{
    public class CrossDeviceInfo
    {
        public static CrossDeviceInfo Current { get; } = new CrossDeviceInfo();

        public string Version => Environment.OSVersion.Version.ToString();

        public string AppVersion => (Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0)).ToString();
    }
}
