/*
 * Checks that the x86 registry check and its fix both return true for release 394254 and false for
 * 394253 or no value.
 */
namespace Installer.Tests
{
    using Xunit;

    public class DotNetRegistryCheckerTests
    {
        private readonly TestFolders folders = new TestFolders();

        [Theory]
        [InlineData(null, false)]
        [InlineData(394253, false)]
        [InlineData(394254, true)]
        public void NeedsDotNet461(int? release, bool expected)
        {
            TestFolders.RegisterDotNet(release);

            Assert.Equal(expected, DotNetRegistryChecker.IsDotNet461X86RegistryCorrect());
            Assert.Equal(expected, DotNetRegistryChecker.FixDotNet461X86Registry());
        }
    }
}
