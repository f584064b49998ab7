/*
 * Unpacks the installer's own archive into a fresh temporary folder. It then copies a fixed set of
 * indicator, tool and document files from the archive's single top-level folder into a per-user
 * application folder and into the indicator folder of each given terminal directory. Every
 * successful copy is reported to the InstallationInfoWriter, which also receives the uninstaller
 * command line once the uninstaller itself was copied. IOExceptions are absorbed per destination,
 * while other exceptions leave Install after the temporary-folder cleanup runs.
 */
namespace Installer
{
    using System;
    using System.IO;
    using System.Linq;
    using System.IO.Compression;
    using System.Diagnostics;
    using System.Threading;

    internal static class InstallerEngine
    {
        private const string ReadMeFileName = "CR1_ReadMe.pdf";

        private const string LicenseToolFileName = "CR1-for-MT4-LicenseKeyTool-ja.exe";

        private const string LicenseToolFileNameObsolete = "CR1-for-MT4-LicenseKeyTool.exe";

        private const string TradePanelFileName = "CR1TradePanel-mt4-ja.exe";

        private const string IndicatorOrderChangerFileName = "CR1-IOC-mt4-ja.exe";

        public static void Install(
            string installPackageFilePath,
            string[] installationTargetDirectories,
            InstallationInfoWriter iiw,
            out string readMeFileFullPath,
            out string licenseToolFileFullPath)
        {
            var tempDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            readMeFileFullPath = null;
            licenseToolFileFullPath = null;
            try
            {
                // ZipArchive takes ownership of the file stream and closes it when disposed, so
                // the package file is released before copying starts.
                using (var installPackageArchive = new ZipArchive(File.OpenRead(installPackageFilePath)))
                {
                    installPackageArchive.ExtractToDirectory(tempDir);
                }

                // Assumes the archive has one top-level folder holding at least one .ex4 file;
                // otherwise this throws before any copy. The names are ordered as Windows
                // lists them (case-insensitive), so the main indicator comes before its subwin file.
                var subDirName = Directory.GetDirectories(tempDir)[0];
                var indicatorBodyFileName = Path.GetFileName(Directory.GetFiles(subDirName, "*.ex4").OrderBy(f => f, StringComparer.OrdinalIgnoreCase).First());
                var indicatorBodyFileNameParts = indicatorBodyFileName.Split(new[] { '-' });
                // Inserts "subwin" after the first hyphen-separated part: "CR1-Main.ex4" splits
                // into "CR1" and "Main.ex4" and becomes "CR1-subwin-Main.ex4".
                var indicatorSubwinBodyFileName =
                    indicatorBodyFileNameParts[0]
                    + "-subwin-"
                    + string.Join("-", indicatorBodyFileNameParts.Skip(1));

                try
                {
                    var destDir = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        @"SelverixSoftware\" + InstallationInfoWriter.AppGuid);
                    Directory.CreateDirectory(destDir);

                    // This first CopyFiles call sets the out paths, but each later call for a
                    // target directory overwrites them. The caller therefore sees the paths inside
                    // the last directory whose copies reached those assignments.
                    CopyFiles(iiw, subDirName, indicatorBodyFileName, destDir, indicatorSubwinBodyFileName, out readMeFileFullPath, out licenseToolFileFullPath);

                    var uninstallerPath = Path.Combine(destDir, "Uninstall.exe");
                    CopyFileCore(iiw, Path.Combine(subDirName, "Uninstall.exe"), uninstallerPath);
                    // Set only after the uninstaller copy returned; an IOException from any
                    // earlier copy skips this line and leaves the command line null.
                    iiw.UninstallerCommandLine = '"' + uninstallerPath + "\" \"/v:" + iiw.Version + '"';
                }
                catch (IOException)
                {
                    // no-op
                }

                // Each terminal directory has its own try, so an IOException in one, such as a
                // missing indicator folder, stops only that directory's remaining copies, and the
                // loop moves on.
                foreach (var targetDir in installationTargetDirectories)
                {
                    try
                    {
                        var indicatorDir = Path.Combine(targetDir, "MQL4", "Indicators");
                        CopyFiles(iiw, subDirName, indicatorBodyFileName, indicatorDir, indicatorSubwinBodyFileName, out readMeFileFullPath, out licenseToolFileFullPath);

                        try
                        {
                            // Reached only after all copies into this directory succeeded.
                            // File.Delete does nothing when the file is absent, and any other
                            // failure here is ignored.
                            File.Delete(Path.Combine(indicatorDir, LicenseToolFileNameObsolete));
                        }
                        catch
                        {
                            // no-op
                        }
                    }
                    catch (IOException)
                    {
                        // no-op
                    }
                }
            }
            finally
            {
                // Tries the recursive delete up to three times, waiting one second after each
                // failure. After the third failure the folder stays on disk and no exception
                // escapes.
                var retriesLeft = 3;
                while (retriesLeft > 0)
                {
                    try
                    {
                        Directory.Delete(tempDir, true);
                        break;
                    }
                    catch
                    {
                        Thread.Sleep(1000);
                        --retriesLeft;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the six files in a fixed order, and a copy that throws stops the rest, so only
        /// the files before it are recorded. Both out paths are assigned before their copy runs, so
        /// they are set even when that copy then throws.
        /// </summary>
        private static void CopyFiles(
            InstallationInfoWriter iiw,
            string subDirectoryName,
            string indicatorBodyFileName,
            string indicatorDirectory,
            string indicatorSubwinBodyFileName,
            out string readMeFileFullPath,
            out string licenseToolFileFullPath)
        {
            CopyFileCore(
                iiw,
                Path.Combine(subDirectoryName, indicatorBodyFileName),
                Path.Combine(indicatorDirectory, indicatorBodyFileName));

            CopyFileCore(
                iiw,
                Path.Combine(subDirectoryName, indicatorSubwinBodyFileName),
                Path.Combine(indicatorDirectory, indicatorSubwinBodyFileName));

            CopyFileCore(
                iiw,
                Path.Combine(subDirectoryName, TradePanelFileName),
                Path.Combine(indicatorDirectory, TradePanelFileName));

            readMeFileFullPath = Path.Combine(indicatorDirectory, ReadMeFileName);
            CopyFileCore(
                iiw,
                Path.Combine(subDirectoryName, ReadMeFileName),
                readMeFileFullPath);

            licenseToolFileFullPath = Path.Combine(indicatorDirectory, LicenseToolFileName);
            CopyFileCore(
                iiw,
                Path.Combine(subDirectoryName, LicenseToolFileName),
                licenseToolFileFullPath);

            CopyFileCore(
                iiw,
                Path.Combine(subDirectoryName, IndicatorOrderChangerFileName),
                Path.Combine(indicatorDirectory, IndicatorOrderChangerFileName));
        }

        private static void CopyFileCore(InstallationInfoWriter iiw, string source, string destination)
        {
            // Overwrites an existing file and records the destination only after the copy
            // returned, so the writer lists only files that were actually copied.
            File.Copy(source, destination, true);
            iiw.AddFile(destination);
        }

        public static bool IsMT4Running()
        {
            var ps = Process.GetProcessesByName("terminal").Concat(Process.GetProcessesByName("terminal.exe")).ToArray();
            if (ps.Length < 1)
            {
                return false;
            }

            try
            {
                foreach (var p in ps)
                {
                    try
                    {
                        // A process counts only when its main module's file description contains
                        // "MetaTrader" (case-sensitive). Reading the module of some processes can
                        // throw, and such processes are skipped.
                        if (p?.MainModule?.FileVersionInfo?.FileDescription?.Contains("MetaTrader") ?? false)
                        {
                            return true;
                        }
                    }
                    catch
                    {
                        // no-op
                    }
                }

                return false;
            }
            finally
            {
                // Disposes every fetched process, including on the early return from inside the
                // loop.
                foreach (var p in ps)
                {
                    p.Dispose();
                }
            }
        }
    }
}
