/*
 * Decides at startup whether the accounting application may run, and records reminder counters and
 * the system type on HarpMethods.ApplicationContext along the way. RunStartupChecks first swaps in
 * an executable file if one is present and lets a system manager straight through. For other users
 * it checks the calendar year and day, the period and the school code, then calls GreenExcise,
 * which keeps install and last dates in a per-school registry key. If no message was raised,
 * CheckVersion compares the running version with an encrypted version stamp in the
 * RprSystemStatus_Telvalix table, creating that column through UpdateScriptNewVersion when it is
 * absent.
 */
#region

using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Solrenix.HarpClasses;
using TosifiClasses;
using TosifiInterfaces;

#endregion

namespace Bootstrap {
    internal class LicenseGuard {
        /// <summary>
        /// These five encryption settings and KeySizeEncode are passed unchanged to every Encrypt
        /// and Decrypt call in this class, so a stamp written by one run reads back the same in the
        /// next only while all six stay as they are.
        /// </summary>
        private static string PasswordEncodeString = "<PASSWORD>";
        private static string SaltValueEncodeString = "<SALT>";
        private static string HashAlgorithmEncodeString = "MD5";
        private static int PasswordIterationsEncode = 3;
        private static string InitVectorEncodeString = "<INIT_VECTOR_16>";
        private static int KeySizeEncode = 128;

        /// <summary>
        /// Returns true when the stored registry date is far enough behind today. It also sets
        /// SendToServerDate and RemindedDayForSendToServer. The key is opened writable because the
        /// date values may be rewritten.
        /// </summary>
        private static bool GreenExcise(int ASchoolCode, bool CompulsoryCheckInstallment) {
            // Get the subkey to use in LocalMachine.
            RegistryKey TosifiAccContainerKey = Registry.LocalMachine;
            RegistryKey TosifiAcc = TosifiAccContainerKey.OpenSubKey("Software\\Tosifi\\Accounting\\" + ASchoolCode, true);
            object installedDateResult;
            int lastDateShamsi;
            int nextdate = 0;
            int todayshamsi = HejriShamsiDate.Miladi2Shamsi(DateTime.Now);
            // Dates are handled as packed integers: for 12345678, mod1 is 78 (last two digits) and
            // mod6 is 34 (the two digits above the last four).
            int mod1 = todayshamsi%100;
            int mod6 = (todayshamsi%1000000)/10000;

            installedDateResult = TosifiAcc.GetValue("InstalledDate");
            // A missing InstalledDate, or a forced check, resets both stored dates to today.
            // lastDateShamsi then equals today, so the comparisons at the end find no gap.
            if(installedDateResult == null ||
               CompulsoryCheckInstallment) {
                TosifiAcc.SetValue("InstalledDate", todayshamsi);
                TosifiAcc.SetValue("LastDate", todayshamsi);
                lastDateShamsi = todayshamsi;
            }
            else {
                lastDateShamsi = (int)installedDateResult;
            }
            // LastDate is converted to Gregorian and split as yyyymmdd to count elapsed days. A
            // date in the future shows a warning and counts as 0. Any conversion or construction
            // failure counts as 7. If LastDate is absent, nextdate stays 0.
            installedDateResult = TosifiAcc.GetValue("LastDate");
            if(installedDateResult != null) {
                HarpMethods.ApplicationContext.SendToServerDate = (int)installedDateResult;
                try {
                    int APR = HejriShamsiDate.Shamsi2Miladi((int)installedDateResult);
                    var RD = new DateTime(APR/10000, (APR%10000)/100, APR%100);
                    DateTime RprDate = DateTime.Now;
                    DateTime ApplicationDate = RD;
                    TimeSpan span = RprDate.Subtract(ApplicationDate);
                    nextdate = span.Days;
                    if(nextdate < 0) {
                        MessageBox.Show("تاریخ کامپیوتر دستکاری شده است و مجدد تاریخ آن به صورت بازه زمانی یکماهه اعمال شده است");
                        nextdate = 0;
                    }
                }
                catch {
                    nextdate = 7;
                }
            }
            // With no elapsed days the reminder is 90 minus mod1, for example 60 when mod1 is 30.
            // From 1 to 7 days it counts down, so 3 days gives 4. Beyond 7 days it is fixed at 7.
            if(nextdate ==
               0) {
                if(mod1 <
                   90) {
                    HarpMethods.ApplicationContext.RemindedDayForSendToServer = 90 - mod1;
                }
                else {
                    HarpMethods.ApplicationContext.RemindedDayForSendToServer = 0;
                }
            }
            else if(nextdate <=
                    7) {
                HarpMethods.ApplicationContext.RemindedDayForSendToServer = 7 - nextdate;
            }
            else {
                HarpMethods.ApplicationContext.RemindedDayForSendToServer = 7;
            }
            TosifiAccContainerKey.Close();
            // Same two-digit year group: true when the raw packed integers differ by more than 7.
            // This is a numeric difference, not a day count.
            if(mod6 ==
               (lastDateShamsi%1000000)/10000 &&
               (todayshamsi - lastDateShamsi) >
               7) {
                return true;
            }

            // Different year group: the middle two digits are compared. Today 08 with stored 06
            // gives 8 + 1 = 9, which is above 8, so the result is true. Today 03 with stored 05
            // gives 5, which is false.
            if(mod6 !=
               (lastDateShamsi%1000000)/10000) {
                if(lastDateShamsi%10000/100 <
                   7) {
                    if((todayshamsi%10000/100 +
                        (7 - lastDateShamsi%10000/100)) >
                       8) {
                        return true;
                    }
                }
                else if(todayshamsi%10000/100 +
                        (7 - lastDateShamsi%10000/100) >
                        8) {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Returns false after showing a message when any check fails, otherwise the result of
        /// CheckVersion. CompulsoryCheckInstallment is forwarded to GreenExcise.
        /// </summary>
        public static bool RunStartupChecks(bool CompulsoryCheckInstallment) {
            const string backupFile = "\\TosifiApp.exe";
            const string currentFile = "\\TosifiApp.exe";
            const string BackupProcessName = "TosifiApp.exe";
            string message = "";
            int SchoolCode = 0;

            // Before deleting the file at backupFile, running processes whose main module name
            // matches that path case-insensitively are killed. DoEvents around Kill keeps the
            // window's message queue pumping while this runs.
            if(File.Exists(currentFile)) {
                DialogResult upgradeResult = MessageBox.Show("نسخه جدید برنامه نصب می شود");
                if(File.Exists(backupFile)) {
                    var allprocesses = new ArrayList();
                    Process[] BackupProcesses = Process.GetProcessesByName(BackupProcessName);
                    allprocesses.AddRange(BackupProcesses);
                    foreach(Process myprocess in allprocesses) {
                        if(myprocess.MainModule.ModuleName.ToLower() == backupFile.ToLower()) {
                            System.Windows.Forms.Application.DoEvents();
                            myprocess.Kill();
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }

                    File.Delete(backupFile);
                }
                File.Copy(currentFile, backupFile);
                File.Delete(currentFile);
            }

            // A system manager with a loaded context skips the date, registry and version checks
            // entirely and is always given AccountingDefault.
            if(UserManager.CurrentUser.Role ==
               (int)Roles.SystemManager &&
               HarpMethods.ApplicationContext != null) {
                HarpMethods.ApplicationContext.SystemType = SystemTypes.AccountingDefault;
                return true;
            }

            //Compare HardLock WitH MucHardLock
            #region Compare HardLock WitH MucHardLock

            var schoolcode = new ArrayList();
            // School codes in this list switch SystemType to AccountingSpecial.
            int item1 = schoolcode.Add(461689);
            SystemTypes myenumeditem = SystemTypes.AccountingDefault;
            if(HarpMethods.ApplicationContext != null) {
                int Dore = HarpMethods.ApplicationContext.TimeYear;
                SchoolCode = HarpMethods.ApplicationContext.SchoolCode;
                // When the current year equals either constant, RemindedDayForNewVersion becomes
                // 80 minus the day of year, which is negative after day 80 (day 100 gives -20),
                // and the message is also set. Later years set neither value, and earlier years
                // set only the message.
                if(DateTime.Now.Year >=
                   1388) {
                    if(DateTime.Now.Year ==
                       1388) {
                        if(DateTime.Now.DayOfYear >
                           80) {
                            message = "امکان نصب نسخه جدید وجود ندارد";
                        }
                        HarpMethods.ApplicationContext.RemindedDayForNewVersion = 80 - DateTime.Now.DayOfYear;
                    }
                    else {
                        if(DateTime.Now.Year ==
                           1389) {
                            if(DateTime.Now.DayOfYear >
                               80) {
                                message = "امکان نصب نسخه جدید وجود ندارد";
                            }
                            HarpMethods.ApplicationContext.RemindedDayForNewVersion = 80 - DateTime.Now.DayOfYear;
                        }
                    }
                }
                else {
                    message = "امکان نصب نسخه جدید وجود ندارد";
                }

                // A later check never replaces an earlier message, because each one tests for an
                // empty message first.
                if(String.IsNullOrEmpty(message) &&
                   Dore >
                   1) {
                    message = "امکان نصب نسخه جدید وجود ندارد";
                }
                if(schoolcode.Contains(SchoolCode)) {
                    myenumeditem = SystemTypes.AccountingSpecial;
                }
                // GreenExcise, and so its registry writes, runs only when no earlier message was
                // set.
                if(String.IsNullOrEmpty(message)) {
                    if(!GreenExcise(SchoolCode, CompulsoryCheckInstallment)) {
                        message = "با سیستم مالی ارتباط برقرار نمی شود" +
                                  "\r\n" +
                                  "یا با واحد پشتیبانی نمونه تماس بگیرید" +
                                  "\r\n" +
                                  "(55501234)" +
                                  "\r\n" +
                                  " و یا فایل Green.dll را به پوشه برنامه انتقال دهید";
                    }
                }
                // SystemType is assigned even when a message is pending, so it is already set when
                // false is returned.
                HarpMethods.ApplicationContext.SystemType = myenumeditem;
            }
            else {
                message = "مشکل با قفل سخت افزاری";
            }

            if(!String.IsNullOrEmpty(message)) {
                DialogResult Result004 = MessageBox.Show(message);
                return false;
            }
            //...end Compare HardLock WitH MucHardLock

            #endregion

            return CheckVersion();
        }

        /// <summary>
        /// Returns false only when the running version is older than the stored one. A null
        /// context, a missing column, or an equal or newer version all return true.
        /// </summary>
        public static bool CheckVersion() {
            string versionStamp;
            string[] DesktopVersionDigits, SchoolVersionDigits;
            int DesktopVersion, SchoolVersion;

            versionStamp = "";
            if(HarpMethods.ApplicationContext != null) {
                // When the column is missing it is created and filled, and no comparison happens
                // on this run.
                if(!HarpMethods.GetDataTableFields("RprSystemStatus_Telvalix").Contains("VersionNumber")) {
                    UpdateScriptNewVersion();
                }
                else {
                    try {
                        versionStamp = Encryption.Decrypt(
                            HarpMethods.ApplicationContext.VersionNumber, PasswordEncodeString, SaltValueEncodeString, HashAlgorithmEncodeString, PasswordIterationsEncode, InitVectorEncodeString,
                            KeySizeEncode);
                        DesktopVersionDigits =
                            HarpMethods.Version.Split(
                                new[] { '.' },
                                StringSplitOptions.RemoveEmptyEntries);
                        SchoolVersionDigits =
                            versionStamp.Split(
                                new[] { '.' },
                                StringSplitOptions.RemoveEmptyEntries);
                        DesktopVersion = 0;
                        if(DesktopVersionDigits.Length > 0) {
                            DesktopVersion = (Convert.ToInt32(DesktopVersionDigits[0])*1000000000);
                        }
                        if(DesktopVersionDigits.Length > 1) {
                            DesktopVersion += (Convert.ToInt32(DesktopVersionDigits[1])*1000000);
                        }
                        if(DesktopVersionDigits.Length > 2) {
                            DesktopVersion += (Convert.ToInt32(DesktopVersionDigits[2])*1000);
                        }
                        if(DesktopVersionDigits.Length > 3) {
                            DesktopVersion += (Convert.ToInt32(DesktopVersionDigits[3]));
                        }
                        SchoolVersion = 0;
                        if(SchoolVersionDigits.Length > 0) {
                            SchoolVersion = (Convert.ToInt32(SchoolVersionDigits[0])*1000000000);
                        }
                        if(SchoolVersionDigits.Length > 1) {
                            SchoolVersion += (Convert.ToInt32(SchoolVersionDigits[1])*1000000);
                        }
                        if(SchoolVersionDigits.Length > 2) {
                            SchoolVersion += (Convert.ToInt32(SchoolVersionDigits[2])*1000);
                        }
                        if(SchoolVersionDigits.Length > 3) {
                            SchoolVersion += Convert.ToInt32(SchoolVersionDigits[3]);
                        }
                        if(DesktopVersion <
                           SchoolVersion) {
                            MessageBox.Show("لطفا با مرکز همکاری تماس حاصل فرمایید - 55504321 ");
                            return false;
                        }
                        // A newer desktop version is written back, encrypted, to the row for this
                        // school, year and period. Single quotes are doubled for the SQL literal.
                        // ApplicationContext.VersionNumber keeps its old value on this path.
                        if(DesktopVersion >
                           SchoolVersion) {
                            versionStamp = Encryption.Encrypt(
                                HarpMethods.Version, PasswordEncodeString, SaltValueEncodeString, HashAlgorithmEncodeString, PasswordIterationsEncode, InitVectorEncodeString, KeySizeEncode);
                            const string updateStatement = "update RprSystemStatus_Telvalix set VersionNumber = '{0}' where status_Code = {1} and TimeYear = {2} and TimeDore = {3}";
                            object[] paramarray = new object[4];
                            paramarray[0] = versionStamp.Replace("'", "''");
                            paramarray[1] = HarpMethods.ApplicationContext.SchoolCode;
                            paramarray[2] = HarpMethods.ApplicationContext.TimeYear;
                            paramarray[3] = HarpMethods.ApplicationContext.TimeDore;
                            HarpMethods.ExecuteScript(String.Format(updateStatement, paramarray));
                        }
                    }
                    catch {
                        // Any failure in decrypting, splitting or parsing lands here. The stored
                        // stamp is overwritten with the running version, and unlike the path above
                        // the context's VersionNumber is updated as well.
                        HarpMethods.ApplicationContext.VersionNumber = Encryption.Encrypt(
                            HarpMethods.Version, PasswordEncodeString, SaltValueEncodeString, HashAlgorithmEncodeString, PasswordIterationsEncode, InitVectorEncodeString, KeySizeEncode);
                        const string updateStatement = "update RprSystemStatus_Telvalix set VersionNumber = '{0}' where status_Code = {1} and TimeYear = {2} and TimeDore = {3}";
                        object[] paramarray = new object[4];
                        paramarray[0] = HarpMethods.ApplicationContext.VersionNumber.Replace("'", "''");
                        paramarray[1] = HarpMethods.ApplicationContext.SchoolCode;
                        paramarray[2] = HarpMethods.ApplicationContext.TimeYear;
                        paramarray[3] = HarpMethods.ApplicationContext.TimeDore;
                        HarpMethods.ExecuteScript(String.Format(updateStatement, paramarray));
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the VersionNumber column and stamps every status record with the encrypted running
        /// version. Errors while opening the collection or creating the view are swallowed and
        /// leave ss null, so no record is stamped. The column is still added.
        /// </summary>
        private static void UpdateScriptNewVersion() {
            TosifiClasses.StatusCollection ss = null;
            try {
                ss = TosifiClasses.StatusContainer.OpenCollection();
                // The view is created only when no view with that name exists.
                HarpMethods.ExecuteScript("if not exists(select * from sysobjects where name = 'RprSystemStatus' and type = 'view') execute ('create view RprSystemStatus as select * from RprSystemStatus_Telvalix')");
            }
            catch {
            }

            // This statement is outside any try block, so a failure here propagates out to
            // CheckVersion's caller.
            const string updatescript = "alter table RprSystemStatus_Telvalix add VersionNumber nvarchar(100) null";
            HarpMethods.ExecuteScript(updatescript);
            if(ss != null) {
                foreach(TosifiClasses.Status st in ss) {
                    st.VersionNumber = Encryption.Encrypt(
                        HarpMethods.Version, PasswordEncodeString, SaltValueEncodeString, HashAlgorithmEncodeString, PasswordIterationsEncode, InitVectorEncodeString, KeySizeEncode);
                    TosifiClasses.StatusContainer.Save(st);
                }
            }
        }
    }
}
