/*
 * A sidebar tab item that holds two sets of background colour, text colour and icon. It switches
 * between the sets whenever its selection state changes.
 */
using System.Drawing;
using DSkin.Controls;

namespace MidaRel
{
    /// <summary>
    /// 侧边栏选项：选中与未选中时分别使用各自的背景色、文字色和图标。
    /// </summary>
    public class CustomTabItem : DSkinTabItem
    {
        public Color NormaledBackColor { get; set; }

        public Color NormaledForeColor { get; set; }

        public Image NormaledImage { get; set; }

        public Color SelectedBackColor { get; set; }

        public Color SelectedForeColor { get; set; }

        public Image SelectedImage { get; set; }

        protected override void OnSelectedChanged()
        {
            base.OnSelectedChanged();
            // The base handler runs first, and then all three visual properties follow the new
            // Selected value. A colour left unset is Color.Empty and an unset image is null, and
            // these are applied as they are.
            this.BackColor = this.Selected ? this.SelectedBackColor : this.NormaledBackColor;
            this.ForeColor = this.Selected ? this.SelectedForeColor : this.NormaledForeColor;
            this.Image = this.Selected ? this.SelectedImage : this.NormaledImage;
        }
    }
}
