using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Drawing;

namespace MidaRel
{
    /// <summary>
    /// Appends time-stamped, colour-coded log lines to a skinned list box; each line is a
    /// transparent container holding a time label and a read-only text box.
    /// </summary>
    public class ListBoxLogger
    {
        public ListBoxLogger(DSkinListBox dSkListBox)
        {
            dListBox = dSkListBox;
            dListBox.InnerScrollBar.ArrowNormalColor = Color.FromArgb(50, 0, 0, 0);
            dListBox.InnerScrollBar.ArrowHoverColor = Color.FromArgb(100, 0, 0, 0);
            dListBox.InnerScrollBar.ArrowPressColor = Color.FromArgb(80, 0, 0, 0);
            dListBox.InnerScrollBar.Fillet = true;
        }

        /// <summary>
        /// Safe to call from any thread. Levels follow ListBoxRecord's colours: 3 is orange, 4 is
        /// red-orange and the others are blue.
        /// </summary>
        public void AddSubItems(string time, string description, int level = 0)
        {
            Action add = () =>
            {
                Color color = level == 3 ? Color.FromArgb(255, 150, 0) : level == 4 ? Color.FromArgb(253, 92, 63) : Color.FromArgb(34, 132, 255);
                DuiBaseControl duiBaseControl = new DuiBaseControl
                {
                    BackColor = Color.Transparent
                };
                DuiLabel duiLabel = new DuiLabel
                {
                    Font = new Font("微软雅黑", 10.5F),
                    ForeColor = Color.Gray,
                    Text = time,
                    Location = new Point(3, 3),
                    Size = new Size(190, 24),
                    TextAlign = ContentAlignment.MiddleLeft
                };
                DuiTextBox duiTextBox = new DuiTextBox
                {
                    Font = new Font("微软雅黑", 10.5F),
                    ForeColor = color,
                    BackColor = Color.Transparent,
                    Text = description,
                    Location = new Point(195, 3),
                    Size = new Size(Math.Max(dListBox.Width - 215, 100), 24),
                    Multiline = true,
                    AutoHeight = true,
                    ReadOnly = true
                };
                duiBaseControl.Controls.Add(duiLabel);
                duiBaseControl.Controls.Add(duiTextBox);
                duiBaseControl.Size = new Size(dListBox.Width - 10, Math.Max(duiTextBox.Size.Height, 24) + 6);
                dListBox.Items.Add(duiBaseControl);
                // Keeps the last 1000 lines, dropping the oldest.
                if (dListBox.Items.Count > 1000)
                    dListBox.Items.RemoveAt(0);
                dListBox.Value = 1;
            };
            // Before the window handle exists there is no UI thread to marshal to, so the line is
            // added directly.
            if (dListBox.InvokeRequired)
                dListBox.Invoke(add);
            else
                add();
        }

        private readonly DSkinListBox dListBox;
    }
}
