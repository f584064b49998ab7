/*
 * Runs the installer window as a small page flow. The constructor fills the terminal list from the
 * installations found beforehand and opens either the method-choice page or the no-terminal page;
 * buttons then switch pages or start an install. The easy path (every found terminal) and the list
 * path (checked rows only) both go through Install. While MT4 runs, Install parks the targets in
 * pendingTargets and shows the warning page, whose button later hands those same targets to
 * InstallCore. InstallCore runs the engine, verifies the written files through the shared
 * InstallationInfoWriter, reports one outcome, may offer the SynchroChart_Line page, starts the
 * licence tool if one was returned, and closes the window.
 */
namespace Installer
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The installer window: its pages are panels shown one at a time, and every text, font and
    /// caption comes from Program.Resources.
    /// </summary>
    internal partial class Form1 : Form
    {
        /// <summary>
        /// Handed to explorer.exe through OpenWithShell when the no-terminal page's help button is
        /// clicked.
        /// </summary>
        private const string MT4DownloadPageUrl = "https://www.metatrader4.com/en/download";

        /// <summary>
        /// Opened only when the user answers Yes to the question about an older SynchroChart_Line
        /// after an install.
        /// </summary>
        private const string SynchroChartLinePageUrl = "https://duckduckgo.com/?q=SynchroChart_Line";

        /// <summary>
        /// SynchroChart_Line versions below this one freeze CR1.
        /// </summary>
        private static readonly Version SynchroChartLineFixedVersion = new Version(2, 3);

        /// <summary>
        /// Only the software name, version text and indicator file name are read here, for captions
        /// and for checking folders added by hand.
        /// </summary>
        private readonly InstallPackageReader.InstallPackage package;

        /// <summary>
        /// The easy path installs into all of these, ignoring the list page, so rows unchecked
        /// there are still installed to by the easy button.
        /// </summary>
        private readonly MT4Finder.MT4Installation[] mt4s;

        /// <summary>
        /// The same instance is passed to InstallerEngine.Install and then asked to Verify and list
        /// FailedFiles, so both steps see one record of written files.
        /// </summary>
        private readonly InstallationInfoWriter iiw;

        /// <summary>
        /// The targets of the install that waits for MT4 to close.
        /// </summary>
        private MT4Finder.MT4Installation[] pendingTargets;

        /// <summary>
        /// InitializeComponent must run first because ApplyResources and AddListItem write to the
        /// controls it creates.
        /// </summary>
        public Form1(InstallPackageReader.InstallPackage package, MT4Finder.MT4Installation[] mt4s, InstallationInfoWriter iiw)
        {
            this.package = package;
            this.mt4s = mt4s;
            this.iiw = iiw;
            this.InitializeComponent();
            this.ApplyResources();

            foreach (var mt4 in mt4s)
            {
                this.AddListItem(mt4);
            }

            // With an empty array (Length 0) the window opens on the no-terminal page instead of
            // the method choice.
            this.ShowPage(mt4s.Length > 0 ? this.panelInitialPage : this.panelNoMT4Page);
        }

        /// <summary>
        /// The designer sets no captions, so every text and font comes from here. Two texts are
        /// format strings: the title takes the software name as {0}, and the install button takes
        /// the name and version text as {0} and {1}.
        /// </summary>
        private void ApplyResources()
        {
            var r = Program.Resources;
            this.Text = r.Form1_Title;
            this.labelInstallMethodTitle.Text = string.Format(r.Form1_InitialPageTitleHowDoYouWantToInstall, this.package.SoftwareName);
            this.labelInstallMethodTitle.Font = r.Form1_labelInstallMethodTitle_Font;
            this.buttonEasyInstallation.Text = r.Form1_InitialPageEasyInstallationButton;
            this.buttonEasyInstallation.Font = r.Form1_InitialPageInstallationButtons_Font;
            this.labelEasyInstallationDescriptions.Text = r.Form1_InitialPageEasyInstallationDescription;
            this.labelEasyInstallationDescriptions.Font = r.Form1_labelEasyInstallationDescriptions_Font;
            this.buttonExpertInstallation.Text = r.Form1_InitialPageExpertInstallationButton;
            this.buttonExpertInstallation.Font = r.Form1_InitialPageInstallationButtons_Font;
            this.labelNoMT4Found.Text = r.Form1_labelNoMT4Found_Text;
            this.labelNoMT4Found.Font = r.Form1_labelNoMT4Found_Font;
            this.buttonIHavePortableInstallations.Text = r.Form1_buttonIHavePortableInstallations_Text;
            this.buttonIHavePortableInstallations.Font = r.Form1_buttonIHavePortableInstallations_Font;
            this.buttonTellMeHowToGetMT4.Text = r.Form1_buttonTellMeHowToGetMT4_Text;
            this.buttonTellMeHowToGetMT4.Font = r.Form1_buttonTellMeHowToGetMT4_Font;
            this.label1.Text = r.Form1_label1_Text;
            this.label1.Font = r.Form1_label1_Font;
            this.listView1.Font = r.Form1_listview1_Font;
            this.columnHeader1.Text = r.Form1_columnHeader1_Text;
            this.columnHeader4.Text = r.Form1_columnHeader4_Text;
            this.buttonSelectAll.Text = r.Form1_buttonSelectAll_Text;
            this.buttonUnselectAll.Text = r.Form1_buttonUnselectAll_Text;
            this.buttonManuallyAddAnotherInstallation.Text = r.Form1_buttonManuallyAddAnotherInstallation_Text;
            this.buttonManuallyAddAnotherInstallation.Font = r.Form1_buttonManuallyAddAnotherInstallation_Font;
            this.buttonInstall.Text = string.Format(r.Form1_buttonInstall_Text, this.package.SoftwareName, this.package.VersionText);
            this.buttonInstall.Font = r.Form1_buttonInstall_Font;
            this.label2.Text = r.Form1_label2_Text;
            this.label2.Font = r.Form1_label2_Font;
            this.buttonIgnoreMt4Running.Text = r.Form1_buttonIgnoreMt4Running_Text;
        }

        /// <summary>
        /// All four pages are docked to fill the same area, so exactly the panel passed in stays
        /// visible; a panel outside this list would leave every page hidden.
        /// </summary>
        private void ShowPage(Panel page)
        {
            foreach (var p in new[] { this.panelInitialPage, this.panelNoMT4Page, this.panelListPage, this.panelMT4IsRunningPage })
            {
                p.Visible = p == page;
            }
        }

        /// <summary>
        /// Tag keeps the installation so the install and duplicate checks can read it back from the
        /// row; new rows start checked.
        /// </summary>
        private void AddListItem(MT4Finder.MT4Installation mt4)
        {
            var item = new ListViewItem(mt4.Name) { Tag = mt4, Checked = true };
            // The ?. yields a null Version when the terminal has no CR1, and ToString(true)
            // receives that null; in the tests a CR1 of 1.10 shows as 1.010 and a missing one as
            // ---.
            item.SubItems.Add((mt4.CR1?.Version).ToString(true));
            this.listView1.Items.Add(item);
        }

        private void SetAllChecked(bool isChecked)
        {
            foreach (ListViewItem item in this.listView1.Items)
            {
                item.Checked = isChecked;
            }
        }

        /// <summary>
        /// Every box carries the application title as its caption; only the Yes/No question uses
        /// the returned result.
        /// </summary>
        private static DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, Program.Resources.AppTitle, buttons, icon);

        /// <summary>
        /// Web pages and the read-me's folder open through the Windows shell.
        /// </summary>
        private static void OpenWithShell(string arguments)
        {
            // The using releases the returned Process handle at once without waiting for
            // explorer.exe.
            using (Process.Start("explorer.exe", arguments))
            {
                // no-op
            }
        }

        /// <summary>
        /// Installs into every found installation, whatever the list's check boxes say.
        /// </summary>
        private void buttonEasyInstallation_Click(object sender, EventArgs e) => this.Install(this.mt4s);

        private void buttonExpertInstallation_Click(object sender, EventArgs e) => this.ShowPage(this.panelListPage);

        /// <summary>
        /// From the no-terminal page the list starts empty, so rows come only from adding folders
        /// by hand.
        /// </summary>
        private void buttonIHavePortableInstallations_Click(object sender, EventArgs e) => this.ShowPage(this.panelListPage);

        private void buttonTellMeHowToGetMT4_Click(object sender, EventArgs e) => OpenWithShell(MT4DownloadPageUrl);

        private void buttonSelectAll_Click(object sender, EventArgs e) => this.SetAllChecked(true);

        private void buttonUnselectAll_Click(object sender, EventArgs e) => this.SetAllChecked(false);

        private void buttonManuallyAddAnotherInstallation_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // RunForPortable returns null for a folder it does not accept, which ends in a
            // warning; an accepted folder is then compared by exact MT4Directory string equality
            // with every row, checked or not.
            var mt4 = MT4Finder.RunForPortable(this.package.IndicatorFileName, this.folderBrowserDialog1.SelectedPath);
            if (mt4 == null)
            {
                ShowMessage(Program.Resources.NotValidMT4Installation, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (this.listView1.Items.Cast<ListViewItem>().Any(i => ((MT4Finder.MT4Installation)i.Tag).MT4Directory == mt4.MT4Directory))
            {
                ShowMessage(Program.Resources.MT4InstallationAlreadyAdded, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // A new folder becomes a checked row like the found ones.
                this.AddListItem(mt4);
            }
        }

        /// <summary>
        /// Collects the Tag of each checked row in list order; with nothing checked an empty array
        /// reaches Install.
        /// </summary>
        private void buttonInstall_Click(object sender, EventArgs e) =>
            this.Install((from ListViewItem i in this.listView1.Items where i.Checked select (MT4Finder.MT4Installation)i.Tag).ToArray());

        /// <summary>
        /// Install always fills pendingTargets before showing this page, so the targets are the
        /// ones chosen when the install was first asked for.
        /// </summary>
        private void buttonIgnoreMt4Running_Click(object sender, EventArgs e) => this.InstallCore(this.pendingTargets);

        /// <summary>
        /// Installs nothing while MT4 runs; the user closes MT4 and installs again, or continues anyway.
        /// </summary>
        private void Install(MT4Finder.MT4Installation[] targets)
        {
            // The targets are kept in a field because the choice to go on arrives later, from a
            // separate button click.
            if (InstallerEngine.IsMT4Running())
            {
                this.pendingTargets = targets;
                this.ShowPage(this.panelMT4IsRunningPage);
                return;
            }

            this.InstallCore(targets);
        }

        /// <summary>
        /// Only one of the missing-files, missing-manual and success boxes appears; the
        /// SynchroChart_Line question, licence tool and closing follow in every case except an
        /// engine exception.
        /// </summary>
        private void InstallCore(MT4Finder.MT4Installation[] targets)
        {
            var r = Program.Resources;
            string readMeFilePath;
            string licenseKeyToolFilePath;
            try
            {
                // Only each target's directory is passed; the engine returns the read-me and
                // licence-tool paths through out parameters.
                InstallerEngine.Install(
                    Program.InstallPackagePath,
                    (from mt4 in targets select mt4.MT4Directory).ToArray(),
                    this.iiw,
                    out readMeFilePath,
                    out licenseKeyToolFilePath);
            }
            catch
            {
                // Returns before Close, so after a failure the window stays open on its current
                // page and the user can try again.
                ShowMessage(r.InstallationFailure, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Verification is checked before the read-me, so missing files take priority over a
            // missing manual; each failed file is listed as directory plus name, one per line
            // after a blank line.
            if (!this.iiw.Verify())
            {
                var failedFiles = from f in this.iiw.FailedFiles select Path.Combine(f.Directory, f.FileName);
                ShowMessage(r.SomeFilesAreMissingPerhapsRemovedBySecuritySoftware + "\r\n\r\n" + string.Join("\r\n", failedFiles), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (!File.Exists(readMeFilePath))
            {
                ShowMessage(r.ManualFileNotFound, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ShowMessage(string.Format(r.InstallationSuccessful, readMeFilePath), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The /select,"path" argument opens the read-me's folder with the file
                // highlighted; the quotes keep a path with spaces as one argument.
                OpenWithShell("/select,\"" + readMeFilePath + "\"");
            }

            // Asked once however many terminals match, and terminals without SynchroChart_Line
            // (null) are skipped: 2.2 < 2.3 triggers the question, 2.3 does not.
            if (targets.Any(mt4 => mt4.SynchroChartLine != null && mt4.SynchroChartLine.Version < SynchroChartLineFixedVersion)
                && ShowMessage(r.BuggySynchroChartLineFound, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                OpenWithShell(SynchroChartLinePageUrl);
            }

            // A null or empty path means there is no licence tool to start.
            if (!string.IsNullOrEmpty(licenseKeyToolFilePath))
            {
                // Starts the licence tool as Program's silent path does, without waiting.
                using (Process.Start(licenseKeyToolFilePath, string.Empty))
                {
                    // no-op
                }
            }

            // Reached on every branch after a successful engine call, including after a warning.
            this.Close();
        }
    }
}
