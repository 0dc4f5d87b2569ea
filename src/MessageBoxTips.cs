/*
 * Shows skinned dialogs in two ways: Show builds a modal box whose buttons come from a
 * MessageBoxButtons value and returns the clicked result, while ShowTips builds a modeless notice
 * with no buttons in the lower right of the primary screen, which can close itself. Both use
 * FindOwner to find a visible form that is not a tip, and use it to reach the UI thread. Show
 * blocks on Invoke, while ShowTips queues its work with BeginInvoke and returns at once. The
 * constructor sizes every box from its measured text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.Forms;
using HandyModule;

namespace MidaRel
{
    /// <summary>
    /// 皮肤风格的消息框与自动关闭的提示。两者都可以在任意线程调用，显示时切换到界面线程。
    /// </summary>
    public class MessageBoxTips : DSkinForm
    {
        private DSkinLabel dLabelMessage;
        private FlowLayoutPanel buttonPanel;
        /// <summary>
        /// This is a Windows Forms timer, so its Tick runs through the UI message loop; only
        /// ShowTips starts it.
        /// </summary>
        private readonly Timer closeTimer = new Timer();

        private MessageBoxTips(string text, string caption, int minWidth)
        {
            InitializeComponent();
            this.Icon = Program.Icon;
            this.Text = caption ?? "";
            this.dLabelMessage.Text = text ?? "";
            // The text wraps at the box width and the label takes the height of the wrapped text.
            this.dLabelMessage.AutoSize = false;
            // The text wraps at max(minWidth, 360) pixels and is padded by 4 each way, so a line
            // measuring 250x20 gives a 254x24 label even for a 200-wide tip.
            this.dLabelMessage.Size = TextRenderer.MeasureText(this.dLabelMessage.Text, this.dLabelMessage.Font, new Size(Math.Max(minWidth, 360), 0), TextFormatFlags.WordBreak) + new Size(4, 4);
            // Width is the largest of minWidth, label width plus 40, and 300. The extra 90 in
            // height leaves room for the label's top offset and the 45-pixel button panel, so that
            // 254x24 label with minWidth 200 gives a 300x114 client area.
            this.ClientSize = new Size(Math.Max(minWidth, Math.Max(this.dLabelMessage.Width + 40, 300)), this.dLabelMessage.Height + 90);
        }

        /// <summary>
        /// 显示模态消息框，返回用户的选择。
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Form owner = FindOwner();
            if (owner != null && owner.InvokeRequired)
            {
                // Re-enters Show on the owner's thread and blocks until the user answers, so a
                // worker thread still gets the result.
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => Show(text, caption, buttons, icon)));
            }
            // A modal form is only hidden on close, so the using block disposes it once ShowDialog
            // returns.
            using (MessageBoxTips box = new MessageBoxTips(text, caption, 360))
            {
                box.AddButtons(buttons);
                box.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                DebugHelper.WriteLine($"消息框[{caption}]:{text}");
                return owner != null ? box.ShowDialog(owner) : box.ShowDialog();
            }
        }

        /// <summary>
        /// 在屏幕右下角显示一条自动关闭的提示。
        /// </summary>
        public static void ShowTips(string text, string caption = null, Image image = null, Color backColor = default(Color), int minWidth = 200, bool autoClose = true, bool topMost = true)
        {
            DebugHelper.WriteLine("提示:" + text);
            Form owner = FindOwner();
            // With no visible owner there is no UI thread to post to, so the tip is dropped; its
            // text has already gone to the debug log.
            if (owner == null)
            {
                return;
            }
            owner.BeginInvoke(new Action(() =>
            {
                MessageBoxTips tips = new MessageBoxTips(text, caption ?? "提示", minWidth)
                {
                    ShowInTaskbar = false,
                    TopMost = topMost,
                    StartPosition = FormStartPosition.Manual
                };
                if (backColor != Color.Empty)
                {
                    // Alpha is forced to 255, so a translucent color still paints an opaque
                    // background.
                    tips.BackColor = Color.FromArgb(255, backColor);
                }
                if (image != null)
                {
                    tips.dLabelMessage.Image = image;
                    tips.dLabelMessage.ImageAlign = ContentAlignment.MiddleLeft;
                }
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                // Places the tip 10 pixels in from the right and bottom edges of the working area.
                tips.Location = new Point(area.Right - tips.Width - 10, area.Bottom - tips.Height - 10);
                if (autoClose)
                {
                    tips.closeTimer.Interval = 2500;
                    // Stopping the timer before Close makes the 2500 ms tick fire only once.
                    tips.closeTimer.Tick += (s, e) => { tips.closeTimer.Stop(); tips.Close(); };
                    tips.closeTimer.Start();
                }
                // Disposes the tip however it closes, whether by the timer or by the user.
                tips.FormClosed += (s, e) => tips.Dispose();
                tips.Show();
            }));
        }

        /// <summary>
        /// 界面线程上的窗体，用于切换线程和作为消息框的父窗体。
        /// </summary>
        private static Form FindOwner()
        {
            try
            {
                // Picks the most recently opened visible form with a live handle and skips tip and
                // box instances, so a message box never owns another.
                return Application.OpenForms.Cast<Form>().LastOrDefault(f => !(f is MessageBoxTips) && f.IsHandleCreated && !f.IsDisposed && f.Visible);
            }
            catch (InvalidOperationException)
            {
                // Enumerating OpenForms throws this if a form opens or closes meanwhile, and
                // callers then treat it as having no owner.
                return null;
            }
        }

        private void AddButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    AddButton("确定", DialogResult.OK);
                    AddButton("取消", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    AddButton("是", DialogResult.Yes);
                    AddButton("否", DialogResult.No);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddButton("是", DialogResult.Yes);
                    AddButton("否", DialogResult.No);
                    AddButton("取消", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.RetryCancel:
                    AddButton("重试", DialogResult.Retry);
                    AddButton("取消", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    AddButton("中止", DialogResult.Abort);
                    AddButton("重试", DialogResult.Retry);
                    AddButton("忽略", DialogResult.Ignore);
                    break;
                // OK and any value not listed both get a single OK button.
                default:
                    AddButton("确定", DialogResult.OK);
                    break;
            }
        }

        private void AddButton(string text, DialogResult result)
        {
            DSkinButton button = new DSkinButton
            {
                Text = text,
                DialogResult = result,
                Size = new Size(80, 30),
                BaseColor = Color.FromArgb(35, 159, 253),
                ButtonBorderColor = Color.FromArgb(35, 159, 253),
                ForeColor = Color.White,
                Margin = new Padding(5, 0, 5, 0)
            };
            // The panel lays out right to left from index 0, so each new button goes to index 0 and the
            // first one added stays leftmost.
            this.buttonPanel.Controls.Add(button);
            this.buttonPanel.Controls.SetChildIndex(button, 0);
            // The first button added becomes the Enter-key button, e.g. Yes for YesNoCancel.
            if (this.AcceptButton == null)
            {
                this.AcceptButton = button;
            }
            // Each Cancel or No button overwrites CancelButton, so in YesNoCancel the later Cancel
            // wins for Esc.
            if (result == DialogResult.Cancel || result == DialogResult.No)
            {
                this.CancelButton = button;
            }
        }

        private void InitializeComponent()
        {
            this.dLabelMessage = new DSkinLabel();
            this.buttonPanel = new FlowLayoutPanel();
            this.SuspendLayout();
            this.dLabelMessage.AutoSize = true;
            this.dLabelMessage.Font = new Font("微软雅黑", 12F);
            this.dLabelMessage.Location = new Point(20, 15);
            this.dLabelMessage.Name = "dLabelMessage";
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonPanel.Height = 45;
            this.buttonPanel.Padding = new Padding(10, 6, 10, 6);
            this.buttonPanel.Name = "buttonPanel";
            this.Controls.Add(this.dLabelMessage);
            this.Controls.Add(this.buttonPanel);
            this.BackColor = Color.White;
            this.Font = new Font("微软雅黑", 10.5F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.Name = "MessageBoxTips";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
