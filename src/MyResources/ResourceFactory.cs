namespace Installer.MyResources
{
    using System.Globalization;

    internal static class ResourceFactory
    {
        /// <summary>
        /// DefaultResources is the only set there is, so it serves every culture.
        /// </summary>
        public static IMyResources Get(CultureInfo culture) => new DefaultResources();
    }
}
