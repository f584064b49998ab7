namespace Installer
{
    /// <summary>
    /// The program's exit code.
    /// </summary>
    internal enum InstallerResultCode
    {
        NoError = 0,
        ErrorUnexpected = 1,
        ErrorMT4IsRunning = 2,
        PreconditionsAreNotMet = 3,
    }
}
