/*
 * Declares the read-only texts and fonts the installer shows, read by Form1 when it applies
 * captions and opens message boxes. Some texts are composite format strings:
 * InstallationSuccessful takes the read-me path as {0}, Form1_buttonInstall_Text takes the
 * software name and version text, and Form1_InitialPageTitleHowDoYouWantToInstall takes the
 * software name, so their placeholders must stay within those arguments.
 */
namespace Installer.MyResources
{
    using System.Drawing;

    /// <summary>
    /// The texts and fonts that the installer shows; ResourceFactory picks the set for a culture.
    /// </summary>
    internal interface IMyResources
    {
        string InstallationFailure { get; }

        string InstallationSuccessful { get; }

        string NotValidMT4Installation { get; }

        string MT4InstallationAlreadyAdded { get; }

        string AppTitle { get; }

        string Form1_Title { get; }

        string Form1_buttonInstall_Text { get; }

        /// <summary>
        /// Header of the list's name column; Form1_columnHeader4_Text heads the CR1 version column.
        /// </summary>
        string Form1_columnHeader1_Text { get; }

        string Form1_columnHeader4_Text { get; }

        string Form1_label1_Text { get; }

        string Form1_label2_Text { get; }

        string Form1_buttonManuallyAddAnotherInstallation_Text { get; }

        string Form1_buttonIgnoreMt4Running_Text { get; }

        string Form1_buttonSelectAll_Text { get; }

        string Form1_buttonIHavePortableInstallations_Text { get; }

        string Form1_buttonTellMeHowToGetMT4_Text { get; }

        string Form1_labelNoMT4Found_Text { get; }

        string Form1_buttonUnselectAll_Text { get; }

        string DotNetX86RegistryMissing { get; }

        string LicenseKeyWillBeSentByEmail { get; }

        string BuggySynchroChartLineFound { get; }

        string ManualFileNotFound { get; }

        /// <summary>
        /// Shown first in its box, followed by a blank line and one failed file path per line.
        /// </summary>
        string SomeFilesAreMissingPerhapsRemovedBySecuritySoftware { get; }

        string Form1_InitialPageTitleHowDoYouWantToInstall { get; }

        string Form1_InitialPageEasyInstallationButton { get; }

        string Form1_InitialPageEasyInstallationDescription { get; }

        string Form1_InitialPageExpertInstallationButton { get; }

        Font Form1_buttonInstall_Font { get; }

        Font Form1_listview1_Font { get; }

        Font Form1_label1_Font { get; }

        Font Form1_label2_Font { get; }

        Font Form1_buttonManuallyAddAnotherInstallation_Font { get; }

        Font Form1_labelInstallMethodTitle_Font { get; }

        /// <summary>
        /// Shared by both install-method buttons on the initial page.
        /// </summary>
        Font Form1_InitialPageInstallationButtons_Font { get; }

        Font Form1_labelEasyInstallationDescriptions_Font { get; }

        Font Form1_buttonIHavePortableInstallations_Font { get; }

        Font Form1_buttonTellMeHowToGetMT4_Font { get; }

        Font Form1_labelNoMT4Found_Font { get; }
    }
}
