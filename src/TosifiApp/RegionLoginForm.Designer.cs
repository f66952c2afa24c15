using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TosifiApp
{
    public class RegionLoginForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lb_UserName;
        private TextBox tb_UserName;
        private TextBox tb_Password;
        private Label lb_Password;
        private Button bt_OK;
        private Button bt_Cancel;
        private TextBox tb_SchoolCode;
        private Label lb_SchoolCode;
        public static CheckRegistryHandler CheckRegistry;

        private long _parameterX;
        private long _parameterY;

        private const long AdminCodeOffset = 0;

        public RegionLoginForm()
        {
            InitializeComponent();

            Random random = new Random();

            _parameterX = random.Next(222228, 777777);
            _parameterY = random.Next(1662222, 7777777);

            try
            {
                GetRegistry();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_UserName = new System.Windows.Forms.Label();
            this.tb_UserName = new System.Windows.Forms.TextBox();
            this.tb_Password = new System.Windows.Forms.TextBox();
            this.lb_Password = new System.Windows.Forms.Label();
            this.bt_OK = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.tb_SchoolCode = new System.Windows.Forms.TextBox();
            this.lb_SchoolCode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_UserName
            // 
            this.lb_UserName.AutoSize = true;
            this.lb_UserName.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lb_UserName.Location = new System.Drawing.Point(136, 48);
            this.lb_UserName.Name = "lb_UserName";
            this.lb_UserName.Size = new System.Drawing.Size(29, 16);
            this.lb_UserName.TabIndex = 0;
            this.lb_UserName.Text = "User";
            // 
            // tb_UserName
            // 
            this.tb_UserName.Location = new System.Drawing.Point(8, 48);
            this.tb_UserName.Name = "tb_UserName";
            this.tb_UserName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tb_UserName.Size = new System.Drawing.Size(128, 20);
            this.tb_UserName.TabIndex = 1;
            // 
            // tb_Password
            // 
            this.tb_Password.Location = new System.Drawing.Point(8, 80);
            this.tb_Password.Name = "tb_Password";
            this.tb_Password.PasswordChar = '*';
            this.tb_Password.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tb_Password.Size = new System.Drawing.Size(128, 20);
            this.tb_Password.TabIndex = 3;
            // 
            // lb_Password
            // 
            this.lb_Password.AutoSize = true;
            this.lb_Password.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lb_Password.Location = new System.Drawing.Point(136, 80);
            this.lb_Password.Name = "lb_Password";
            this.lb_Password.Size = new System.Drawing.Size(58, 16);
            this.lb_Password.TabIndex = 0;
            this.lb_Password.Text = "Password";
            // 
            // bt_OK
            // 
            this.bt_OK.Location = new System.Drawing.Point(80, 112);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(56, 24);
            this.bt_OK.TabIndex = 4;
            this.bt_OK.Text = "OK";
            this.bt_OK.UseCompatibleTextRendering = true;
            this.bt_OK.UseVisualStyleBackColor = true;
            this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Location = new System.Drawing.Point(8, 112);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(56, 24);
            this.bt_Cancel.TabIndex = 5;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseCompatibleTextRendering = true;
            this.bt_Cancel.UseVisualStyleBackColor = true;
            // 
            // tb_SchoolCode
            // 
            this.tb_SchoolCode.Location = new System.Drawing.Point(8, 16);
            this.tb_SchoolCode.Name = "tb_SchoolCode";
            this.tb_SchoolCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tb_SchoolCode.Size = new System.Drawing.Size(128, 20);
            this.tb_SchoolCode.TabIndex = 3;
            // 
            // lb_SchoolCode
            // 
            this.lb_SchoolCode.AutoSize = true;
            this.lb_SchoolCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lb_SchoolCode.Location = new System.Drawing.Point(136, 16);
            this.lb_SchoolCode.Name = "lb_SchoolCode";
            this.lb_SchoolCode.Size = new System.Drawing.Size(73, 16);
            this.lb_SchoolCode.TabIndex = 0;
            this.lb_SchoolCode.Text = "School Code";
            // 
            // RegionLoginForm
            // 
            this.AcceptButton = this.bt_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new System.Drawing.Size(225, 167);
            this.Controls.Add(this.tb_SchoolCode);
            this.Controls.Add(this.lb_SchoolCode);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.tb_Password);
            this.Controls.Add(this.lb_Password);
            this.Controls.Add(this.tb_UserName);
            this.Controls.Add(this.lb_UserName);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegionLoginForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public static bool Authenticate()
        {
            RegionLoginForm f = new RegionLoginForm();
            if (f.ShowDialog() == DialogResult.OK)
            {
                f.Dispose();
                return true;
            }
            else
            {
                f.Dispose();
                return false;
            }
        }

        public static bool Authenticate(object code)
        {
            RegionLoginForm f = new RegionLoginForm();
            if (f.ShowDialog() == DialogResult.OK)
            {
                f.Dispose();
                return true;
            }
            else
            {
                f.Dispose();
                return false;
            }
        }

        private bool IsAdmin()
        {
            try
            {
                long schoolNumber = Convert.ToInt64(tb_SchoolCode.Text);
                long userNumber = Convert.ToInt64(tb_Password.Text);

                long userNumberParameter = userNumber ^ _parameterY;

                if (userNumberParameter == schoolNumber + AdminCodeOffset)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            try
            {
                long schoolNumber = Convert.ToInt64(tb_SchoolCode.Text);
                CheckRegistry(schoolNumber);
                if (IsAdmin())
                {
                    Solrenix.HarpClasses.UserManager.CurrentUser = new Solrenix.HarpClasses.UserManager(0);
                    Solrenix.HarpClasses.UserManager.CurrentUser.PowerUser = true;
                    DialogResult = DialogResult.OK;
                    System.Windows.Forms.MessageBox.Show("متأسفانه شما پولی نبوده اید و نمیتوانید نصب خود را کپی برداری کنید");
                }
                else
                {

                    TosifiClasses.RegionPassword region = new TosifiClasses.RegionPassword();

                    string pathname = @"Config\" + schoolNumber.ToString();
                    string p1 = "<decryption-key-1>";
                    string p2 = "<decryption-key-2>";
                    string p3 = "<decryption-key-3>";
                    int p5 = 456;
                    string p6 = "<decryption-key-4>";
                    int p7 = 4;
                    region = TosifiClasses.RegionPasswordContainer.OpenScript(pathname);

                    if (region != null)
                    {
                        region.UserName = TosifiInterfaces.Encryption.Decrypt(region.UserName, p1, p2, p3, p5, p6, p7);
                        region.Password = TosifiInterfaces.Encryption.Decrypt(region.Password, p1, p2, p3, p5, p6, p7);

                        if (region.UserName == tb_UserName.Text && region.Password == tb_Password.Text)
                        {
                            DialogResult = DialogResult.OK;
                            try
                            {
                                SetRegistry(schoolNumber.ToString(), tb_UserName.Text);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("نام کاربری یا رمز کاربر را اشتباه وارد کرده اید");
                        }
                    }
                    else
                    {
                        System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("امکان تولید مدارک ثبتی و خروجی پاستاگراف فراهم نیست،در صورت تمایل به استفاده از امکانات جانبی لطفا همراه با تکمیل کد آموزشگاه با شماره 55500000 تماس حاصل فرمائید");
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException)
            {
                System.Windows.Forms.MessageBox.Show("امکان برقراری ارتباط با پایگاه اطلاعاتی وجود ندارد! لطفا تنظیمات شبکه و پایگاه اطلاعاتی را بازبینی نمائید");
            }
            catch (HelperException)
            {
                System.Windows.Forms.MessageBox.Show("امکان برقراری ارتباط با پایگاه اطلاعاتی وجود ندارد! لطفا تنظیمات شبکه و پایگاه اطلاعاتی را بازبینی نمائید");
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("کاربر مورد نظر قادر به ورود به این مجموعه نمیباشد، امکان دسترسی به آموزشگاه مسدود می باشد.برای اطلاع از چگونگی اضافه یا حذف کاربر ذی صلاح مستقیما با شرکت نمونه در تماس باشید" +
                    @"
 021-55500000"
                    );
            }
        }

        public static void SetRegistry(string schoolCode, string userName)
        {
            string regPath = "SOFTWARE\\Solrenix\\TaraashPro";

            Microsoft.Win32.RegistryKey localMachineKey = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey regKey = localMachineKey.OpenSubKey(regPath, true);

            if (regKey == null)            
                regKey = localMachineKey.CreateSubKey(regPath);            

            regKey.SetValue("SchoolCode", schoolCode);
            regKey.SetValue("UserName", userName);
            regKey.Close();
        }

        public void GetRegistry()
        {
            string regPath = "SOFTWARE\\Solrenix\\TaraashPro";

            Microsoft.Win32.RegistryKey localMachineKey = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey regKey = localMachineKey.OpenSubKey(regPath, true);

            if (regKey == null)
                regKey = localMachineKey.CreateSubKey(regPath);

            using (regKey)
                tb_SchoolCode.Text = regKey.GetValue("SchoolCode").ToString();            
        }
    }
}
