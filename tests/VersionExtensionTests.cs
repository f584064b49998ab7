/*
 * Checks ToString(bool). With true it gives the MetaTrader form: "---" for null, "Multiple" for
 * 0.0, and a minor part padded to three digits, so 4.7 becomes "4.007". With false it gives the
 * plain dotted form.
 */
namespace Installer.Tests
{
    using System;
    using Xunit;

    public class VersionExtensionTests
    {
        [Theory]
        [InlineData(null, "---")]
        [InlineData("0.0", "Multiple")]
        [InlineData("4.7", "4.007")]
        public void MetaTraderFormat(string version, string expected)
        {
            Assert.Equal(expected, (version == null ? null : Version.Parse(version)).ToString(true));
        }

        [Fact]
        public void PlainFormat()
        {
            Assert.Equal("1.23.4", new Version(1, 23, 4).ToString(false));
        }
    }
}
