/*
 * Formats a version for display, with text markers for a missing version and for multiple copies.
 */
namespace Installer
{
    using System;
    using System.Globalization;

    internal static class VersionExtension
    {
        public static string ToString(this Version version, bool useMetaTraderVersionFormat)
        {
            if (useMetaTraderVersionFormat)
            {
                if (version == null)
                {
                    return "---";
                }
                if (version == new Version())
                {
                    return "Multiple";
                }
                // 1.23 gives "1.023".
                return version.Major.ToString("0", CultureInfo.InvariantCulture)
                    + "."
                    + version.Minor.ToString("000", CultureInfo.InvariantCulture);
            }
            else
            {
                return version.ToString();
            }
        }
    }
}
