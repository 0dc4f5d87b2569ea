// Stand-in for the maker's HandyModule library: a window that shows the live log and offers an upload button.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HandyModule
{
    public delegate void UploadRequestedEventHandler(string text);

    public class DebugForm : Form
    {
        private static readonly object instanceLock = new object();
        private static DebugForm instance;

        private readonly Logger logger;
        private readonly TextBox textBox;
        private readonly Button uploadButton;

        /// <summary>Raised by the 上传 button with the log text.</summary>
        public event UploadRequestedEventHandler UploadRequested;

        /// <summary>True once an UploadRequested handler is attached.</summary>
        public bool HasUploadRequested
        {
            get { return UploadRequested != null; }
        }

        /// <summary>The live instance for the logger; a new one after the previous was closed or disposed.</summary>
        public static DebugForm GetFormInstance(Logger logger)
        {
            lock (instanceLock)
            {
                if (instance == null || instance.IsDisposed || instance.logger != logger)
                    instance = new DebugForm(logger);
                return instance;
            }
        }

        private DebugForm(Logger logger)
        {
            this.logger = logger ?? DebugHelper.Logger;
            Text = "调试日志";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(860, 520);
            MinimumSize = new Size(400, 250);
            ShowInTaskbar = true;

            textBox = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Dock = DockStyle.Fill,
                BackColor = SystemColors.Window,
                Font = new Font(FontFamily.GenericMonospace, 9f)
            };
            uploadButton = new Button { Text = "上传", Size = new Size(90, 30), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            uploadButton.Click += (s, e) => UploadRequested?.Invoke(textBox.Text);

            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            bottom.Controls.Add(uploadButton);
            bottom.Resize += (s, e) => uploadButton.Location = new Point(bottom.ClientSize.Width - uploadButton.Width - 10, 6);
            uploadButton.Location = new Point(bottom.ClientSize.Width - uploadButton.Width - 10, 6);

            Controls.Add(textBox);
            Controls.Add(bottom);

            this.logger.MessageAdded += Logger_MessageAdded;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            textBox.Text = Normalize(logger.ToString());
            ScrollToEnd();
        }

        private void Logger_MessageAdded(string message)
        {
            if (IsDisposed || !IsHandleCreated)
                return; // the text is read in full when the handle is created
            try
            {
                if (InvokeRequired)
                    BeginInvoke(new Action<string>(Append), message);
                else
                    Append(message);
            }
            catch (InvalidOperationException)
            {
                // the window went away meanwhile
            }
        }

        private void Append(string message)
        {
            if (IsDisposed)
                return;
            textBox.AppendText(Normalize(message) + "\r\n");
        }

        private void ScrollToEnd()
        {
            textBox.SelectionStart = textBox.TextLength;
            textBox.ScrollToCaret();
        }

        private static string Normalize(string text)
        {
            return (text ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                logger.MessageAdded -= Logger_MessageAdded;
            base.Dispose(disposing);
        }
    }
}
