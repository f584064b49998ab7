/*
 * Records the files an installation copied and then writes an uninstall entry for them under the
 * current user's registry. Files are added one at a time through AddFile, and Verify checks that
 * they still exist on disk, gathering the missing ones in FailedFiles. Flush writes the display
 * name, version, publisher, the optional uninstall command and a per-directory file list under a
 * key named after AppGuid. Flush swallows every exception, so a registry failure leaves the entry
 * partly written or absent without telling the caller.
 */
namespace Installer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Microsoft.Win32;

    internal class InstallationInfoWriter
    {
        /// <summary>
        /// Also names the per-user application folder that InstallerEngine copies into, so the
        /// registry key and that folder share this identifier.
        /// </summary>
        internal const string AppGuid = "{DB3105BD-8459-4157-B299-0923D945F855}";

        private const string UninstallInfoKeyName = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

        private readonly List<InstalledFileInfo> installedFiles =
            new List<InstalledFileInfo>();

        private readonly List<InstalledFileInfo> failedFiles =
            new List<InstalledFileInfo>();

        public InstallationInfoWriter(
            string appName,
            string version,
            string publisherName)
        {
            this.AppName = appName;
            this.Version = version;
            this.PublisherName = publisherName;
        }

        public string AppName { get; }

        public string Version { get; }

        public string PublisherName { get; }

        public string UninstallerCommandLine { get; set; }

        public IEnumerable<InstalledFileInfo> InstalledFiles => this.installedFiles;

        public IEnumerable<InstalledFileInfo> FailedFiles => this.failedFiles;

        /// <summary>
        /// Splits the path so that files can later be grouped by folder; duplicate paths are kept
        /// and are written twice.
        /// </summary>
        public void AddFile(string pathToInstalledFile)
        {
            var directory = Path.GetDirectoryName(pathToInstalledFile);
            var fileName = Path.GetFileName(pathToInstalledFile);
            this.installedFiles.Add(new InstalledFileInfo(directory, fileName));
        }

        /// <summary>
        /// failedFiles is never cleared, so each call adds the files missing at that moment to
        /// those found by earlier calls. The result is true only while no call has found a missing
        /// file.
        /// </summary>
        public bool Verify()
        {
            foreach (var ifi in this.installedFiles)
            {
                if (!File.Exists(Path.Combine(ifi.Directory, ifi.FileName)))
                {
                    this.failedFiles.Add(ifi);
                }
            }

            return this.failedFiles.Count == 0;
        }

        public void Flush()
        {
            try
            {
                // CreateSubKey opens the key when it already exists, so values with the same names
                // from an earlier run under this identifier are overwritten.
                using (var uninstallSubkey = Registry.CurrentUser.CreateSubKey(UninstallInfoKeyName + '\\' + AppGuid))
                {
                    if (uninstallSubkey == null)
                    {
                        return;
                    }

                    uninstallSubkey.SetValue("DisplayName", this.AppName);
                    uninstallSubkey.SetValue("DisplayVersion", this.Version);
                    uninstallSubkey.SetValue("Publisher", this.PublisherName);
                    // Stays null unless Install managed to copy the uninstaller; then no
                    // UninstallString is written, as the registry takes no null value.
                    if (this.UninstallerCommandLine != null)
                    {
                        uninstallSubkey.SetValue("UninstallString", this.UninstallerCommandLine);
                    }

                    this.FlushFilesPart(uninstallSubkey);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // no-op
            }
            catch
            {
                // no-op
            }
        }

        private void FlushFilesPart(RegistryKey rootKey)
        {
            // GroupBy keeps the order in which each directory first appeared and compares paths
            // case-sensitively. Files A\x, A\y and B\x give Dir0 with Path A, File0 x and File1 y,
            // and Dir1 with Path B and File0 x.
            var directories = from f in this.installedFiles group f by f.Directory;
            using (var dirsSubkey = rootKey.CreateSubKey("Files"))
            {
                if (dirsSubkey == null)
                {
                    return;
                }

                var dirIndex = 0;
                foreach (var d in directories)
                {
                    using (var fileListSubkey = dirsSubkey.CreateSubKey("Dir" + dirIndex.ToString()))
                    {
                        if (fileListSubkey == null)
                        {
                            continue;
                        }

                        fileListSubkey.SetValue("Path", d.Key);
                        var fileIndex = 0;
                        foreach (var f in d)
                        {
                            fileListSubkey.SetValue("File" + fileIndex.ToString(), f.FileName);
                            ++fileIndex;
                        }
                    }

                    ++dirIndex;
                }
            }
        }

        public class InstalledFileInfo
        {
            public InstalledFileInfo(
                string directory,
                string fileName)
            {
                this.Directory = directory;
                this.FileName = fileName;
            }

            public string Directory { get; }

            public string FileName { get; }
        }
    }
}
