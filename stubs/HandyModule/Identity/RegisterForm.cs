// Stand-in for the maker's licence check: it always refuses; no key can pass it.
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace HandyModule.Identity
{
    /// <summary>Shows the machine code and takes a registration code, which is always refused.</summary>
    public class RegisterForm : Form
    {
        private readonly TextBox machineCodeBox;
        private readonly TextBox registerCodeBox;

        public RegisterForm()
        {
            Text = "软件注册";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 170);

            var machineLabel = new Label { Text = "机器码:", Location = new Point(16, 22), AutoSize = true };
            machineCodeBox = new TextBox { Location = new Point(90, 18), Width = 350, ReadOnly = true, Text = GetMachineCode() };
            var codeLabel = new Label { Text = "注册码:", Location = new Point(16, 62), AutoSize = true };
            registerCodeBox = new TextBox { Location = new Point(90, 58), Width = 350 };
            var registerButton = new Button { Text = "注册", Location = new Point(254, 112), Size = new Size(88, 32) };
            var cancelButton = new Button { Text = "取消", Location = new Point(352, 112), Size = new Size(88, 32) };
            registerButton.Click += RegisterButton_Click;
            cancelButton.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { machineLabel, machineCodeBox, codeLabel, registerCodeBox, registerButton, cancelButton });
            AcceptButton = registerButton;
            CancelButton = cancelButton;
        }

        private void RegisterButton_Click(object sender, EventArgs e)
        {
            // This stand-in has no valid key: every code is refused and the window stays open.
            MessageBox.Show("注册码无效", "注册", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            registerCodeBox.Focus();
        }

        private static string GetMachineCode()
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserName));
                var text = new StringBuilder();
                for (int i = 0; i < 10; i++)
                {
                    if (i > 0 && i % 2 == 0)
                        text.Append('-');
                    text.Append(hash[i].ToString("X2"));
                }
                return text.ToString();
            }
        }
    }
}
