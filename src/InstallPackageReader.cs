/*
 * Scans the entries of a zip archive for a top-level folder whose name carries a product name and
 * version, and for an indicator file inside a folder, and returns both as an InstallPackage. Later
 * matching entries overwrite earlier ones. Any failure while opening or reading the archive yields
 * null rather than an exception.
 */
namespace Installer
{
    using System.IO.Compression;
    using System.Text.RegularExpressions;

    public class InstallPackageReader
    {
        public static InstallPackage Read(string filePath)
        {
            try
            {
                // Matches only folder entries, which end in a slash. It allows an optional
                // two-letter tag and optional numeric suffixes: "CR1-ja-1.23A/" gives the name
                // "CR1" and the version "1.23A".
                var topDirectoryRegex = new Regex(@"^(CR1)(?:-[a-zA-Z]{2})?-(\d+\.\d+[A-Z]?)(?:-\d{8}(?:-\d{6})?)?[/\\]$");
                // The part after "CR1-" may hold no further hyphen, so "x/CR1-Main.ex4" matches
                // while "x/CR1-subwin-Main.ex4" does not.
                var indicatorFileRegex = new Regex(@"^.+?[/\\](CR1-[^-]+?\.ex4)$", RegexOptions.IgnoreCase);

                string softwareName = null;
                string versionText = null;
                string indicatorFileName = null;
                using (var zipFile = ZipFile.OpenRead(filePath))
                {
                    foreach (var entry in zipFile.Entries)
                    {
                        var m = topDirectoryRegex.Match(entry.FullName);
                        if (m.Success)
                        {
                            softwareName = m.Groups[1].Value;
                            versionText = m.Groups[2].Value;
                        }
                        else
                        {
                            m = indicatorFileRegex.Match(entry.FullName);
                            if (m.Success)
                            {
                                indicatorFileName = m.Groups[1].Value;
                            }
                        }
                    }
                }

                // All three values must have been found; an archive missing any of them is treated
                // like an unreadable one.
                if (softwareName != null && versionText != null && indicatorFileName != null)
                {
                    return new InstallPackage(softwareName, versionText, indicatorFileName);
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        public class InstallPackage
        {
            public InstallPackage(string softwareName, string versionText, string indicatorFileName)
            {
                this.SoftwareName = softwareName;
                this.VersionText = versionText;
                this.IndicatorFileName = indicatorFileName;
            }

            public string SoftwareName { get; }

            public string VersionText { get; }

            public string IndicatorFileName { get; }
        }
    }
}
