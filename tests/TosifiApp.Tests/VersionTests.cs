/*
 * Tests the version check against schools 461690 and 461691. The check must add the VersionNumber
 * column once, stamp every school with the encrypted program version, refuse a program older than
 * the stamp and renew an older or unreadable stamp. The tests decrypt stamps to compare versions.
 */
using System.Linq;
using Bootstrap;
using Solrenix.HarpClasses;
using TosifiClasses;
using TosifiInterfaces;
using Xunit;

namespace TosifiApp.Tests
{
    public class VersionTests
    {
        public VersionTests()
        {
            Helpers.ResetStatus(461690, 1, 461691, 1);
            // A fixed program version gives the stamps a known value to compare against; this
            // static stays set for later tests.
            HarpMethods.Version = "1.2.0.0";
        }

        // LicenseGuard's own parameters.
        private static string Encrypt(string text) => Encryption.Encrypt(text, "<PASSWORD>", "<SALT>", "MD5", 3, "<INIT_VECTOR_16>", 128);
        private static string Decrypt(string text) => Encryption.Decrypt(text, "<PASSWORD>", "<SALT>", "MD5", 3, "<INIT_VECTOR_16>", 128);

        private static string Stamp(int schoolCode) => StatusContainer.OpenCollection().Single(row => row.StatusCode == schoolCode).VersionNumber;

        private static void SetStamp(string stamp)
        {
            // ResetStatus leaves the column absent, so it is added here before being written.
            HarpMethods.ExecuteScript("alter table RprSystemStatus_Telvalix add VersionNumber nvarchar(100) null");
            HarpMethods.ExecuteScript("update RprSystemStatus_Telvalix set VersionNumber = '" + stamp + "' where status_Code = 461690");
            Program.OpenSchool(461690);
        }

        [Fact]
        public void MissingColumnIsAddedAndEverySchoolStamped()
        {
            Program.OpenSchool(461690);

            Assert.True(LicenseGuard.CheckVersion());
            // A second call must not add the column again; the Count below checks that exactly one
            // exists.
            Assert.True(LicenseGuard.CheckVersion());

            Assert.Equal(1, HarpMethods.GetDataTableFields("RprSystemStatus_Telvalix").Count(name => name == "VersionNumber"));
            Assert.All(StatusContainer.OpenCollection(), row => Assert.Equal("1.2.0.0", Decrypt(row.VersionNumber)));
        }

        [Fact]
        public void ProgramOlderThanTheStampIsRefused()
        {
            string stamp = Encrypt("1.3.0.0");
            SetStamp(stamp);
            bool passed = true;

            Assert.StartsWith("لطفا با مرکز همکاری تماس حاصل فرمایید", Assert.Single(Helpers.Messages(() => passed = LicenseGuard.CheckVersion())));
            Assert.False(passed);
            // A refused check leaves the newer stamp unchanged.
            Assert.Equal(stamp, Stamp(461690));
        }

        [Theory]
        [InlineData("1.1.9.9")]
        [InlineData(null)]
        public void OlderOrUnreadableStampIsRenewed(string stampedVersion)
        {
            SetStamp(stampedVersion == null ? "not a stamp" : Encrypt(stampedVersion));

            Assert.True(LicenseGuard.CheckVersion());
            Assert.Equal("1.2.0.0", Decrypt(Stamp(461690)));
            // Only the opened school's stamp is renewed, and 461691 keeps its NULL.
            Assert.Null(Stamp(461691));
        }
    }
}
