/*
 * Builds counter groups inside a skinned list box and later updates their numbers by key. The Add
 * methods create a bordered block with a coloured title and one caption/value row per label, and
 * record the value labels in a dictionary. The Set methods look up that array and write the
 * numbers into it. Both run on the list box's UI thread, so the dictionary is only touched there.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MidaRel
{
    /// <summary>
    /// Counter panel in a skinned list box: one group per key, a title followed by three labelled
    /// values that the Set methods update.
    /// </summary>
    public class ListBoxCounter
    {
        public ListBoxCounter(DSkinListBox dSkListBox)
        {
            dListBox = dSkListBox;
            // Semi-transparent black scroll-bar arrows: alpha 50 normally, 100 on hover and 80
            // while pressed.
            dListBox.InnerScrollBar.ArrowNormalColor = Color.FromArgb(50, 0, 0, 0);
            dListBox.InnerScrollBar.ArrowHoverColor = Color.FromArgb(100, 0, 0, 0);
            dListBox.InnerScrollBar.ArrowPressColor = Color.FromArgb(80, 0, 0, 0);
            dListBox.InnerScrollBar.Fillet = true;
        }

        /// <summary>
        /// Adds the scanning station's group: title and the labels of its three counters.
        /// </summary>
        public void AddScanItems(string key, string title, string label1, string label2, string label3)
        {
            // Only the title colour differs from AddBindItems.
            AddItems(key, title, Color.FromArgb(34, 132, 255), label1, label2, label3);
        }

        /// <summary>
        /// Adds a sorting channel's group: title and the labels of its three counters.
        /// </summary>
        public void AddBindItems(string key, string title, string label1, string label2, string label3)
        {
            AddItems(key, title, Color.FromArgb(0, 159, 105), label1, label2, label3);
        }

        public void SetScanItems(string key, int value1, int value2, int value3)
        {
            // Scan and bind groups share one key space, so this setter and SetBindItems behave the
            // same.
            SetItems(key, value1, value2, value3);
        }

        public void SetBindItems(string key, int value1, int value2, int value3)
        {
            SetItems(key, value1, value2, value3);
        }

        private void AddItems(string key, string title, Color titleColor, params string[] labels)
        {
            // Calling this again with an existing key adds a second block but replaces the
            // dictionary entry, so later updates reach only the newer block.
            Invoke(() =>
            {
                DuiBaseControl duiBaseControl = new DuiBaseControl
                {
                    BackColor = Color.Transparent,
                    Size = new Size(dListBox.Width - 10, 30 + labels.Length * 26),
                    Margin = new Padding(1)
                };
                duiBaseControl.Borders.AllColor = Color.Gray;
                duiBaseControl.Controls.Add(new DuiLabel
                {
                    Font = new Font("微软雅黑", 11F, FontStyle.Bold),
                    ForeColor = titleColor,
                    Text = title,
                    Location = new Point(3, 3),
                    Size = new Size(dListBox.Width - 16, 26),
                    TextAlign = ContentAlignment.MiddleLeft
                });
                // Only the value labels are kept; the caption labels are never changed after
                // creation.
                DuiLabel[] values = new DuiLabel[labels.Length];
                for (int i = 0; i < labels.Length; i++)
                {
                    duiBaseControl.Controls.Add(new DuiLabel
                    {
                        Font = new Font("微软雅黑", 10.5F),
                        Text = labels[i],
                        Location = new Point(10, 30 + i * 26),
                        Size = new Size(130, 24),
                        TextAlign = ContentAlignment.MiddleLeft
                    });
                    values[i] = new DuiLabel
                    {
                        Font = new Font("微软雅黑", 10.5F, FontStyle.Bold),
                        Text = "0",
                        Location = new Point(140, 30 + i * 26),
                        Size = new Size(100, 24),
                        TextAlign = ContentAlignment.MiddleLeft
                    };
                    duiBaseControl.Controls.Add(values[i]);
                }
                duiBaseControl.Name = key;
                dListBox.Items.Add(duiBaseControl);
                // Assigning through the indexer overwrites an earlier entry for the key instead of
                // throwing.
                valueLabels[key] = values;
            });
        }

        private void SetItems(string key, params int[] counters)
        {
            Invoke(() =>
            {
                // A key that was never added has nothing to show.
                if (!valueLabels.TryGetValue(key, out DuiLabel[] values))
                    return;
                // Counters beyond the number of labels are ignored, and labels without a counter
                // keep their old text; with three labels and two values, the third label is left
                // unchanged.
                for (int i = 0; i < values.Length && i < counters.Length; i++)
                {
                    values[i].Text = counters[i].ToString();
                }
            });
        }

        /// <summary>
        /// Control.Invoke blocks the calling thread until the UI thread has run the action.
        /// </summary>
        private void Invoke(Action action)
        {
            if (dListBox.InvokeRequired)
                dListBox.Invoke(action);
            else
                action();
        }

        private readonly DSkinListBox dListBox;
        /// <summary>
        /// Maps each key to the value labels of its group, in label order.
        /// </summary>
        private readonly Dictionary<string, DuiLabel[]> valueLabels = new Dictionary<string, DuiLabel[]>();
    }
}
