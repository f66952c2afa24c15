/*
 * Runs the login, whose school check is OpenSchool, and then the licence start-up checks; exit
 * code 0 needs both to pass. OpenSchool resets shared static state: the current user and the open
 * school's context.
 */
using System;
using System.Data.Common;
using Microsoft.Win32;
using Solrenix.HarpClasses;
using TosifiApp;
using TosifiClasses;

namespace Bootstrap {
    internal static class Program {
        [STAThread]
        private static int Main() {
            RegionLoginForm.CheckRegistry = OpenSchool;
            // && skips the start-up checks when the login fails.
            return RegionLoginForm.Authenticate() && LicenseGuard.RunStartupChecks(false) ? 0 : 1;
        }

        /// <summary>
        /// The login's CheckRegistry handler: opens the school's install key and its status row, and makes an ordinary user current.
        /// </summary>
        internal static void OpenSchool(long schoolCode) {
            Registry.LocalMachine.CreateSubKey("Software\\Tosifi\\Accounting\\" + schoolCode).Close();
            // Cleared first so that a code with no status row leaves no earlier school open.
            HarpMethods.ApplicationContext = null;
            UserManager.CurrentUser = new UserManager(0);
            try {
                // The first row whose code matches wins, and break skips any later duplicates.
                foreach(Status row in StatusContainer.OpenCollection()) {
                    if(row.StatusCode == schoolCode) {
                        HarpMethods.ApplicationContext = new SchoolContext {
                            SchoolCode = row.StatusCode, TimeYear = row.TimeYear, TimeDore = row.TimeDore, VersionNumber = row.VersionNumber
                        };
                        break;
                    }
                }
            }
            catch(DbException e) {
                throw new HelperException(e.Message);
            }
        }
    }
}
