/*
 * Drives the login form in-process. Each test fills the private school code, user and password
 * boxes, clicks OK and captures the single message shown. The cases cover a school without a
 * licence file, a licence file that cannot be decrypted, an empty code and a missing status table.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Bootstrap;
using Microsoft.Win32;
using Solrenix.HarpClasses;
using Xunit;

namespace TosifiApp.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// Text expected in the blocked-access message, checked only by containment.
        /// </summary>
        private const string AccessBlocked = "021-55500000";

        public LoginTests()
        {
            Helpers.ResetStatus(461690, 1);
            // The callback is static, so each test sets it instead of relying on Main having run.
            RegionLoginForm.CheckRegistry = Program.OpenSchool;
        }

        private static List<string> Login(string code, out DialogResult result)
        {
            using (var form = new RegionLoginForm())
            {
                // PerformClick does nothing unless the button can be selected, and that needs the
                // form to be shown.
                form.Show();
                Helpers.Field<TextBox>(form, "tb_SchoolCode").Text = code;
                Helpers.Field<TextBox>(form, "tb_UserName").Text = "user";
                Helpers.Field<TextBox>(form, "tb_Password").Text = "secret";
                // The click runs inside Messages, so the boxes it opens are read and closed
                // instead of blocking the test.
                var messages = Helpers.Messages(Helpers.Field<Button>(form, "bt_OK").PerformClick);
                result = form.DialogResult;
                return messages;
            }
        }

        [Fact]
        public void SchoolWithoutLicenceFileIsOpenedThenRefused()
        {
            Helpers.ForgetInstall(461690);
            RegionLoginForm.SetRegistry("461000", "user");
            DialogResult result;

            var messages = Login("461690", out result);

            Assert.Contains("55500000", Assert.Single(messages));
            Assert.DoesNotContain(AccessBlocked, messages[0]);
            Assert.Equal(DialogResult.None, result);
            // The school was opened even though the login was then refused.
            Assert.Equal(461690, HarpMethods.ApplicationContext.SchoolCode);
            Assert.NotNull(Registry.LocalMachine.OpenSubKey("Software\\Tosifi\\Accounting\\461690"));
            Assert.Equal("461000", Registry.LocalMachine.OpenSubKey("SOFTWARE\\Solrenix\\TaraashPro").GetValue("SchoolCode"));
        }

        [Fact]
        public void LicenceFileThatCannotBeDecryptedBlocksAccess()
        {
            Directory.CreateDirectory("Config");
            // The file holds values the form cannot decrypt; finally removes it so that other
            // tests see no licence file.
            File.WriteAllText(Path.Combine("Config", "461690"), "<RegionPassword><UserName>dXNlcg==</UserName><Password>c2VjcmV0</Password></RegionPassword>");
            DialogResult result;
            try
            {
                Assert.Contains(AccessBlocked, Assert.Single(Login("461690", out result)));
                Assert.Equal(DialogResult.None, result);
            }
            finally
            {
                File.Delete(Path.Combine("Config", "461690"));
            }
        }

        [Fact]
        public void EmptySchoolCodeBlocksAccess()
        {
            DialogResult result;
            Assert.Contains(AccessBlocked, Assert.Single(Login("", out result)));
        }

        [Fact]
        public void DatabaseFailureShowsTheDatabaseMessage()
        {
            // Dropping the table makes OpenSchool's read fail with a database error; the
            // constructor rebuilds the table for the next test.
            HarpMethods.ExecuteScript("drop table RprSystemStatus_Telvalix");
            DialogResult result;
            Assert.StartsWith("امکان برقراری ارتباط با پایگاه اطلاعاتی وجود ندارد", Assert.Single(Login("461690", out result)));
        }
    }
}
