namespace Installer
{
    using System;
    using System.IO;
    using System.Linq;

    internal class MT4Finder
    {
        public static MT4Installation[] Run(string indicatorBodyFileName)
        {
            var mt4ParentDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                @"MetaQuotes\Terminal");
            if (!Directory.Exists(mt4ParentDir))
            {
                return Array.Empty<MT4Installation>();
            }

            try
            {
                // Only subfolders with a 32-character name and an MQL4\Indicators folder count.
                // The query runs inside the try through ToArray, so an error on any folder yields
                // an empty result instead of a partial one.
                return (from d in Directory.GetDirectories(mt4ParentDir)
                        where Path.GetFileName(d).Length == 32
                            && Directory.Exists(Path.Combine(d, @"MQL4\Indicators"))
                        select MT4Installation.FromTerminalDirectory(d, indicatorBodyFileName, false)).ToArray();
            }
            catch
            {
                return Array.Empty<MT4Installation>();
            }
        }

        public static MT4Installation RunForPortable(string indicatorBodyFileName, string searchRootDir)
        {
            // The pattern has no wildcard, so it matches only a direct subfolder named MQL4.
            // Errors such as a missing search folder are not caught here and reach the caller.
            if (Directory.GetDirectories(searchRootDir, "MQL4").Length == 1)
            {
                return MT4Installation.FromTerminalDirectory(searchRootDir, indicatorBodyFileName, true);
            }
            else
            {
                return null;
            }
        }

        internal class MT4Installation
        {
            public MT4Installation(
                string name,
                string mt4Directory,
                bool isPortableInstallation,
                IndicatorInstallation cr1,
                IndicatorInstallation synchroChartLine)
            {
                this.Name = name;
                this.MT4Directory = mt4Directory;
                this.IsPortableInstallation = isPortableInstallation;
                this.CR1 = cr1;
                this.SynchroChartLine = synchroChartLine;
            }

            public string Name { get; }

            public string MT4Directory { get; }

            public bool IsPortableInstallation { get; }

            public IndicatorInstallation CR1 { get; }

            public IndicatorInstallation SynchroChartLine { get; }

            internal static MT4Installation FromTerminalDirectory(
                string mt4Directory,
                string indicatorBodyFileName,
                bool isPortableInstallation) =>
                new MT4Installation(
                    GetMT4InstallationName(mt4Directory),
                    mt4Directory,
                    isPortableInstallation,
                    IndicatorInstallation.FromTerminalDirectory(mt4Directory, indicatorBodyFileName),
                    IndicatorInstallation.FromTerminalDirectory(mt4Directory, "SynchroChart_Line.ex4"));

            private static string GetMT4InstallationName(string mt4Directory)
            {
                try
                {
                    using (var sr = new StreamReader(Path.Combine(mt4Directory, "origin.txt")))
                    {
                        var line1 = sr.ReadLine();
                        // Takes the last path segment of the first line, so a line holding a full
                        // path such as C:\Terminals\Demo gives "Demo". An empty or whitespace
                        // line, a missing file or a read error falls back to the folder's own
                        // name.
                        return Path.GetFileName(string.IsNullOrWhiteSpace(line1) ? mt4Directory : line1);
                    }
                }
                catch
                {
                    return Path.GetFileName(mt4Directory);
                }
            }
        }

        public class IndicatorInstallation
        {
            public IndicatorInstallation(Version version)
                => this.Version = version;

            public Version Version { get; }

            public static IndicatorInstallation FromTerminalDirectory(
                string mt4Directory,
                string indicatorBodyFileName)
            {
                var mql4IndicatorsDir = Path.Combine(mt4Directory, @"MQL4\Indicators");
                if (!Directory.Exists(mql4IndicatorsDir))
                {
                    return null;
                }

                // Searches the whole Indicators tree, including its subfolders, so a single copy
                // anywhere below it counts.
                var indicatorFiles = Directory.GetFiles(mql4IndicatorsDir, indicatorBodyFileName, SearchOption.AllDirectories);
                if (indicatorFiles.Length == 0)
                {
                    // the indicator was not found.
                    return null;
                }
                else if (indicatorFiles.Length == 1)
                {
                    // just one indicator file found
                    var versionText = GetVersionText(indicatorFiles[0]) ?? string.Empty;

                    var i = 0;
                    // Keeps only the leading digits and dots: "1.23A build" becomes "1.23", which
                    // parses to Major 1 and Minor 23. An empty or single-number prefix makes
                    // Version.Parse throw.
                    while (
                        i < versionText.Length
                        && (char.IsDigit(versionText[i]) || versionText[i] == '.'))
                    {
                        ++i;
                    }

                    try
                    {
                        return new IndicatorInstallation(Version.Parse(versionText.Substring(0, i)));
                    }
                    catch
                    {
                        // failed to parse the version text. so regard it as v0.0
                        return new IndicatorInstallation(new Version(0, 0, 0, 0));
                    }
                }
                else
                {
                    // more than one indicator files found
                    return new IndicatorInstallation(new Version());
                }
            }

            private static string GetVersionText(string indicatorFilePath)
            {
                try
                {
                    using (var reader = new BinaryReader(File.OpenRead(indicatorFilePath)))
                    {
                        // The first three bytes must read E, X and a hyphen. Any other start
                        // returns null, which the caller turns into version 0.0.0.0.
                        if (reader.ReadByte() != 'E')
                        {
                            return null;
                        }

                        if (reader.ReadByte() != 'X')
                        {
                            return null;
                        }

                        if (reader.ReadByte() != '-')
                        {
                            return null;
                        }

                        // Reads up to 64 bytes from this fixed offset as UTF-16 text (at most 32
                        // characters) and strips NUL padding. A file too short for the header
                        // checks throws and yields null.
                        reader.BaseStream.Position = 0x2A8;
                        var bytes = reader.ReadBytes(64);
                        return System.Text.Encoding.Unicode.GetString(bytes).Trim('\0');
                    }
                }
                catch (Exception)
                {
                    // ignore
                    return null;
                }
            }
        }
    }
}
