/*
 * Exercises Form1 end to end on real folders: each test builds terminal folders with TestFolders,
 * finds them through MT4Finder, shows the window and clicks its buttons with PerformClick. Message
 * boxes are modal and would block the click, so MessageBoxCloser answers them from a timer that
 * still ticks inside the box's message loop, and counts them. Results are read back from installed
 * files and from the log WaitForStubsLog returns, which records what the form launched.
 */
namespace Installer.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Drives the installer window through its buttons, under an X display (Xvfb). The package is
    /// this test's Installer.exe, as Program finds it.
    /// </summary>
    public class Form1Tests
    {
        /// <summary>
        /// Read once for the class from the path Program uses, so every test installs the same
        /// package.
        /// </summary>
        private static readonly InstallPackageReader.InstallPackage Package = InstallPackageReader.Read(Program.InstallPackagePath);

        private readonly TestFolders folders = new TestFolders();

        [Fact]
        public void EasyInstallationInstallsIntoEveryTerminal()
        {
            // Only the first terminal has SynchroChart_Line, at 2.3, which is not below the fixed
            // version, so no question box appears and only the success box is counted.
            var terminals = new[] { this.folders.MakeTerminal(new string('A', 32)), this.folders.MakeTerminal(new string('B', 32)) };
            TestFolders.WriteEx4(Path.Combine(TestFolders.IndicatorsDir(terminals[0]), "SynchroChart_Line.ex4"), "2.3");

            using (var form = ShowForm(MT4Finder.Run(Package.IndicatorFileName)))
            using (var boxes = new MessageBoxCloser())
            {
                Assert.True(Find<Panel>(form, "panelInitialPage").Visible);
                Find<Button>(form, "buttonEasyInstallation").PerformClick();

                // Form1 closes itself at the end of InstallCore, so the form is already disposed
                // when PerformClick returns.
                Assert.Equal(1, boxes.Count);
                Assert.True(form.IsDisposed);
            }

            foreach (var terminal in terminals)
            {
                Assert.True(File.Exists(Path.Combine(TestFolders.IndicatorsDir(terminal), "CR1-ja.ex4")));
            }

            // Two entries are awaited: explorer.exe selecting the read-me and the licence key tool
            // starting.
            var log = this.folders.WaitForStubsLog(2);
            Assert.Contains(log, l => l.StartsWith("explorer.exe stand-in asked to open: /select,") && l.EndsWith("CR1_ReadMe.pdf"));
            Assert.Contains(log, l => l.StartsWith("licence key tool stand-in started"));
        }

        [Fact]
        public void ExpertInstallationInstallsIntoTheCheckedTerminalsOnly()
        {
            var older = this.folders.MakeTerminal(new string('A', 32));
            // CR1 1.10 gives the row text 1.010 checked below, and SynchroChart_Line 2.2 is below
            // 2.3, so the question box appears.
            TestFolders.WriteEx4(Path.Combine(TestFolders.IndicatorsDir(older), "CR1-ja.ex4"), "1.10");
            TestFolders.WriteEx4(Path.Combine(TestFolders.IndicatorsDir(older), "SynchroChart_Line.ex4"), "2.2");
            var other = this.folders.MakeTerminal(new string('B', 32));

            using (var form = ShowForm(MT4Finder.Run(Package.IndicatorFileName)))
            using (var boxes = new MessageBoxCloser())
            {
                Find<Button>(form, "buttonExpertInstallation").PerformClick();
                Assert.True(Find<Panel>(form, "panelListPage").Visible);
                // Sorting by name makes items[0] the older terminal (A) and items[1] the other
                // (B), whatever order MT4Finder returns.
                var items = Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().OrderBy(i => i.Text).ToArray();
                Assert.Equal(new[] { new string('A', 32), "1.010", new string('B', 32), "---" }, items.SelectMany(i => new[] { i.Text, i.SubItems[1].Text }));
                Assert.All(items, i => Assert.True(i.Checked));

                Find<Button>(form, "buttonUnselectAll").PerformClick();
                Assert.All(items, i => Assert.False(i.Checked));
                Find<Button>(form, "buttonSelectAll").PerformClick();
                Assert.All(items, i => Assert.True(i.Checked));

                // Unchecking B leaves only the older terminal as a target.
                items[1].Checked = false;
                Find<Button>(form, "buttonInstall").PerformClick();

                // The success box, then the question about the old SynchroChart_Line.
                Assert.Equal(2, boxes.Count);
            }

            Assert.True(File.Exists(Path.Combine(TestFolders.IndicatorsDir(older), "CR1-subwin-ja.ex4")));
            // B's indicators folder stays empty, showing that unchecked rows are skipped.
            Assert.Empty(Directory.GetFiles(TestFolders.IndicatorsDir(other)));
            // The log must include the SynchroChart_Line page, opened because the closer answered
            // the question with Yes.
            Assert.Contains("SynchroChart_Line", string.Join("\n", this.folders.WaitForStubsLog(3)));
        }

        [Fact]
        public void WithNoTerminalTheWindowOffersPortableTerminalsAndMetaTrader4()
        {
            // No box is expected here, so no MessageBoxCloser runs.
            using (var form = ShowForm(new MT4Finder.MT4Installation[0]))
            {
                Assert.True(Find<Panel>(form, "panelNoMT4Page").Visible);
                Assert.False(Find<Panel>(form, "panelInitialPage").Visible);

                Find<Button>(form, "buttonTellMeHowToGetMT4").PerformClick();
                // Exactly one entry is expected: the download page handed to explorer.exe.
                Assert.Contains("download", this.folders.WaitForStubsLog(1).Single());

                Find<Button>(form, "buttonIHavePortableInstallations").PerformClick();
                Assert.True(Find<Panel>(form, "panelListPage").Visible);
                Assert.Empty(Find<ListView>(form, "listView1").Items);
            }
        }

        private static Form1 ShowForm(MT4Finder.MT4Installation[] mt4s)
        {
            // Shown modelessly with one DoEvents pass, so the panels report their visibility
            // before the test reads them.
            var form = new Form1(Package, mt4s, new InstallationInfoWriter("CR1", Package.VersionText, "soldanor"));
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Searches nested controls too; Single throws, failing the test, if the name is missing or
        /// repeated.
        /// </summary>
        private static T Find<T>(Form form, string name)
            where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Answers each message box that opens on this thread with Yes (OK where it has no Yes).
        /// </summary>
        private sealed class MessageBoxCloser : IDisposable
        {
            /// <summary>
            /// Each answered box is recorded once, so one that stays open across ticks is neither
            /// answered nor counted twice.
            /// </summary>
            private readonly HashSet<Form> seen = new HashSet<Form>();

            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, including inside a modal dialog's
            /// loop, which is how it reaches boxes opened by the clicked code.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 100 };

            public MessageBoxCloser()
            {
                this.timer.Tick += (s, e) =>
                {
                    // seen.Add returns false for a known form, so the filter both skips and
                    // records; ToArray takes a snapshot before setting DialogResult closes forms
                    // and changes OpenForms.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && this.seen.Add(f)).ToArray())
                    {
                        box.DialogResult = DialogResult.Yes;
                    }
                };
                this.timer.Start();
            }

            /// <summary>
            /// Counts boxes answered, not boxes merely open.
            /// </summary>
            public int Count => this.seen.Count;

            /// <summary>
            /// Disposing the timer stops the ticks, so boxes opened afterwards go unanswered.
            /// </summary>
            public void Dispose() => this.timer.Dispose();
        }
    }
}
