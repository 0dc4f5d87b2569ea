// Stand-in for the maker's HandyModule library: path, extension and prompt helpers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace HandyModule
{
    public static class Helpers
    {
        /// <summary>The program's folder under the user's application data (not created here).</summary>
        public static string AppDataPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MidaRel"); }
        }

        /// <summary>Rooted paths as they are; relative ones against the program folder; null or empty gives "".</summary>
        public static string GetAbsolutePath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return "";
            if (Path.IsPathRooted(path))
                return path;
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
        }

        /// <summary>True when the file's extension is one of the given ones (case-insensitive, dot optional).</summary>
        public static bool CheckExtension(string filePath, IEnumerable<string> extensions)
        {
            if (string.IsNullOrEmpty(filePath) || extensions == null)
                return false;
            string extension = Path.GetExtension(filePath).TrimStart('.');
            if (extension.Length == 0)
                return false;
            return extensions.Any(e => e != null && string.Equals(e.TrimStart('.'), extension, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Shows a small borderless topmost tip near the cursor that closes itself after about 1.5 s.</summary>
        public static void GlobalPromptBox(string text)
        {
            Form owner = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !f.IsDisposed && f.IsHandleCreated);
            if (owner != null && owner.InvokeRequired)
            {
                owner.BeginInvoke(new Action<string>(GlobalPromptBox), text);
                return;
            }
            var tip = new PromptForm(text ?? "");
            tip.Show();
        }

        private sealed class PromptForm : Form
        {
            private readonly Timer timer = new Timer { Interval = 1500 };
            private static readonly Font TipFont = new Font(SystemFonts.MessageBoxFont.FontFamily, 10.5f);

            public PromptForm(string text)
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                BackColor = Color.FromArgb(50, 50, 50);
                ForeColor = Color.White;
                Font = TipFont;
                var label = new Label
                {
                    Text = text,
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    ForeColor = Color.White,
                    BackColor = Color.Transparent
                };
                Controls.Add(label);
                Size measured = TextRenderer.MeasureText(text.Length == 0 ? " " : text, Font);
                Size = new Size(measured.Width + 32, measured.Height + 20);

                Point cursor = Cursor.Position;
                Rectangle area = Screen.FromPoint(cursor).WorkingArea;
                int x = Math.Max(area.Left, Math.Min(cursor.X + 12, area.Right - Width));
                int y = Math.Max(area.Top, Math.Min(cursor.Y + 16, area.Bottom - Height));
                Location = new Point(x, y);

                timer.Tick += (s, e) => Close();
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                timer.Start();
            }

            protected override void OnFormClosed(FormClosedEventArgs e)
            {
                timer.Stop();
                base.OnFormClosed(e);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    timer.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
