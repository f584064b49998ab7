[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Installer.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Throwaway folders for the user's and the machine's parts that the installer touches.
    /// HKEY_LOCAL_MACHINE, ApplicationData and LocalApplicationData of this test process point
    /// into them; the stand-ins in stubs/ report to StubsLog.
    /// </summary>
    internal sealed class TestFolders
    {
        public static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;

        public static readonly string StubsDir = Path.GetFullPath(Path.Combine(BinDir, "../../../../stubs"));

        private static readonly string MachineRegistryDir = Path.Combine(Path.GetTempPath(), "cr1-tests", Guid.NewGuid().ToString("N"));

        public TestFolders()
        {
            this.Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cr1-tests", Guid.NewGuid().ToString("N"))).FullName;
            this.AppData = Path.Combine(this.Root, ".config");
            this.LocalAppData = Path.Combine(this.Root, ".local/share");
            this.StubsLog = Path.Combine(this.Root, "stubs.log");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.AppData);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", this.LocalAppData);
            // Mono takes HKEY_LOCAL_MACHINE's folder once a run, at its first use.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", MachineRegistryDir);
            Environment.SetEnvironmentVariable("STUBS_LOG", this.StubsLog);
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(StubsDir))
            {
                Environment.SetEnvironmentVariable("PATH", StubsDir + ":" + Environment.GetEnvironmentVariable("PATH"));
            }
        }

        public string Root { get; }

        public string AppData { get; }

        public string LocalAppData { get; }

        public string StubsLog { get; }

        public string PerUserDir => Path.Combine(this.LocalAppData, "SelverixSoftware", InstallationInfoWriter.AppGuid);

        /// <summary>
        /// Makes a terminal's data folder, ApplicationData/MetaQuotes/Terminal/NAME/MQL4/Indicators,
        /// and returns the terminal's folder.
        /// </summary>
        public string MakeTerminal(string name)
        {
            var dir = Path.Combine(this.AppData, "MetaQuotes", "Terminal", name);
            Directory.CreateDirectory(IndicatorsDir(dir));
            return dir;
        }

        public static string IndicatorsDir(string mt4Directory) => Path.Combine(mt4Directory, "MQL4", "Indicators");

        /// <summary>
        /// Writes a compiled-indicator file as MT4Finder reads it: "EX-", the version as UTF-16 text
        /// at 0x2A8.
        /// </summary>
        public static void WriteEx4(string path, string version)
        {
            var bytes = new byte[0x2A8 + 64];
            Encoding.ASCII.GetBytes("EX-").CopyTo(bytes, 0);
            Encoding.Unicode.GetBytes(version).CopyTo(bytes, 0x2A8);
            File.WriteAllBytes(path, bytes);
        }

        /// <summary>
        /// Registers .NET Framework with the given Release value in both registry views, or none.
        /// </summary>
        public static void RegisterDotNet(int? release)
        {
            foreach (var view in new[] { RegistryView.Registry32, RegistryView.Registry64 })
            {
                using (var hive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                {
                    hive.DeleteSubKeyTree(DotNetRegistryChecker.NdpKeyName, false);
                    if (release != null)
                    {
                        using (var key = hive.CreateSubKey(DotNetRegistryChecker.NdpKeyName))
                        {
                            key.SetValue("Release", release.Value);
                            key.Flush();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The stand-ins start asynchronously, so their reports are awaited for a while.
        /// </summary>
        public string[] WaitForStubsLog(int lines)
        {
            for (var i = 0; ; ++i)
            {
                var log = File.Exists(this.StubsLog) ? File.ReadAllLines(this.StubsLog) : new string[0];
                if (log.Length >= lines || i == 100)
                {
                    return log;
                }

                System.Threading.Thread.Sleep(100);
            }
        }

        public static string[] FileNames(string dir) =>
            Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }
}
