/*
 * Tests MT4Finder against a fake AppData from TestFolders. Run scans MetaQuotes\Terminal for
 * folders with 32-character names that hold the terminal folders, names each one from origin.txt
 * when present, and reads the version of every indicator it finds. RunForPortable accepts a given
 * folder as a terminal only if it contains the MQL4 indicators folder, and marks it as portable.
 */
namespace Installer.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using Xunit;

    public class MT4FinderTests
    {
        private readonly TestFolders folders = new TestFolders();

        [Fact]
        public void FindsTheTerminalsWith32CharacterNamesAndIndicatorsFolders()
        {
            var named = this.folders.MakeTerminal(new string('A', 32));
            // The expected name is the last folder of this path with the trailing line break
            // dropped.
            File.WriteAllText(Path.Combine(named, "origin.txt"), "C:\\Program Files\\XM MT4\r\n");
            this.folders.MakeTerminal(new string('B', 32));
            // A 31-character name is skipped. The D folder below has only MQL4 and not the rest
            // that MakeTerminal creates, so it is skipped too.
            this.folders.MakeTerminal(new string('C', 31));
            Directory.CreateDirectory(Path.Combine(this.folders.AppData, "MetaQuotes", "Terminal", new string('D', 32), "MQL4"));

            var mt4s = MT4Finder.Run("CR1-ja.ex4");

            Assert.Equal(new[] { new string('B', 32), "XM MT4" }, mt4s.Select(m => m.Name).OrderBy(n => n));
            Assert.All(mt4s, m => Assert.False(m.IsPortableInstallation));
        }

        [Fact]
        public void ReadsTheIndicatorVersions()
        {
            var terminal = this.folders.MakeTerminal(new string('A', 32));
            var indicators = TestFolders.IndicatorsDir(terminal);
            TestFolders.WriteEx4(Path.Combine(indicators, "CR1-ja.ex4"), "1.23A");
            File.WriteAllText(Path.Combine(indicators, "SynchroChart_Line.ex4"), "not a compiled indicator");

            var mt4 = MT4Finder.Run("CR1-ja.ex4").Single();

            Assert.Equal(new Version(1, 23), mt4.CR1.Version);
            Assert.Equal(new Version(0, 0, 0, 0), mt4.SynchroChartLine.Version);
            // No CR2 file exists in the folder, so FromTerminalDirectory gives null.
            Assert.Null(MT4Finder.IndicatorInstallation.FromTerminalDirectory(terminal, "CR2-ja.ex4"));

            // A second copy in a subfolder makes the version the "Multiple" marker.
            Directory.CreateDirectory(Path.Combine(indicators, "old"));
            TestFolders.WriteEx4(Path.Combine(indicators, "old", "CR1-ja.ex4"), "1.10");
            // new Version() is 0.0, which the MetaTrader format prints as "Multiple".
            Assert.Equal(new Version(), MT4Finder.Run("CR1-ja.ex4").Single().CR1.Version);
        }

        [Fact]
        public void APortableTerminalIsAFolderWithAnMQL4Folder()
        {
            var portable = Path.Combine(this.folders.Root, "Portable MT4");
            Directory.CreateDirectory(TestFolders.IndicatorsDir(portable));
            TestFolders.WriteEx4(Path.Combine(TestFolders.IndicatorsDir(portable), "CR1-ja.ex4"), "1.2");

            var mt4 = MT4Finder.RunForPortable("CR1-ja.ex4", portable);

            Assert.Equal("Portable MT4", mt4.Name);
            Assert.True(mt4.IsPortableInstallation);
            Assert.Equal(new Version(1, 2), mt4.CR1.Version);
            // The root itself has no MQL4 folder, so it is not taken for a terminal.
            Assert.Null(MT4Finder.RunForPortable("CR1-ja.ex4", this.folders.Root));
        }
    }
}
