/*
 * Shows a modal window with a marquee progress bar while an action runs on a background thread,
 * then closes it. ShowDialog blocks its caller until the window closes. The Shown event starts the
 * thread, and the thread's finally block posts Close back to the UI thread whatever the outcome.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DSkin.Forms;
using HandyModule;

namespace MidaRel
{
    /// <summary>
    /// 模态的处理中窗体：任务在后台线程运行，结束后窗体关闭。任务中操作界面的代码自行 Invoke。
    /// </summary>
    public class LoadingForm : DSkinForm
    {
        private Label labelText;
        private ProgressBar progressBar;
        private readonly Action work;

        private LoadingForm(Action work, string text)
        {
            this.work = work;
            InitializeComponent();
            if (!string.IsNullOrEmpty(text))
            {
                this.labelText.Text = text;
            }
        }

        /// <summary>
        /// 显示处理中窗体并在后台线程运行任务，任务结束后返回。
        /// </summary>
        public static void ShowDialog(Action work, string text = null)
        {
            using (LoadingForm form = new LoadingForm(work, text))
            {
                // The owner is the most recently opened visible form that is not itself a loading
                // window; if there is none, the dialog opens without an owner.
                Form owner = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !f.IsDisposed && !(f is LoadingForm));
                if (owner != null)
                {
                    form.ShowDialog(owner);
                }
                else
                {
                    form.ShowDialog();
                }
            }
        }

        private void LoadingForm_Shown(object sender, EventArgs e)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    this.work();
                }
                catch (Exception ex)
                {
                    // An exception is logged and then ends the wait like a normal finish;
                    // ShowDialog returns nothing to report it.
                    DebugHelper.WriteException(ex, "后台任务异常");
                    RecordManager.LogError("后台任务异常:" + ex.Message);
                }
                finally
                {
                    // Close must run on the UI thread, so it is posted with BeginInvoke, and it
                    // runs even when the work threw.
                    this.BeginInvoke(new Action(this.Close));
                }
            })
            {
                // As a background thread, it does not keep the process alive once the application
                // exits.
                IsBackground = true
            };
            thread.Start();
        }

        private void InitializeComponent()
        {
            this.labelText = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            this.labelText.Font = new Font("微软雅黑", 12F);
            this.labelText.Location = new Point(20, 20);
            this.labelText.Name = "labelText";
            this.labelText.Size = new Size(320, 30);
            this.labelText.Text = "正在处理,请稍后...";
            this.labelText.TextAlign = ContentAlignment.MiddleCenter;
            this.progressBar.Location = new Point(20, 60);
            this.progressBar.MarqueeAnimationSpeed = 30;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(320, 20);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.ClientSize = new Size(360, 100);
            this.ControlBox = false;
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "LoadingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "处理中";
            this.Shown += new EventHandler(this.LoadingForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
