/*
 * A login dialog that checks a name and password against the MasterUser table. On success, it
 * records the user's authority and name in shared state and closes with OK. The constructor first
 * adds a default user when the table is empty and fills in a remembered name. Enter triggers login
 * and Escape cancels.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using MidaRel.Enums;
using MidaRel.Models;

namespace MidaRel
{
    /// <summary>
    /// 用户登录窗体。取消（或关闭窗口）返回 DialogResult.Cancel，登录成功返回 OK 并填写 MasterData。
    /// </summary>
    public class LoginForm : DSkin.Forms.DSkinForm
    {
        private DSkinLabel dLabelTitle;
        private DSkinLabel dLabelUserName;
        private DSkinLabel dLabelPassword;
        private DSkinTextBox dTextBoxUserName;
        private DSkinTextBox dTextBoxPassword;
        private DSkinButton dButtonLogin;
        private DSkinButton dButtonCancel;

        public LoginForm(string title)
        {
            InitializeComponent();
            this.Icon = Program.Icon;
            this.Text = title + " - 用户登录";
            this.dLabelTitle.Text = title;
            // Runs before any login attempt, so an empty user table still has an account to sign
            // in with.
            EnsureDefaultUser();
            if (Program.Settings.RememberUserName)
            {
                this.dTextBoxUserName.Text = Program.Settings.UserName ?? "";
            }
        }

        private void InitializeComponent()
        {
            this.dLabelTitle = new DSkinLabel();
            this.dLabelUserName = new DSkinLabel();
            this.dLabelPassword = new DSkinLabel();
            this.dTextBoxUserName = new DSkinTextBox();
            this.dTextBoxPassword = new DSkinTextBox();
            this.dButtonLogin = new DSkinButton();
            this.dButtonCancel = new DSkinButton();
            this.SuspendLayout();
            //
            // dLabelTitle
            //
            this.dLabelTitle.AutoSize = false;
            this.dLabelTitle.Font = new Font("微软雅黑", 15F, FontStyle.Bold);
            this.dLabelTitle.Location = new Point(12, 15);
            this.dLabelTitle.Name = "dLabelTitle";
            this.dLabelTitle.Size = new Size(356, 36);
            this.dLabelTitle.TabIndex = 0;
            this.dLabelTitle.Text = "用户登录";
            this.dLabelTitle.TextAlign = ContentAlignment.MiddleCenter;
            //
            // dLabelUserName
            //
            this.dLabelUserName.AutoSize = false;
            this.dLabelUserName.Location = new Point(40, 70);
            this.dLabelUserName.Name = "dLabelUserName";
            this.dLabelUserName.Size = new Size(70, 26);
            this.dLabelUserName.TabIndex = 1;
            this.dLabelUserName.Text = "用户名";
            this.dLabelUserName.TextAlign = ContentAlignment.MiddleRight;
            //
            // dTextBoxUserName
            //
            this.dTextBoxUserName.Location = new Point(120, 70);
            this.dTextBoxUserName.MaxLength = 50;
            this.dTextBoxUserName.Name = "dTextBoxUserName";
            this.dTextBoxUserName.Size = new Size(200, 26);
            this.dTextBoxUserName.TabIndex = 2;
            this.dTextBoxUserName.WaterText = "请输入用户名";
            //
            // dLabelPassword
            //
            this.dLabelPassword.AutoSize = false;
            this.dLabelPassword.Location = new Point(40, 110);
            this.dLabelPassword.Name = "dLabelPassword";
            this.dLabelPassword.Size = new Size(70, 26);
            this.dLabelPassword.TabIndex = 3;
            this.dLabelPassword.Text = "密码";
            this.dLabelPassword.TextAlign = ContentAlignment.MiddleRight;
            //
            // dTextBoxPassword
            //
            this.dTextBoxPassword.Location = new Point(120, 110);
            this.dTextBoxPassword.MaxLength = 50;
            this.dTextBoxPassword.Name = "dTextBoxPassword";
            this.dTextBoxPassword.PasswordChar = '*';
            this.dTextBoxPassword.Size = new Size(200, 26);
            this.dTextBoxPassword.TabIndex = 4;
            this.dTextBoxPassword.WaterText = "请输入密码";
            //
            // dButtonLogin
            //
            this.dButtonLogin.BaseColor = Color.FromArgb(39, 138, 221);
            this.dButtonLogin.ForeColor = Color.White;
            this.dButtonLogin.Location = new Point(90, 160);
            this.dButtonLogin.Name = "dButtonLogin";
            this.dButtonLogin.Size = new Size(90, 32);
            this.dButtonLogin.TabIndex = 5;
            this.dButtonLogin.Text = "登录";
            this.dButtonLogin.Click += new EventHandler(this.DButtonLogin_Click);
            //
            // dButtonCancel
            //
            this.dButtonCancel.BaseColor = Color.FromArgb(160, 160, 160);
            this.dButtonCancel.DialogResult = DialogResult.Cancel;
            this.dButtonCancel.ForeColor = Color.White;
            this.dButtonCancel.Location = new Point(200, 160);
            this.dButtonCancel.Name = "dButtonCancel";
            this.dButtonCancel.Size = new Size(90, 32);
            this.dButtonCancel.TabIndex = 6;
            this.dButtonCancel.Text = "取消";
            //
            // LoginForm
            //
            this.AcceptButton = this.dButtonLogin;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.CancelButton = this.dButtonCancel;
            this.ClientSize = new Size(380, 215);
            this.Controls.Add(this.dLabelTitle);
            this.Controls.Add(this.dLabelUserName);
            this.Controls.Add(this.dTextBoxUserName);
            this.Controls.Add(this.dLabelPassword);
            this.Controls.Add(this.dTextBoxPassword);
            this.Controls.Add(this.dButtonLogin);
            this.Controls.Add(this.dButtonCancel);
            this.Font = new Font("微软雅黑", 10.5F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "用户登录";
            this.Shown += new EventHandler(this.LoginForm_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 用户表为空时（首次运行）写入默认超级管理员 admin / admin。
        /// </summary>
        internal static void EnsureDefaultUser()
        {
            // Every user is loaded just to count them; any existing row skips the insert.
            if (Program.DBManager.Select<MasterUser>().Count == 0)
            {
                Program.DBManager.Insert(new MasterUser
                {
                    UserName = "admin",
                    Password = "admin",
                    Authority = EMasterUserType.SuperAdmin
                });
            }
        }

        private void LoginForm_Shown(object sender, EventArgs e)
        {
            // A remembered name moves the caret straight to the password.
            if (this.dTextBoxUserName.Text.Length > 0) this.dTextBoxPassword.Focus();
            else this.dTextBoxUserName.Focus();
        }

        private void DButtonLogin_Click(object sender, EventArgs e)
        {
            // The name is trimmed, but the password is compared exactly as typed, spaces included.
            string name = this.dTextBoxUserName.Text.Trim();
            string password = this.dTextBoxPassword.Text;
            if (name.Length == 0)
            {
                MessageBoxTips.Show("请输入用户名！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.dTextBoxUserName.Focus();
                return;
            }
            // If several rows share the name, the first match is used.
            MasterUser user = Program.DBManager.Select<MasterUser>(a => a.UserName == name).FirstOrDefault();
            // A stored null password matches only an empty entry. The same message appears whether
            // the name or the password was wrong.
            if (user == null || (user.Password ?? "") != password)
            {
                MessageBoxTips.Show("用户名或密码错误！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.dTextBoxPassword.Clear();
                this.dTextBoxPassword.Focus();
                return;
            }
            // These shared values are set only on success, so a cancelled dialog leaves any
            // earlier login's values in place.
            MasterData.Authority = user.Authority;
            MasterData.UserName = name;
            Program.Parameter.Operator = name;
            // When remembering is off, the stored name is left as it was.
            if (Program.Settings.RememberUserName)
            {
                Program.Settings.UserName = name;
            }
            // Setting DialogResult closes the modal form; the Cancel button does the same through
            // its own DialogResult.
            this.DialogResult = DialogResult.OK;
        }
    }
}
