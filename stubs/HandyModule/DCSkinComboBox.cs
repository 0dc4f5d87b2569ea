// Stand-in for the maker's HandyModule library: an editable combo box that draws its own items.
using System.Drawing;
using System.Windows.Forms;

namespace HandyModule
{
    public class DCSkinComboBox : ComboBox
    {
        public DCSkinComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
        }

        /// <summary>Watermark text (stored).</summary>
        public string WaterText { get; set; }

        /// <summary>Draws each item's text, so owner-draw mode set by a designer still shows the items.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                Color color = selected ? SystemColors.HighlightText : ForeColor;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, color,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
