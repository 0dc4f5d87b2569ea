/*
 * Shows a borderless splash form whose progress bar fills on a background worker for a fixed
 * delay, then checks the software authorization on the UI thread. The constructor applies the
 * configured label colour, label text and background image over the designer defaults. The Load
 * event starts the worker, which reports progress and then completes. If authorization fails, the
 * user may open a registration dialog and the form closes; otherwise it builds and shows the main
 * form and hides itself.
 */
using DSkin.Forms;
using HandyModule;
using HandyModule.Identity;
using MidaRel.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace MidaRel
{
    public class LoadForm : DSkinForm
    {
        private IContainer components;

        private BackgroundWorker backgroundWorker;

        private DSkin.Controls.DSkinBaseControl dSkBaseControl;

        private DSkin.DirectUI.DuiProgressBar dProgressBar;

        private DSkin.DirectUI.DuiLabel dLabel;

        public LoadForm()
        {
            InitializeComponent();
            this.dLabel.ForeColor = Program.Settings.LoadFormTextColor;
            // An empty configured text keeps the designer's default label text.
            if (Program.Settings.LoadFormTextContent.Length != 0)
            {
                this.dLabel.Text = Program.Settings.LoadFormTextContent;
            }
            string absolutePath = Helpers.GetAbsolutePath(Program.Settings.LoadFormImagePath);
            // The designer's resource background stays unless the configured path is non-empty and
            // the file exists.
            if (Program.Settings.LoadFormImagePath.Length != 0 && File.Exists(absolutePath))
            {
                this.BackgroundImage = new Bitmap(absolutePath);
            }
        }

        private void StartingForm_Load(object sender, EventArgs e)
        {
            // Because the worker starts on the UI thread, its progress and completion handlers run
            // back on that thread, so they can touch controls directly.
            backgroundWorker.RunWorkerAsync();
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = (BackgroundWorker)sender;
            int steps = 50;
            for (int i = 0; i < steps; i++)
            {
                if (!backgroundWorker.CancellationPending)
                {
                    Thread.Sleep(50);
                    // With 50 steps the reported percentages are 0, 2, 4 … 98, so the bar never
                    // reaches 100. At 50 ms per step the load takes about 2.5 seconds.
                    backgroundWorker.ReportProgress(i * 100 / steps, i);
                    // Cancellation is checked again after the sleep, so a cancel during the wait
                    // ends the loop and marks the result cancelled.
                    if (this.backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            dProgressBar.Value = e.ProgressPercentage;
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            backgroundWorker.CancelAsync();
            // This runs even when the worker was cancelled. On failure, the form closes whether or
            // not the registration dialog was opened.
            if (!Authorize.Initialization(out string msg))
            {
                DebugHelper.WriteLine("软件未授权,{0}", msg);
                if (MessageBoxTips.Show("软件未授权,请问是否打开授权注册窗体？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    RegisterForm registerForm = new RegisterForm();
                    registerForm.ShowDialog();
                }
                Close();
                return;
            }
            Program.MainForm = new MainForm();
            if (Program.Settings.UseBackgroundImage)
            {
                Program.MainForm.BackgroundImage = Resources.MainForm_BackgroundImage;
            }
            else
            {
                // The alpha is forced to 255 so the configured colour is always opaque.
                Program.MainForm.BackColor = Color.FromArgb(255, Program.Settings.BackgroundColor);
                Program.MainForm.BackgroundImage = null;
            }
            Program.MainForm.Show();
            Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ReportProgress and CancelAsync need the two worker flags set here. The initial bar value
        /// of 50 is replaced by the first progress report.
        /// </summary>
        private void InitializeComponent()
        {
            backgroundWorker = new BackgroundWorker();
            dSkBaseControl = new DSkin.Controls.DSkinBaseControl();
            dLabel = new DSkin.DirectUI.DuiLabel();
            dProgressBar = new DSkin.DirectUI.DuiProgressBar();
            SuspendLayout();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
            dSkBaseControl.Dock = DockStyle.Fill;
            dSkBaseControl.DUIControls.Add(dLabel);
            dSkBaseControl.DUIControls.Add(dProgressBar);
            dSkBaseControl.Location = new Point(4, 34);
            dSkBaseControl.Name = "dSkBaseControl";
            dSkBaseControl.Size = new Size(492, 262);
            dSkBaseControl.TabIndex = 0;
            dSkBaseControl.Text = "dSkinBaseControl1";
            dLabel.Font = new Font("微软雅黑", 15f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dLabel.ForeColor = Color.White;
            dLabel.Location = new Point(0, 30);
            dLabel.Name = "dLabel";
            dLabel.Size = new Size(492, 34);
            dLabel.Text = "系统初始化加载中,请稍后";
            dLabel.TextAlign = ContentAlignment.MiddleCenter;
            dProgressBar.BackColor = Color.Gainsboro;
            dProgressBar.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dProgressBar.ForeColor = Color.White;
            dProgressBar.ForeColors = new Color[1]
            {
        Color.FromArgb(57, 155, 255)
            };
            dProgressBar.ForeColorsAngle = 90f;
            dProgressBar.IsDrawText = true;
            dProgressBar.Location = new Point(25, 210);
            dProgressBar.Name = "dProgressBar";
            dProgressBar.Size = new Size(450, 25);
            dProgressBar.Text = "50%";
            dProgressBar.TextAlign = ContentAlignment.MiddleCenter;
            dProgressBar.TextEffect = DSkin.DirectUI.TextEffects.Shadow;
            dProgressBar.Value = 50;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = Resources.MainForm_BackgroundImage;
            ClientSize = new Size(500, 300);
            base.ControlBox = false;
            base.Controls.Add(dSkBaseControl);
            ForeColor = Color.Black;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = Program.Icon;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "StartingForm";
            base.ShowInTaskbar = false;
            Text = "";
            base.Load += new EventHandler(StartingForm_Load);
            ResumeLayout(false);
        }
    }
}
