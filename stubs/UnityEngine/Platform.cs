// Stand-in for Unity's Application, Screen, Debug, SystemInfo and Cursor: the machine's values, console logging.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum DeviceType
    {
        Unknown,
        Handheld,
        Console,
        Desktop
    }

    public static class Application
    {
        public static string version { get; set; } = "1";
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string persistentDataPath { get { return Path.Combine(Environment.CurrentDirectory, "PersistentData"); } }
        /// <summary>
        /// The platform is always WindowsPlayer here, whatever machine runs the code, while Unity
        /// reports the platform that is actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string LastOpenedUrl { get; private set; }

        public static void OpenURL(string url)
        {
            LastOpenedUrl = url;
            // OpenURL only records the URL and prints it; unlike Unity, it never hands the URL to
            // a browser or other handler.
            Console.Out.WriteLine("[OpenURL] " + url);
        }

        public static void Quit()
        {
            EngineHost.RequestQuit();
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;
        public static bool fullScreen { get; set; }
        /// <summary>
        /// The list is fixed to one 1024x768 entry, unlike Unity, which lists the display modes the
        /// monitor supports.
        /// </summary>
        public static Resolution[] resolutions { get { return new[] { new Resolution { width = 1024, height = 768 } }; } }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        // (kind, text) for every message: kind is "Log", "Warning" or "Error".
        public static event Action<string, string> Logged;

        // Where messages are written (the host may point it at a log file, as Unity's player does).
        public static System.IO.TextWriter Output = Console.Out;

        static void Write(string kind, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Output.WriteLine("[" + kind + "] " + text);
            Logged?.Invoke(kind, text);
        }

        public static void Log(object message)
        {
            Write("Log", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning", message);
        }

        public static void LogError(object message)
        {
            Write("Error", message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write("Log", string.Format(format, args));
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Write("Warning", string.Format(format, args));
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return ReadFile("/sys/class/dmi/id/product_name") ?? RuntimeInformation.OSArchitecture.ToString(); } }
        public static string deviceName { get { return Environment.MachineName; } }
        /// <summary>
        /// DeviceType is always Desktop here, where Unity reports the kind of device the player
        /// runs on, such as Handheld on phones.
        /// </summary>
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription + (Environment.Is64BitOperatingSystem ? " 64bit" : ""); } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return CpuInfo("model name") ?? RuntimeInformation.ProcessArchitecture.ToString(); } }

        public static int processorFrequency
        {
            get
            {
                double mhz;
                if (double.TryParse(CpuInfo("cpu MHz"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out mhz))
                {
                    return (int)mhz;
                }
                int khz;
                return int.TryParse(ReadFile("/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq"), out khz) ? khz / 1000 : 0;
            }
        }

        // A SHA-1 of the machine name: stable on one machine, as Unity's is.
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }

        // No graphics device is used.
        public static int graphicsDeviceID { get { return 0; } }
        public static string graphicsDeviceName { get { return "None"; } }
        public static Rendering.GraphicsDeviceType graphicsDeviceType { get { return Rendering.GraphicsDeviceType.Null; } }
        public static string graphicsDeviceVendor { get { return "None"; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static string graphicsDeviceVersion { get { return "None"; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static bool graphicsMultiThreaded { get { return false; } }
        public static int supportedRenderTargetCount { get { return 0; } }

        static string ReadFile(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }

        // The value of the first "key : value" line of /proc/cpuinfo with that key, if the file exists.
        static string CpuInfo(string key)
        {
            string text = ReadFile("/proc/cpuinfo");
            if (text == null)
            {
                return null;
            }
            string line = text.Split('\n').FirstOrDefault(l => l.Split(':')[0].Trim() == key);
            return line == null ? null : line.Substring(line.IndexOf(':') + 1).Trim();
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        Direct3D11 = 2,
        Null = 4
    }
}
