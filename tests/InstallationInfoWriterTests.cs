/*
 * Exercises InstallationInfoWriter against the real current-user registry. Verify reports added
 * files that no longer exist on disk. Flush writes the uninstall entry's display values plus a
 * Files subtree of Dir subkeys that group the added files by folder. Each Flush test deletes the
 * entry key in finally, so the next run starts without a leftover key.
 */
namespace Installer.Tests
{
    using System.IO;
    using System.Linq;
    using Microsoft.Win32;
    using Xunit;

    public class InstallationInfoWriterTests
    {
        /// <summary>
        /// This is the same path Flush writes, built from the writer's own AppGuid so the tests
        /// follow any change to it.
        /// </summary>
        private const string EntryKeyName = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\" + InstallationInfoWriter.AppGuid;

        private readonly TestFolders folders = new TestFolders();

        [Fact]
        public void VerifyListsTheFilesThatAreGone()
        {
            var iiw = new InstallationInfoWriter("CR1", "1.23", "soldanor");
            var present = Path.Combine(this.folders.Root, "present.ex4");
            File.WriteAllText(present, string.Empty);
            iiw.AddFile(present);
            Assert.True(iiw.Verify());

            // This file is never created, so Verify turns false and FailedFiles holds just this
            // one entry.
            iiw.AddFile(Path.Combine(this.folders.Root, "quarantined.ex4"));
            Assert.False(iiw.Verify());
            Assert.Equal("quarantined.ex4", iiw.FailedFiles.Single().FileName);
        }

        [Fact]
        public void FlushWritesTheUninstallEntryWithTheFilesByFolder()
        {
            var iiw = new InstallationInfoWriter("CR1", "1.23", "soldanor") { UninstallerCommandLine = "\"Uninstall.exe\" \"/v:1.23\"" };
            // Two folders share one file name. The expected result is Dir0 = /a with File0
            // CR1-ja.ex4 and File1 CR1_ReadMe.pdf in the order they were added, and Dir1 = /b with
            // File0 CR1-ja.ex4.
            iiw.AddFile("/a/CR1-ja.ex4");
            iiw.AddFile("/b/CR1-ja.ex4");
            iiw.AddFile("/a/CR1_ReadMe.pdf");
            try
            {
                iiw.Flush();

                using (var entry = Registry.CurrentUser.OpenSubKey(EntryKeyName))
                {
                    Assert.Equal("CR1", entry.GetValue("DisplayName"));
                    Assert.Equal("1.23", entry.GetValue("DisplayVersion"));
                    Assert.Equal("soldanor", entry.GetValue("Publisher"));
                    Assert.Equal("\"Uninstall.exe\" \"/v:1.23\"", entry.GetValue("UninstallString"));
                    using (var dir0 = entry.OpenSubKey(@"Files\Dir0"))
                    using (var dir1 = entry.OpenSubKey(@"Files\Dir1"))
                    {
                        Assert.Equal(new object[] { "/a", "CR1-ja.ex4", "CR1_ReadMe.pdf" }, new[] { "Path", "File0", "File1" }.Select(n => dir0.GetValue(n)));
                        Assert.Equal(new object[] { "/b", "CR1-ja.ex4" }, new[] { "Path", "File0" }.Select(n => dir1.GetValue(n)));
                    }
                }
            }
            finally
            {
                // Passing false keeps the delete quiet when Flush failed before creating the key,
                // so the real assertion failure is the one reported.
                Registry.CurrentUser.DeleteSubKeyTree(EntryKeyName, false);
            }
        }

        [Fact]
        public void FlushWritesTheFilesWhenTheUninstallerWasNotCopied()
        {
            var iiw = new InstallationInfoWriter("CR1", "1.23", "soldanor");
            iiw.AddFile("/a/CR1-ja.ex4");
            try
            {
                iiw.Flush();

                using (var entry = Registry.CurrentUser.OpenSubKey(EntryKeyName))
                using (var dir0 = entry.OpenSubKey(@"Files\Dir0"))
                {
                    // With UninstallerCommandLine never set, no UninstallString value is written,
                    // yet the file list still is.
                    Assert.Null(entry.GetValue("UninstallString"));
                    Assert.Equal("CR1-ja.ex4", dir0.GetValue("File0"));
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(EntryKeyName, false);
            }
        }
    }
}
