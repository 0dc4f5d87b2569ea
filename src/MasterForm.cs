/*
 * Lists the rows of the MasterUser table in a grid and lets the operator add a user, change a
 * user's authority (and optionally password), or delete one. The users field is reloaded from the
 * database after every change and backs the grid. Clicking a cell copies that row's name and
 * authority into the edit panel. Update and delete act on the name in the text box, or on the
 * selected row's name when the box is empty, and each checks the database before writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using HandyModule;
using MidaRel.Enums;
using MidaRel.Models;

namespace MidaRel
{
    /// <summary>
    /// 用户管理：列出用户，添加用户、修改权限（及密码）、删除用户。
    /// </summary>
    public class MasterForm : DSkin.Forms.DSkinForm
    {
        private DSkinGridList dGridListUsers;
        private DSkinGridListColumn dGridListColumnUserName;
        private DSkinGridListColumn dGridListColumnAuthority;
        private DSkinPanel dPanelEdit;
        private DSkinLabel dLabelUserName;
        private DSkinLabel dLabelPassword;
        private DSkinLabel dLabelAuthority;
        private DSkinTextBox dTextBoxUserName;
        private DSkinTextBox dTextBoxPassword;
        private DSkinComboBox dComboBoxAuthority;
        private DSkinButton dButtonAdd;
        private DSkinButton dButtonUpdate;
        private DSkinButton dButtonDelete;

        /// <summary>
        /// 最近一次刷新时读出的用户，点选行时据此找回权限。
        /// </summary>
        private List<MasterUser> users = new List<MasterUser>();

        public MasterForm()
        {
            InitializeComponent();
            this.Icon = Program.Icon;
            // The combo box index is the enum value.
            this.dComboBoxAuthority.DataSource = Enum.GetValues(typeof(EMasterUserType))
                .Cast<EMasterUserType>().Select(a => a.GetDescription()).ToList();
            // New entries start at the Operator authority.
            this.dComboBoxAuthority.SelectedIndex = (int)EMasterUserType.Operator;
            // Filled in the constructor, so the grid and the click handlers are ready before the
            // form is shown.
            RefreshUsers();
        }

        private void InitializeComponent()
        {
            this.dGridListUsers = new DSkinGridList();
            this.dGridListColumnUserName = new DSkinGridListColumn();
            this.dGridListColumnAuthority = new DSkinGridListColumn();
            this.dPanelEdit = new DSkinPanel();
            this.dLabelUserName = new DSkinLabel();
            this.dLabelPassword = new DSkinLabel();
            this.dLabelAuthority = new DSkinLabel();
            this.dTextBoxUserName = new DSkinTextBox();
            this.dTextBoxPassword = new DSkinTextBox();
            this.dComboBoxAuthority = new DSkinComboBox();
            this.dButtonAdd = new DSkinButton();
            this.dButtonUpdate = new DSkinButton();
            this.dButtonDelete = new DSkinButton();
            ((ISupportInitialize)(this.dGridListUsers)).BeginInit();
            this.dPanelEdit.SuspendLayout();
            this.SuspendLayout();
            //
            // dGridListColumnUserName
            //
            this.dGridListColumnUserName.DataPropertyName = "UserName";
            this.dGridListColumnUserName.Name = "用户名";
            this.dGridListColumnUserName.Width = 220;
            //
            // dGridListColumnAuthority
            //
            this.dGridListColumnAuthority.DataPropertyName = "Authority";
            this.dGridListColumnAuthority.Name = "权限";
            this.dGridListColumnAuthority.Width = 180;
            //
            // dGridListUsers
            //
            this.dGridListUsers.Borders.AllColor = Color.FromArgb(200, 200, 200);
            this.dGridListUsers.ColumnHeight = 30;
            this.dGridListUsers.Columns.AddRange(new DSkinGridListColumn[] {
                this.dGridListColumnUserName,
                this.dGridListColumnAuthority});
            this.dGridListUsers.DoubleItemsBackColor = Color.FromArgb(240, 245, 250);
            this.dGridListUsers.GridLineColor = Color.FromArgb(220, 220, 220);
            this.dGridListUsers.HeaderFont = new Font("微软雅黑", 10.5F, FontStyle.Bold);
            this.dGridListUsers.Location = new Point(12, 12);
            this.dGridListUsers.Name = "dGridListUsers";
            this.dGridListUsers.RowHeight = 30;
            this.dGridListUsers.Size = new Size(420, 426);
            this.dGridListUsers.TabIndex = 0;
            //
            // dLabelUserName
            //
            this.dLabelUserName.AutoSize = false;
            this.dLabelUserName.Location = new Point(10, 20);
            this.dLabelUserName.Name = "dLabelUserName";
            this.dLabelUserName.Size = new Size(60, 26);
            this.dLabelUserName.TabIndex = 0;
            this.dLabelUserName.Text = "用户名";
            this.dLabelUserName.TextAlign = ContentAlignment.MiddleRight;
            //
            // dTextBoxUserName
            //
            this.dTextBoxUserName.Location = new Point(80, 20);
            this.dTextBoxUserName.MaxLength = 50;
            this.dTextBoxUserName.Name = "dTextBoxUserName";
            this.dTextBoxUserName.Size = new Size(150, 26);
            this.dTextBoxUserName.TabIndex = 1;
            //
            // dLabelPassword
            //
            this.dLabelPassword.AutoSize = false;
            this.dLabelPassword.Location = new Point(10, 60);
            this.dLabelPassword.Name = "dLabelPassword";
            this.dLabelPassword.Size = new Size(60, 26);
            this.dLabelPassword.TabIndex = 2;
            this.dLabelPassword.Text = "密码";
            this.dLabelPassword.TextAlign = ContentAlignment.MiddleRight;
            //
            // dTextBoxPassword
            //
            this.dTextBoxPassword.Location = new Point(80, 60);
            this.dTextBoxPassword.MaxLength = 50;
            this.dTextBoxPassword.Name = "dTextBoxPassword";
            this.dTextBoxPassword.PasswordChar = '*';
            this.dTextBoxPassword.Size = new Size(150, 26);
            this.dTextBoxPassword.TabIndex = 3;
            //
            // dLabelAuthority
            //
            this.dLabelAuthority.AutoSize = false;
            this.dLabelAuthority.Location = new Point(10, 100);
            this.dLabelAuthority.Name = "dLabelAuthority";
            this.dLabelAuthority.Size = new Size(60, 26);
            this.dLabelAuthority.TabIndex = 4;
            this.dLabelAuthority.Text = "权限";
            this.dLabelAuthority.TextAlign = ContentAlignment.MiddleRight;
            //
            // dComboBoxAuthority
            //
            this.dComboBoxAuthority.Location = new Point(80, 100);
            this.dComboBoxAuthority.Name = "dComboBoxAuthority";
            this.dComboBoxAuthority.Size = new Size(150, 26);
            this.dComboBoxAuthority.TabIndex = 5;
            //
            // dButtonAdd
            //
            this.dButtonAdd.BaseColor = Color.FromArgb(39, 138, 221);
            this.dButtonAdd.ForeColor = Color.White;
            this.dButtonAdd.Location = new Point(80, 160);
            this.dButtonAdd.Name = "dButtonAdd";
            this.dButtonAdd.Size = new Size(150, 32);
            this.dButtonAdd.TabIndex = 6;
            this.dButtonAdd.Text = "添加";
            this.dButtonAdd.Click += new EventHandler(this.DButtonAdd_Click);
            //
            // dButtonUpdate
            //
            this.dButtonUpdate.BaseColor = Color.FromArgb(48, 166, 106);
            this.dButtonUpdate.ForeColor = Color.White;
            this.dButtonUpdate.Location = new Point(80, 205);
            this.dButtonUpdate.Name = "dButtonUpdate";
            this.dButtonUpdate.Size = new Size(150, 32);
            this.dButtonUpdate.TabIndex = 7;
            this.dButtonUpdate.Text = "修改权限";
            this.dButtonUpdate.Click += new EventHandler(this.DButtonUpdate_Click);
            //
            // dButtonDelete
            //
            this.dButtonDelete.BaseColor = Color.FromArgb(218, 66, 78);
            this.dButtonDelete.ForeColor = Color.White;
            this.dButtonDelete.Location = new Point(80, 250);
            this.dButtonDelete.Name = "dButtonDelete";
            this.dButtonDelete.Size = new Size(150, 32);
            this.dButtonDelete.TabIndex = 8;
            this.dButtonDelete.Text = "删除";
            this.dButtonDelete.Click += new EventHandler(this.DButtonDelete_Click);
            //
            // dPanelEdit
            //
            this.dPanelEdit.Borders.AllColor = Color.FromArgb(200, 200, 200);
            this.dPanelEdit.Controls.Add(this.dLabelUserName);
            this.dPanelEdit.Controls.Add(this.dTextBoxUserName);
            this.dPanelEdit.Controls.Add(this.dLabelPassword);
            this.dPanelEdit.Controls.Add(this.dTextBoxPassword);
            this.dPanelEdit.Controls.Add(this.dLabelAuthority);
            this.dPanelEdit.Controls.Add(this.dComboBoxAuthority);
            this.dPanelEdit.Controls.Add(this.dButtonAdd);
            this.dPanelEdit.Controls.Add(this.dButtonUpdate);
            this.dPanelEdit.Controls.Add(this.dButtonDelete);
            this.dPanelEdit.Location = new Point(444, 12);
            this.dPanelEdit.Name = "dPanelEdit";
            this.dPanelEdit.Size = new Size(244, 426);
            this.dPanelEdit.TabIndex = 1;
            //
            // MasterForm
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(700, 450);
            this.Controls.Add(this.dGridListUsers);
            this.Controls.Add(this.dPanelEdit);
            this.Font = new Font("微软雅黑", 10.5F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MasterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "用户管理";
            ((ISupportInitialize)(this.dGridListUsers)).EndInit();
            this.dPanelEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static void Tip(string text)
        {
            MessageBoxTips.Show(text, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 重新读取用户表并填充列表；每个单元格点击时选中该行用户。
        /// </summary>
        private void RefreshUsers()
        {
            // Replaces the cached list that Cell_MouseClick searches to recover a user's
            // authority.
            this.users = Program.DBManager.Select<MasterUser>();
            this.dGridListUsers.DataSource = this.users
                .Select(u => (object)new { u.UserName, Authority = u.Authority.GetDescription() })
                .ToList();
            // Rows exist only after DataSource is set, so handlers are attached after binding, to
            // every cell of every row.
            for (int i = 0; i < this.dGridListUsers.Rows.Count; i++)
            {
                foreach (DSkinGridListCell cell in this.dGridListUsers.Rows[i].Cells)
                {
                    cell.MouseClick += this.Cell_MouseClick;
                }
            }
        }

        private void Cell_MouseClick(object sender, MouseEventArgs e)
        {
            // Falls back to the grid's selected item when the clicked cell reports no row.
            DSkinGridListRow row = ((DSkinGridListCell)sender).Row ?? this.dGridListUsers.SelectedItem;
            if (row == null || row.Cells.Count == 0) return;
            // Column 0 is the UserName column, following the column order set in
            // InitializeComponent.
            string name = Convert.ToString(row.Cells[0].Value);
            MasterUser user = this.users.FirstOrDefault(u => u.UserName == name);
            this.dTextBoxUserName.Text = name;
            // The password box is cleared, so an update right after selecting a row changes only
            // the authority unless a new password is typed.
            this.dTextBoxPassword.Clear();
            // If the name is not in the cached list, the authority combo keeps its current value.
            if (user != null) this.dComboBoxAuthority.SelectedIndex = (int)user.Authority;
        }

        /// <summary>
        /// 输入框中的用户名；为空时取列表中选中行的用户名。
        /// </summary>
        private string TargetUserName()
        {
            string name = this.dTextBoxUserName.Text.Trim();
            if (name.Length == 0 && this.dGridListUsers.SelectedItem != null && this.dGridListUsers.SelectedItem.Cells.Count > 0)
            {
                name = Convert.ToString(this.dGridListUsers.SelectedItem.Cells[0].Value);
            }
            // The result is never null, so callers can test Length directly.
            return name ?? "";
        }

        private void DButtonAdd_Click(object sender, EventArgs e)
        {
            string name = this.dTextBoxUserName.Text.Trim();
            string password = this.dTextBoxPassword.Text;
            // The password is not trimmed, unlike the name, so it is stored exactly as typed.
            if (name.Length == 0 || password.Length == 0)
            {
                Tip("请输入用户名和密码！");
                return;
            }
            if (this.dComboBoxAuthority.SelectedIndex < 0)
            {
                Tip("请选择权限！");
                return;
            }
            // A user is a duplicate when a row has exactly the same name.
            if (Program.DBManager.Select<MasterUser>(a => a.UserName == name).Count > 0)
            {
                Tip("用户名已存在！");
                return;
            }
            Program.DBManager.Insert(new MasterUser
            {
                UserName = name,
                Password = password,
                Authority = (EMasterUserType)this.dComboBoxAuthority.SelectedIndex
            });
            // The name stays in its box, so the new user can be changed or deleted at once.
            this.dTextBoxPassword.Clear();
            RefreshUsers();
            Tip("添加成功！");
        }

        private void DButtonUpdate_Click(object sender, EventArgs e)
        {
            string name = TargetUserName();
            string password = this.dTextBoxPassword.Text;
            if (name.Length == 0)
            {
                Tip("请选择或输入用户名！");
                return;
            }
            if (this.dComboBoxAuthority.SelectedIndex < 0)
            {
                Tip("请选择权限！");
                return;
            }
            if (Program.DBManager.Select<MasterUser>(a => a.UserName == name).Count == 0)
            {
                Tip("用户不存在！");
                return;
            }
            EMasterUserType authority = (EMasterUserType)this.dComboBoxAuthority.SelectedIndex;
            // Authority is always written. The password is written only when the box is non-empty,
            // so an empty box keeps the old password.
            Program.DBManager.Instance.Update<MasterUser>()
                .Set(a => a.Authority == authority)
                .Where(a => a.UserName == name)
                .ExecuteAffrows();
            if (password.Length > 0)
            {
                Program.DBManager.Instance.Update<MasterUser>()
                    .Set(a => a.Password == password)
                    .Where(a => a.UserName == name)
                    .ExecuteAffrows();
            }
            this.dTextBoxPassword.Clear();
            RefreshUsers();
            Tip("修改成功！");
        }

        private void DButtonDelete_Click(object sender, EventArgs e)
        {
            string name = TargetUserName();
            if (name.Length == 0)
            {
                Tip("请选择或输入用户名！");
                return;
            }
            // Checked before the existence lookup and the confirmation, so deleting the logged-in
            // user is refused without a prompt.
            if (name == MasterData.UserName)
            {
                Tip("不能删除当前登录用户！");
                return;
            }
            if (Program.DBManager.Select<MasterUser>(a => a.UserName == name).Count == 0)
            {
                Tip("用户不存在！");
                return;
            }
            // Only Yes goes on; No or closing the box cancels without touching the database.
            if (MessageBoxTips.Show("确定删除用户“" + name + "”吗？", "消 息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            Program.DBManager.Delete<MasterUser>(a => a.UserName == name);
            // The name box is cleared, so the next update or delete falls back to the grid
            // selection.
            this.dTextBoxUserName.Clear();
            this.dTextBoxPassword.Clear();
            RefreshUsers();
            Tip("删除成功！");
        }
    }
}
