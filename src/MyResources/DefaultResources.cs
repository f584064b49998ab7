/*
 * Supplies the English text and fonts of the installer's messages and window through the
 * IMyResources interface. Every member is virtual, so a derived class can replace single strings
 * or fonts and inherit the rest. Program shows some of these strings in message boxes with
 * AppTitle as the caption, and members prefixed Form1_ are grouped by a control name.
 */
namespace Installer.MyResources
{
    using System.Drawing;

    internal class DefaultResources
        : IMyResources
    {
        public virtual string InstallationFailure =>
            "Installation failed.";

        /// <summary>
        /// The {0} slot makes this a composite format string, so any literal brace added to the
        /// text would have to be doubled. The doubled \r\n sequences produce blank lines in the
        /// dialog.
        /// </summary>
        public virtual string InstallationSuccessful =>
            "Installation succeeded.\r\n\r\nRead and accept the license terms and conditions before using this software.\r\nYou can find the license temrs and conditions in file:\r\n{0}\r\n\r\nIt is assumed that you have accepted the license terms and conditions once you have used the software.\r\nThe file location opens after closing this dialog box.";

        public virtual string NotValidMT4Installation =>
            "This is not a valid MT4 installation.";

        public virtual string MT4InstallationAlreadyAdded =>
            "The location has already been added.";

        public virtual string AppTitle => "CR1";

        public virtual string Form1_Title => "CR1 Installer";

        /// <summary>
        /// This is a composite format with two slots, {0} and {1}. In Windows Forms the ampersand
        /// marks the next letter as the button's keyboard access key and is not displayed.
        /// </summary>
        public virtual string Form1_buttonInstall_Text => "&Install {0} {1} to the checked MT4 installation(s)";

        public virtual string Form1_columnHeader1_Text => "MT4 Directory";

        public virtual string Form1_columnHeader4_Text => "CR1 Version";

        public virtual string Form1_label1_Text => "MT4 installations";

        public virtual string Form1_label2_Text => "MT4 is running. Close all MT4 and retry.";

        public virtual string Form1_buttonManuallyAddAnotherInstallation_Text => "&Add another MT4 installation manually";

        public virtual string Form1_buttonIgnoreMt4Running_Text => "&Continue anyway";

        public virtual string Form1_buttonSelectAll_Text => "&Select all";

        public virtual string Form1_buttonIHavePortableInstallations_Text => "&Go ahead anyway because I have portable installation of MT4s.";

        public virtual string Form1_buttonTellMeHowToGetMT4_Text => "&Tell me how to get MetaTrader 4.";

        /// <summary>
        /// The embedded \r\n splits the label text over two lines.
        /// </summary>
        public virtual string Form1_labelNoMT4Found_Text => "No MetaTrader 4 installations found.\r\nWhich option do you prefer?";

        /// <summary>
        /// The access key here is N, placed after the space, unlike the buttons whose first letter
        /// is marked.
        /// </summary>
        public virtual string Form1_buttonUnselectAll_Text => "Select &none";

        /// <summary>
        /// Shown by Program when both the .NET registry check and its repair fail, just before it
        /// returns the precondition failure.
        /// </summary>
        public virtual string DotNetX86RegistryMissing => "Your system does not have .NET Framework set up properly for CR1.\r\n\r\nPlease re-run this installer with \"Run as Administrator\" option to fix the problem.";

        /// <summary>
        /// Shown by Program as an information box when no license key value is stored for the
        /// current user.
        /// </summary>
        public virtual string LicenseKeyWillBeSentByEmail => "[For user who just bought a license]\r\n\r\nYour license key will be sent by e-mail within two days after your payment was processed.\r\nPlease have your license key ready.\r\n\r\nNOTE: The time for your license to arrive may vary depending on the distributor.\r\nNOTE: Please double-check the junk mail folder of your mailer if you do not receive your license key.\r\n\r\n[For trial user]\r\n\r\nYou do not need a license key.\r\nLeave the license key field blank if you asked to enter a license key during the installation process.";

        public virtual string BuggySynchroChartLineFound => "Old SynchroLine_Chart found.\r\nThe version(s) will be making CR1 freeze if used together.\r\nPlease update SynchroLine_Chart to v2.3 or later.\r\n\r\nDo you want to visit SynchroLine_Chart website to download the latest version?";

        public virtual string ManualFileNotFound => "The manual file is missing.";

        public virtual string SomeFilesAreMissingPerhapsRemovedBySecuritySoftware => "The following files failed to be installed, perhaps because your security software has mistakenly quarantined the file(s).\r\nPlease exclude the following files from the security checks, then re-install CR1.";

        /// <summary>
        /// Holds one {0} slot, so it must go through string.Format before display.
        /// </summary>
        public virtual string Form1_InitialPageTitleHowDoYouWantToInstall => "How do you want to install {0}?";

        public virtual string Form1_InitialPageEasyInstallationButton => "&Easy installation (recommended)";

        public virtual string Form1_InitialPageEasyInstallationDescription => "Choose \"Easy Installation\" UNLESS:\r\n- You want to explicitly specify the MetaTrader 4 installations to which this software is installed; or\r\n- You have PORTABLE installation of MetaTrader 4.";

        public virtual string Form1_InitialPageExpertInstallationButton => "E&xpert";

        /// <summary>
        /// Each Font property builds a new Font on every read, so each caller gets its own
        /// instance, which holds unmanaged resources until it is disposed.
        /// </summary>
        public virtual Font Form1_buttonInstall_Font => new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);

        public virtual Font Form1_listview1_Font => new Font("Microsoft Sans Serif", 8.25f);

        public virtual Font Form1_label1_Font => new Font("Microsoft Sans Serif", 8.25f);

        public virtual Font Form1_label2_Font => new Font("Microsoft Sans Serif", 16f, FontStyle.Bold);

        public virtual Font Form1_buttonManuallyAddAnotherInstallation_Font => new Font("Microsoft Sans Serif", 8.25f);

        public virtual Font Form1_labelInstallMethodTitle_Font => new Font("Segoe UI", 16f, FontStyle.Bold);

        public virtual Font Form1_InitialPageInstallationButtons_Font => new Font("Segoe UI", 16f, FontStyle.Bold);

        public virtual Font Form1_labelEasyInstallationDescriptions_Font => new Font("Segoe UI", 9f);

        public virtual Font Form1_buttonIHavePortableInstallations_Font => new Font("Microsoft Sans Serif", 12f);

        public virtual Font Form1_buttonTellMeHowToGetMT4_Font => new Font("Microsoft Sans Serif", 12f);

        public virtual Font Form1_labelNoMT4Found_Font => new Font("Microsoft Sans Serif", 16f);
    }
}
