/*
 * Shows a resizable property grid, sorted by category, that is bound directly to Program.Settings,
 * so every edit changes that shared object as soon as it is made.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MidaRel
{
    /// <summary>
    /// 软件设置：在属性表中直接编辑 Program.Settings，关闭后由调用者保存。
    /// </summary>
    public class ApplicationSettingsForm : DSkin.Forms.DSkinForm
    {
        private PropertyGrid propertyGridSettings;

        public ApplicationSettingsForm()
        {
            InitializeComponent();
            this.Icon = Program.Icon;
            // Edits go straight into this shared object, and nothing here copies or restores it.
            this.propertyGridSettings.SelectedObject = Program.Settings;
        }

        private void InitializeComponent()
        {
            this.propertyGridSettings = new PropertyGrid();
            this.SuspendLayout();
            //
            // propertyGridSettings
            //
            this.propertyGridSettings.Dock = DockStyle.Fill;
            this.propertyGridSettings.Font = new Font("微软雅黑", 9F);
            this.propertyGridSettings.Name = "propertyGridSettings";
            this.propertyGridSettings.PropertySort = PropertySort.Categorized;
            this.propertyGridSettings.TabIndex = 0;
            this.propertyGridSettings.ToolbarVisible = true;
            //
            // ApplicationSettingsForm
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(700, 600);
            this.Controls.Add(this.propertyGridSettings);
            this.Font = new Font("微软雅黑", 10.5F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 300);
            this.Name = "ApplicationSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "软件设置";
            this.ResumeLayout(false);
        }
    }
}
