// Stand-in for the DSkin UI library (no registry serves it): the enumerations, built on Windows Forms.

namespace DSkin
{
    /// <summary>Corner of a drop-down where the resize grip sits.</summary>
    public enum ResizeGridLocation { BottomRight, BottomLeft, TopRight, TopLeft }
}

namespace DSkin.Common
{
    /// <summary>Which corners of a button are rounded (stored only).</summary>
    public enum RoundStyle { None, All, Top, Bottom, Left, Right }
}

namespace DSkin.DirectUI
{
    /// <summary>Effect drawn under the text of a progress bar.</summary>
    public enum TextEffects { None, Shadow, Glow }
}

namespace DSkin.Forms
{
    /// <summary>Window animation (stored only).</summary>
    public enum AnimationTypes { None, VScroll, HScroll, Fade }
}

namespace DSkin.Controls
{
    /// <summary>Where a tab page image sits next to its text (stored only).</summary>
    public enum ePageImagePosition { Left, Right, Top, Bottom }

    /// <summary>Kind of cell a grid column shows.</summary>
    public enum ControlType { Text, NumericUpDown, CheckBox, Button, Image }
}
