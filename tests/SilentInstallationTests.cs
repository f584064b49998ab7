/*
 * Starts Installer.exe in a child mono process in silent mode and checks what it leaves on disk.
 * The package files must be copied to every terminal's indicators folder and to the per-user
 * folder. The uninstall entry must appear in mono's file-based registry under the test HOME. The
 * exit codes must match for missing .NET registration, a missing package and no terminals at all.
 */
namespace Installer.Tests
{
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Xunit;

    /// <summary>
    /// Runs the built package as a user runs it: mono Installer.exe /s, with a HOME of its own.
    /// </summary>
    public class SilentInstallationTests
    {
        /// <summary>
        /// This list is in ordinal order, and Assert.Equal compares it as a sequence, so the order
        /// of the names matters.
        /// </summary>
        private static readonly string[] PackageFiles =
        {
            "CR1-IOC-mt4-ja.exe", "CR1-for-MT4-LicenseKeyTool-ja.exe", "CR1-ja.ex4", "CR1-subwin-ja.ex4", "CR1TradePanel-mt4-ja.exe", "CR1_ReadMe.pdf",
        };

        private readonly TestFolders folders = new TestFolders();

        [Fact]
        public void InstallsIntoEveryTerminalAndRecordsTheUninstallEntry()
        {
            // A registered .NET release value is needed; without one the installer stops with
            // PreconditionsAreNotMet.
            TestFolders.RegisterDotNet(394254);
            var terminals = new[] { this.folders.MakeTerminal(new string('A', 32)), this.folders.MakeTerminal(new string('B', 32)) };

            Assert.Equal(0, this.RunInstaller(Path.Combine(TestFolders.BinDir, "Installer.exe")));

            foreach (var terminal in terminals)
            {
                Assert.Equal(PackageFiles, TestFolders.FileNames(TestFolders.IndicatorsDir(terminal)));
            }

            // Only the per-user folder also receives Uninstall.exe.
            Assert.Equal(PackageFiles.Concat(new[] { "Uninstall.exe" }), TestFolders.FileNames(this.folders.PerUserDir));
            // Installation must start the licence key tool exactly once, which shows up as a
            // single log line.
            Assert.Contains("licence key tool stand-in started", this.folders.WaitForStubsLog(1).Single());

            // Mono keeps the registry as folders holding values.xml under HOME, with key names in
            // lower case, hence ToLowerInvariant.
            var entry = Path.Combine(this.folders.Root, ".mono/registry/CurrentUser/software/microsoft/windows/currentversion/uninstall", InstallationInfoWriter.AppGuid.ToLowerInvariant());
            var values = File.ReadAllText(Path.Combine(entry, "values.xml"));
            Assert.Contains("\"DisplayVersion\"\ntype=\"string\">1.23<", values);
            Assert.Contains("Uninstall.exe&quot; &quot;/v:1.23&quot;", values);
            // Three Dir subkeys are expected: two for the terminals' indicators folders and one
            // for the per-user folder.
            Assert.Equal(3, Directory.GetDirectories(Path.Combine(entry, "files")).Length);
        }

        [Fact]
        public void ErrorPathsGiveTheirExitCodes()
        {
            var setup = Path.Combine(TestFolders.BinDir, "Installer.exe");

            // Without .NET Framework's registration nothing can be installed.
            TestFolders.RegisterDotNet(null);
            this.folders.MakeTerminal(new string('A', 32));
            Assert.Equal((int)InstallerResultCode.PreconditionsAreNotMet, this.RunInstaller(setup));

            // The program without a package appended.
            Assert.Equal((int)InstallerResultCode.ErrorUnexpected, this.RunInstaller(Path.Combine(TestFolders.BinDir, "NoPackage", "Installer.exe")));

            // With no terminal at all, silent mode succeeds and installs nothing.
            TestFolders.RegisterDotNet(394254);
            // Deleting the whole MetaQuotes tree leaves no terminal to find.
            Directory.Delete(Path.Combine(this.folders.AppData, "MetaQuotes"), true);
            Assert.Equal((int)InstallerResultCode.NoError, this.RunInstaller(setup));
            Assert.False(Directory.Exists(this.folders.PerUserDir));
        }

        private int RunInstaller(string exe)
        {
            // /s selects silent mode. UseShellExecute must be false for EnvironmentVariables to
            // take effect.
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" /s") { UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = this.folders.Root;
            // With the XDG variables removed, folders derived from them fall back to HOME, so all
            // output lands under the test root.
            psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            psi.EnvironmentVariables.Remove("XDG_DATA_HOME");
            using (var p = Process.Start(psi))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}
