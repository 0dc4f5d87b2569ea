/*
 * Builds a collapsible, grouped list in a DSkinListBox: AddGroup adds a header row and AddSubItems
 * adds item rows, both on the UI thread through Invoke. A header stores its own index in Items as
 * its Name and a GroupEntity in its Tag. Clicking a header hides or shows the ItemsCount rows that
 * directly follow it. A group's items must therefore be added straight after its header, and the
 * stored indexes must stay in step with Items; AddSubItems keeps them in step when it trims the
 * list to 1000 rows.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using MidaRel.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MidaRel
{
    public class ListBoxTaskList
    {
        public ListBoxTaskList(DSkinListBox dSkListBox)
        {
            dListBox = dSkListBox;
            dListBox.InnerScrollBar.ArrowNormalColor = Color.FromArgb(50, 0, 0, 0);
            dListBox.InnerScrollBar.ArrowHoverColor = Color.FromArgb(100, 0, 0, 0);
            dListBox.InnerScrollBar.ArrowPressColor = Color.FromArgb(80, 0, 0, 0);
            dListBox.InnerScrollBar.Fillet = true;
        }

        /// <summary>
        /// Removes headers as well as items, so the next group's stored index starts from 0 again.
        /// </summary>
        public void ClearListBox()
        {
            dListBox.Invoke(new Action(() =>
            {
                dListBox.Items.Clear();
            }));
        }

        /// <summary>
        /// itemsCount sets both the shown tally and how many following rows the header toggles,
        /// while planCount only appears in the text. For example, group A with 3 and 5 reads "
        /// A(3/5)". openOrClose hides nothing here; it only decides what the first click does.
        /// </summary>
        public void AddGroup(string groupName, string openOrClose, int itemsCount, int planCount)
        {
            dListBox.Invoke(new Action(() =>
            {
                string text = "    " + groupName + string.Format("({0}/{1})", itemsCount, planCount);

                var duiLabel = AddDuiLabel(text, new Font("微软雅黑", 9.5F), new Size(dListBox.Width, 25), new Point(0, 0), false);
                duiLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                duiLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                duiLabel.Font = new Font("微软雅黑", 9.5F);
                duiLabel.TextPadding = 3;
                duiLabel.BackgroundImageLayout = ImageLayout.None;
                duiLabel.BackColor = Color.WhiteSmoke;
                duiLabel.BackgroundImage = Resources.ListBox_Right;
                // These override the size passed to AddDuiLabel, so the header is 900 wide
                // whatever the list box width.
                duiLabel.Width = 900;
                duiLabel.Height = 25;
                GroupEntity groupEntity = new GroupEntity
                {
                    OpenCloseStyle = openOrClose,
                    ItemsCount = itemsCount
                };
                // The count before the add is the index this header will occupy. For example, with
                // 4 rows already present the header gets Name "4", and its items are rows 5
                // onward.
                duiLabel.Name = dListBox.Items.Count.ToString();
                duiLabel.Tag = groupEntity;
                duiLabel.MouseUp += GroupMouseUp;
                duiLabel.MouseEnter += GroupMouseEnter;
                duiLabel.MouseLeave += GroupMouseLeave;
                dListBox.Items.Add(duiLabel);
            }));
        }

        /// <summary>
        /// Only the default Color value is swapped for blue. Any explicit colour is kept, even a
        /// fully transparent one made with FromArgb, because Color equality also compares how the
        /// colour was created.
        /// </summary>
        public void AddSubItems(string description, Color color = new Color())
        {
            dListBox.Invoke(new Action(() =>
            {
                if (color == new Color())
                {
                    color = Color.FromArgb(34, 132, 255);
                }

                DuiBaseControl duiBaseControl = new DuiBaseControl
                {
                    BackColor = Color.Transparent
                };

                DuiTextBox duiTextBox = new DuiTextBox
                {
                    Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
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
                    Enabled = true
                };

                duiBaseControl.Controls.Add(duiTextBox);

                duiBaseControl.Borders.AllColor = Color.Gray;
                // Row height is the text box height plus 6 pixels, covering its 3-pixel offset.
                duiBaseControl.Size = new Size(dListBox.Width - 10, duiTextBox.Size.Height + 6);
                duiBaseControl.Margin = new Padding(1);
                duiBaseControl.Name = "";
                duiBaseControl.Tag = "";
                dListBox.Items.Add(duiBaseControl);
                // Dropping the oldest item shifts every index by one, so each group header's
                // stored Name index is moved down with it.
                if (dListBox.Items.Count > 1000)
                {
                    dListBox.Items.RemoveAt(0);
                    foreach (DuiBaseControl item in dListBox.Items)
                        if (item.Tag is GroupEntity) item.Name = (Convert.ToInt32(item.Name) - 1).ToString();
                }
            }));
        }

        /// <summary>
        /// Builds a label without adding it to the list. With isEven true, it also wires the
        /// border-highlight hover handlers.
        /// </summary>
        private DuiLabel AddDuiLabel(string text, Font font, Size size, Point location, bool isEven)
        {
            DuiLabel duiLabel = new DuiLabel
            {
                Size = size,
                Text = text,
                Font = font,
                TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
                TextAlign = ContentAlignment.MiddleLeft,
                Location = location
            };
            if (isEven)
            {
                duiLabel.MouseEnter += HighlightMouseEnter;
                duiLabel.MouseLeave += HighlightMouseLeave;
            }
            return duiLabel;
        }

        /// <summary>
        /// State "open" hides rows headerIndex+1 through headerIndex+ItemsCount and shows the
        /// right-pointing image. Any other state shows those rows and switches to the down image.
        /// For example, Name "4" with ItemsCount 3 acts on rows 5, 6 and 7.
        /// </summary>
        private void GroupMouseUp(object sender, MouseEventArgs e)
        {
            GroupEntity groupEntity = (GroupEntity)((DuiBaseControl)sender).Tag;
            int headerIndex = Convert.ToInt32(((DuiBaseControl)sender).Name);
            if (groupEntity.OpenCloseStyle == "open")
            {
                groupEntity.OpenCloseStyle = "close";
                ((DuiBaseControl)sender).Tag = groupEntity;
                int hiddenRow = headerIndex + 1;
                while (hiddenRow <= groupEntity.ItemsCount + headerIndex)
                {
                    // An index past the end throws and is ignored, so a count larger than the
                    // remaining rows only affects rows that exist.
                    try
                    {
                        dListBox.Items[hiddenRow].Visible = false;
                    }
                    catch
                    {
                    }
                    hiddenRow++;
                }
                ((DuiBaseControl)sender).BackgroundImage = Resources.ListBox_Right;
                return;
            }
            groupEntity.OpenCloseStyle = "open";
            ((DuiBaseControl)sender).Tag = groupEntity;
            int shownRow = headerIndex + 1;
            while (shownRow <= groupEntity.ItemsCount + headerIndex)
            {
                try
                {
                    dListBox.Items[shownRow].Visible = true;
                }
                catch
                {
                }
                shownRow++;
            }
            ((DuiBaseControl)sender).BackgroundImage = Resources.ListBox_Down;
        }

        /// <summary>
        /// Restores WhiteSmoke, the colour AddGroup gives every header.
        /// </summary>
        private void GroupMouseLeave(object sender, EventArgs e)
        {
            ((DuiBaseControl)sender).BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Lightens the header with semi-transparent white while the pointer is over it.
        /// </summary>
        private void GroupMouseEnter(object sender, EventArgs e)
        {
            ((DuiBaseControl)sender).BackColor = Color.FromArgb(100, 255, 255, 255);
        }

        /// <summary>
        /// Removes the faint border that HighlightMouseEnter adds.
        /// </summary>
        private void HighlightMouseLeave(object sender, EventArgs e)
        {
            ((DuiBaseControl)sender).Borders.AllColor = Color.Transparent;
        }

        /// <summary>
        /// Draws a faint black border on labels that AddDuiLabel built with isEven true.
        /// </summary>
        private void HighlightMouseEnter(object sender, EventArgs e)
        {
            ((DuiBaseControl)sender).Borders.AllColor = Color.FromArgb(40, System.Drawing.Color.Black);
        }

        /// <summary>
        /// Records the clicked row's Tag as the selection and tints the row strongly; the enter and
        /// leave handlers below skip that row.
        /// </summary>
        private void ItemsMouseUp(object sender, MouseEventArgs e)
        {
            SelectTag = ((DuiBaseControl)sender).Tag.ToString();
            ((DuiBaseControl)sender).BackColor = Color.FromArgb(150, 255, 87, 51);
        }

        /// <summary>
        /// Applies a light tint on hover unless the row's Tag equals the current selection.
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
        /// Clears the tint on leave unless the row's Tag equals the current selection.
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
        /// The list box passed to the constructor; every row, header index and Invoke call refers
        /// to it.
        /// </summary>
        private readonly DSkinListBox dListBox = new DSkinListBox();
        /// <summary>
        /// Tag of the last row passed to ItemsMouseUp; it stays empty until then.
        /// </summary>
        private string SelectTag = "";
    }

    /// <summary>
    /// Per-header state kept in a header's Tag and changed in place by GroupMouseUp.
    /// </summary>
    public class GroupEntity
    {
        /// <summary>
        /// "open" means the group's rows are shown and the next click hides them; any other value
        /// means the next click shows them.
        /// </summary>
        public string OpenCloseStyle = "";
        /// <summary>
        /// Number of rows directly after the header that a click hides or shows.
        /// </summary>
        public int ItemsCount;

        /// <summary>
        /// Produces text such as OpenCloseStyle:open;ItemsCount:3; for inspecting a header's state.
        /// </summary>
        public override string ToString()
        {
            return string.Format("OpenCloseStyle:{0};ItemsCount:{1};", OpenCloseStyle, ItemsCount);
        }
    }
}
