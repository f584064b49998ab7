/*
 * Checks that InstallPackageReader.Read turns a zip's top folder into a software name and version
 * text and picks the main indicator. It also checks that Read returns null when either the top
 * folder entry or the main indicator entry is absent. Each zip is built from empty entries in the
 * per-test folder.
 */
namespace Installer.Tests
{
    using System.IO;
    using System.IO.Compression;
    using Xunit;

    public class InstallPackageReaderTests
    {
        private readonly TestFolders folders = new TestFolders();

        [Theory]
        [InlineData("CR1-1.23/", "1.23")]
        [InlineData("CR1-ja-1.23A-20200101-120000/", "1.23A")]
        [InlineData("CR1-2.0-20200101/", "2.0")]
        public void ReadsTheTopFolderAndTheMainIndicator(string topFolder, string versionText)
        {
            // The zip holds the folder entry plus two indicator entries, and only the main one,
            // not the subwindow one, must be reported.
            var package = InstallPackageReader.Read(this.MakeZip(topFolder, topFolder + "CR1-ja.ex4", topFolder + "CR1-subwin-ja.ex4"));

            Assert.Equal("CR1", package.SoftwareName);
            Assert.Equal(versionText, package.VersionText);
            Assert.Equal("CR1-ja.ex4", package.IndicatorFileName);
        }

        [Theory]
        [InlineData("CR1-1.23/CR1-ja.ex4")]
        [InlineData("CR1-1.23/", "CR1-1.23/CR1-subwin-ja.ex4")]
        public void APartMissingGivesNull(params string[] entries)
        {
            // The first case lacks the folder entry, and the second lacks CR1-ja.ex4.
            Assert.Null(InstallPackageReader.Read(this.MakeZip(entries)));
        }

        private string MakeZip(params string[] entries)
        {
            // The name is fixed, and Create mode refuses a file that already exists, so MakeZip
            // can run only once per TestFolders root.
            var path = Path.Combine(this.folders.Root, "package.zip");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (var entry in entries)
                {
                    zip.CreateEntry(entry);
                }
            }

            return path;
        }
    }
}
