/*
 * Appends a row to a skinned grid list and can optionally recolour its text. When called from
 * another thread, it moves the work onto the grid's UI thread.
 */
using System;
using System.Drawing;
using DSkin.Controls;

namespace MidaRel
{
    /// <summary>
    /// 控件扩展方法。
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// 在表格末尾添加一行，可从任意线程调用；指定颜色时作为该行的文字颜色。
        /// </summary>
        public static void InvokeData(this DSkinGridList gridList, string[] datas, Color color = default(Color))
        {
            Action add = () =>
            {
                DSkinGridListRow row = gridList.Rows.AddRow(datas);
                // Color.Empty is the default, and it leaves the row's text colour as the grid
                // gives it; any other value recolours the row.
                if (color != Color.Empty)
                {
                    row.ForeColor = color;
                }
            };
            // Invoke is synchronous, so a caller on another thread waits until the row exists.
            if (gridList.InvokeRequired)
            {
                gridList.Invoke(add);
            }
            else
            {
                add();
            }
        }
    }
}
