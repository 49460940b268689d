/*
 * Checks LicenseViewModel against stored settings: Initialize loads the stored email, an entered
 * email and key are refused without overwriting Settings and leave the program in demo mode, an
 * empty key gives no verdict (null), and CloseCommand runs CloseAction.
 */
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
        public void LicenseWindowRefusesKeepsStoredAndGivesNoVerdictOnIncompleteInput()
        {
            // Settings.Default is process-wide, so the stored values are set here before the view
            // model reads them.
            Settings.Default.LicensedEmail = "stored@example.com";
            Settings.Default.LicenseKey = "STORED-KEY";
            LicenseViewModel license = new LicenseViewModel();

            license.Initialize();
            Assert.Equal("stored@example.com", license.LicensedEmail);
            Assert.False(license.IsLicenseValid);

            license.LicensedEmail = "user@example.com";
            license.LicenseKey = "ABCD-EFGH-IJKL";
            Assert.False(license.IsLicenseValid);
            Assert.Equal("stored@example.com", Settings.Default.LicensedEmail);
            Assert.Equal("STORED-KEY", Settings.Default.LicenseKey);
            Assert.True(license.IsDemo);

            license.LicenseKey = "";
            Assert.Null(license.IsLicenseValid);

            bool closed = false;
            license.CloseAction = () => closed = true;
            license.CloseCommand.Execute(null);
            Assert.True(closed);
        }
    }
}
