using Export;
using FileConverter.Properties;
using Xunit;

namespace DocumentCompressor.Tests
{
    public class LicenseTests
    {
        public LicenseTests()
        {
            ProgramStart.Ensure();
        }

        [Fact]
        public void LicenceWindowRefusesKeepsStoredAndGivesNoVerdictOnIncompleteInput()
        {
            Settings.Default.LicensedEmail = "stored@example.com";
            Settings.Default.LicenseKey = "STORED-KEY";
            LicenseViewModel licence = new LicenseViewModel();

            licence.Initialize();
            Assert.Equal("stored@example.com", licence.LicensedEmail);
            Assert.False(licence.IsLicenseValid);

            licence.LicensedEmail = "user@example.com";
            licence.LicenseKey = "ABCD-EFGH-IJKL";
            Assert.False(licence.IsLicenseValid);
            Assert.Equal("stored@example.com", Settings.Default.LicensedEmail);
            Assert.Equal("STORED-KEY", Settings.Default.LicenseKey);
            Assert.True(licence.IsDemo);

            licence.LicenseKey = "";
            Assert.Null(licence.IsLicenseValid);

            bool closed = false;
            licence.CloseAction = () => closed = true;
            licence.CloseCommand.Execute(null);
            Assert.True(closed);
        }
    }
}
