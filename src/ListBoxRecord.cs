/*
 * Shows a rolling log of text entries in a DSkinListBox, coloured by level and capped at the
 * newest 1000. AddSubItems runs all its work on the list box's UI thread through Invoke, so
 * callers on other threads go through the same path. Each entry carries a unique Tag. Clicking an
 * entry records that Tag, and the hover handlers then leave the clicked entry's tint alone.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MidaRel
{
    public class ListBoxRecord
    {
        /// <summary>
        /// Only styles the scrollbar; the list box passed in is the one every later call adds to.
        /// </summary>
        public ListBoxRecord(DSkinListBox dSkListBox)
        {
            dListBox = dSkListBox;
            dListBox.InnerScrollBar.ArrowNormalColor = Color.FromArgb(50, 0, 0, 0);
            dListBox.InnerScrollBar.ArrowHoverColor = Color.FromArgb(100, 0, 0, 0);
            dListBox.InnerScrollBar.ArrowPressColor = Color.FromArgb(80, 0, 0, 0);
            dListBox.InnerScrollBar.Fillet = true;
        }

        /// <summary>
        /// level picks the text colour: 0, 1, 2, 5 and 6 give blue, 3 gives orange, and 4 gives
        /// red-orange. Any other value, such as 7 or -1, keeps the default black.
        /// </summary>
        public void AddSubItems(string description, int level = 0)
        {
            dListBox.Invoke(new Action(() =>
            {
                Color color = Color.Black;
                switch (level)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 5:
                    case 6:
                        color = Color.FromArgb(34, 132, 255);
                        break;

                    case 3:
                        color = Color.FromArgb(255, 150, 0);
                        break;

                    case 4:
                        color = Color.FromArgb(253, 92, 63);
                        break;
                }

                DuiBaseControl duiBaseControl = new DuiBaseControl()
                {
                    BackColor = Color.Transparent
                };
                duiBaseControl.MouseUp += ItemsMouseUp;
                duiBaseControl.MouseEnter += DSkinBaseControlMouseEnter;
                duiBaseControl.MouseLeave += DSkinBaseControlMouseLeave;

                DuiTextBox duiTextBox = new DuiTextBox()
                {
                    Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                    TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
                    ForeColor = color,
                    BackColor = Color.Transparent,
                    Text = description,
                    Location = new Point(3, 3),
                    Size = new Size(dListBox.Width - 3, 30),
                    Multiline = true,
                    AutoHeight = true,
                    Tag = "",
                    ReadOnly = true,
                    Enabled = false
                };

                duiBaseControl.Controls.Add(duiTextBox);

                // The container is 6 pixels taller than the text box, matching the text box's
                // 3-pixel offset at the top plus 3 below.
                duiBaseControl.Size = new Size(dListBox.Width - 10, 6 + duiTextBox.Size.Height);
                duiBaseControl.Name = "";
                // Every item gets its own Tag, so only the clicked item keeps its colour while the
                // pointer passes over it.
                duiBaseControl.Tag = Guid.NewGuid().ToString();
                dListBox.Items.Add(duiBaseControl);
                // Adding the 1001st entry removes the oldest one, so the list never holds more
                // than 1000 entries.
                if (dListBox.Items.Count > 1000)
                    dListBox.Items.RemoveAt(0);
                dListBox.Value = 1;
            }));
        }

        /// <summary>
        /// Marks the clicked entry: its Tag becomes the selection and it gets the strongest tint. A
        /// previously clicked entry keeps that tint until the pointer next enters it and then
        /// leaves it.
        /// </summary>
        private void ItemsMouseUp(object sender, MouseEventArgs e)
        {
            SelectTag = ((DuiBaseControl)sender).Tag.ToString();
            ((DuiBaseControl)sender).BackColor = Color.FromArgb(150, 255, 87, 51);
        }

        /// <summary>
        /// Skipped for the selected entry so that its stronger click tint stays visible.
        /// </summary>
        private void DSkinBaseControlMouseEnter(object sender, EventArgs e)
        {
            if (SelectTag.Equals(((DuiBaseControl)sender).Tag.ToString()))
            {
                return;
            }
            ((DuiBaseControl)sender).BackColor = Color.FromArgb(50, 255, 87, 51);
        }

        /// <summary>
        /// Clears the hover tint on every entry except the selected one.
        /// </summary>
        private void DSkinBaseControlMouseLeave(object sender, EventArgs e)
        {
            if (SelectTag.Equals(((DuiBaseControl)sender).Tag.ToString()))
            {
                return;
            }
            ((DuiBaseControl)sender).BackColor = Color.Transparent;
        }

        /// <summary>
        /// Replaced in the constructor by the list box passed in; all items and Invoke calls go
        /// through it.
        /// </summary>
        private readonly DSkinListBox dListBox = new DSkinListBox();
        /// <summary>
        /// Tag of the last clicked entry. It starts empty, which matches no entry because each Tag
        /// is a new GUID string.
        /// </summary>
        private string SelectTag = "";
    }
}
