/*
 * Tests the start-up licence checks against a freshly built status table. Each case opens a
 * school, runs the checks once, expects exactly one message and expects a refusal. The tests also
 * cover the install values written to the registry and the Shamsi date conversion in both
 * directions.
 */
using System;
using Bootstrap;
using Microsoft.Win32;
using Solrenix.HarpClasses;
using TosifiClasses;
using Xunit;

namespace TosifiApp.Tests
{
    public class LicenceTests
    {
        public LicenceTests()
        {
            // Three rows: 461690 with TimeYear 1, and 461692 and 461689 with TimeYear 2.
            Helpers.ResetStatus(461690, 1, 461692, 2, 461689, 2);
        }

        private static string Checks(long schoolCode)
        {
            Program.OpenSchool(schoolCode);
            bool passed = true;
            // passed starts true, so the next assert proves the checks really returned false.
            string message = Assert.Single(Helpers.Messages(() => passed = LicenseGuard.RunStartupChecks(false)));
            Assert.False(passed);
            return message;
        }

        [Fact]
        public void SchoolWithoutStatusRowIsRefused()
        {
            // 461699 has no status row, so OpenSchool leaves the context null before the checks
            // run.
            Assert.Equal("مشکل با قفل سخت افزاری", Checks(461699));
        }

        [Theory]
        [InlineData(461692, SystemTypes.AccountingDefault)]
        [InlineData(461689, SystemTypes.AccountingSpecial)]
        public void LaterPeriodIsRefusedAndSystemTypeFollowsTheSchool(int schoolCode, SystemTypes systemType)
        {
            Assert.Equal("امکان نصب نسخه جدید وجود ندارد", Checks(schoolCode));
            Assert.Equal(systemType, HarpMethods.ApplicationContext.SystemType);
        }

        [Fact]
        public void FirstOpeningRecordsTheInstallAndIsRefused()
        {
            Helpers.ForgetInstall(461690);
            int today = HejriShamsiDate.Miladi2Shamsi(DateTime.Now);

            Assert.Contains("Green.dll", Checks(461690));

            RegistryKey install = Registry.LocalMachine.OpenSubKey("Software\\Tosifi\\Accounting\\461690");
            Assert.Equal(today, install.GetValue("InstalledDate"));
            Assert.Equal(today, install.GetValue("LastDate"));
            Assert.Equal(RegistryValueKind.DWord, install.GetValueKind("LastDate"));
            Assert.Equal(today, HarpMethods.ApplicationContext.SendToServerDate);
            // For a today of 14050922, the expected value is 90 - 22 = 68.
            Assert.Equal(90 - today % 100, HarpMethods.ApplicationContext.RemindedDayForSendToServer);
        }

        [Theory]
        [InlineData(2026, 3, 21, 14050101)]
        [InlineData(2026, 12, 13, 14050922)]
        public void ShamsiDatesConvertBothWays(int year, int month, int day, int shamsi)
        {
            Assert.Equal(shamsi, HejriShamsiDate.Miladi2Shamsi(new DateTime(year, month, day)));
            // The Gregorian side is compared as a yyyymmdd number; for example, 2026-12-13 gives
            // 20261213.
            Assert.Equal(year * 10000 + month * 100 + day, HejriShamsiDate.Shamsi2Miladi(shamsi));
        }
    }
}
