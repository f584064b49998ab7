/*
 * Entry point that reads the package embedded in its own executable, finds terminal folders,
 * installs either silently or through the window, and exits with an InstallerResultCode. Silent
 * mode is chosen by a /s argument and installs into every found terminal without asking; otherwise
 * Form1 runs the interactive install. Flush writes the uninstall entry only when the chosen path
 * returns NoError.
 */
namespace Installer
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using global::Installer.MyResources;
    using Microsoft.Win32;

    internal static class Program
    {
        private const string SilentInstallationOption = "/s";

        /// <summary>
        /// The running executable doubles as the package: InstallPackageReader and InstallerEngine
        /// both open this path as a zip archive.
        /// </summary>
        internal static readonly string InstallPackagePath = typeof(Program).Assembly.Location;

        /// <summary>
        /// Chosen once from the culture at start-up; a later culture change does not switch the
        /// text.
        /// </summary>
        private static readonly IMyResources resources = ResourceFactory.Get(CultureInfo.CurrentCulture);

        public static IMyResources Resources => resources;

        public static bool IsSilentMode { get; private set; }

        [STAThread]
        private static void Main(string[] args)
        {
            // Array.IndexOf compares whole arguments case-sensitively, so only an exact "/s"
            // argument enables silent mode.
            IsSilentMode = Array.IndexOf(args, SilentInstallationOption) >= 0;

            var package = InstallPackageReader.Read(InstallPackagePath);
            if (package == null)
            {
                // Environment.Exit does not return, so package is non-null for the rest of Main.
                Environment.Exit((int)InstallerResultCode.ErrorUnexpected);
            }

            var mt4s = MT4Finder.Run(package.IndicatorFileName);
            var iiw = new InstallationInfoWriter(
                @"FX裁量トレード練習ソフト CR1 for MT4 日本語版",
                package.VersionText,
                @"soldanor");

            var result =
                IsSilentMode
                ? DoSilentInstallation(mt4s, iiw)
                : DoGuiInstallation(package, mt4s, iiw);

            if (result == InstallerResultCode.NoError)
            {
                iiw.Flush();
            }

            Environment.Exit((int)result);
        }

        private static InstallerResultCode DoSilentInstallation(MT4Finder.MT4Installation[] mt4s, InstallationInfoWriter iiw)
        {
            // With no terminal found nothing is copied, yet NoError is returned, so Main still
            // writes the uninstall entry.
            if (mt4s.Length == 0)
            {
                return InstallerResultCode.NoError;
            }

            if (InstallerEngine.IsMT4Running())
            {
                return InstallerResultCode.ErrorMT4IsRunning;
            }

            string readMeFilePath;
            string licenseKeyToolFilePath;

            try
            {
                // The repair is tried only when the check fails, and the install stops only when
                // both fail.
                if (!DotNetRegistryChecker.IsDotNet461X86RegistryCorrect() && !DotNetRegistryChecker.FixDotNet461X86Registry())
                {
                    return InstallerResultCode.PreconditionsAreNotMet;
                }

                InstallerEngine.Install(
                    InstallPackagePath,
                    (from mt4 in mt4s select mt4.MT4Directory).ToArray(),
                    iiw,
                    out readMeFilePath,
                    out licenseKeyToolFilePath);

                if (!string.IsNullOrEmpty(licenseKeyToolFilePath))
                {
                    // Starts the license tool without waiting and disposes the process handle at
                    // once. If the file is absent, Process.Start throws and the catch reports
                    // ErrorUnexpected.
                    using (Process.Start(licenseKeyToolFilePath, string.Empty))
                    {
                        // no-op
                    }
                }

                return InstallerResultCode.NoError;
            }
            catch
            {
                return InstallerResultCode.ErrorUnexpected;
            }
        }

        private static InstallerResultCode DoGuiInstallation(InstallPackageReader.InstallPackage package, MT4Finder.MT4Installation[] mt4s, InstallationInfoWriter iiw)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!IsLicenseKeySet())
            {
                MessageBox.Show(resources.LicenseKeyWillBeSentByEmail, resources.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (!DotNetRegistryChecker.IsDotNet461X86RegistryCorrect() && !DotNetRegistryChecker.FixDotNet461X86Registry())
            {
                MessageBox.Show(resources.DotNetX86RegistryMissing, resources.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return InstallerResultCode.PreconditionsAreNotMet;
            }

            Application.Run(new Form1(package, mt4s, iiw));
            // Returns NoError once the window closes, whatever happened inside it.
            return InstallerResultCode.NoError;
        }

        private static bool IsLicenseKeySet()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Selverix-Software\CR1"))
            {
                if (key == null)
                {
                    return false;
                }

                // A value that is missing, not a string, or only whitespace counts as no key.
                return !string.IsNullOrWhiteSpace(key.GetValue(@"{791E9718-2787-4409-9547-1CF4C39CBCF3}") as string);
            }
        }
    }
}
