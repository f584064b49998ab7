namespace Installer
{
    using Microsoft.Win32;

    /// <summary>
    /// Checks that .NET Framework 4.6.1 or later is registered in the 32-bit view of the registry,
    /// where a 32-bit program such as the licence key tool looks for it.
    /// </summary>
    internal static class DotNetRegistryChecker
    {
        internal const string NdpKeyName = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";

        /// <summary>
        /// The Release value of .NET Framework 4.6.1.
        /// </summary>
        private const int DotNet461Release = 394254;

        public static bool IsDotNet461X86RegistryCorrect() => IsRegistryCorrect(RegistryView.Registry32);

        /// <summary>
        /// Copies the key's values from the 64-bit view into the 32-bit view; false when the key is
        /// missing or writing is refused.
        /// </summary>
        public static bool FixDotNet461X86Registry()
        {
            try
            {
                if (!IsRegistryCorrect(RegistryView.Registry64))
                {
                    return false;
                }

                using (var hive64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (var hive32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                using (var source = hive64.OpenSubKey(NdpKeyName))
                using (var destination = hive32.CreateSubKey(NdpKeyName))
                {
                    foreach (var name in source.GetValueNames())
                    {
                        destination.SetValue(name, source.GetValue(name), source.GetValueKind(name));
                    }
                }

                return IsDotNet461X86RegistryCorrect();
            }
            catch
            {
                return false;
            }
        }

        private static bool IsRegistryCorrect(RegistryView view)
        {
            using (var hive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            using (var key = hive.OpenSubKey(NdpKeyName))
            {
                return key?.GetValue("Release") is int release && release >= DotNet461Release;
            }
        }
    }
}
