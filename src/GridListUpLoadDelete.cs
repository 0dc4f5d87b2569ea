/*
 * A grid cell that hosts an upload button and a delete button. Each click raises the owning grid's
 * AcceptTask with the task name and the value in the row's first column, so a single grid handler
 * serves every row and tells the two actions apart by task name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace MidaRel
{
    /// <summary>
    /// 批次表格的“操作”单元格：上传、删除两个按钮，点击后以该行的挑浆准备号（第一列）触发表格的
    /// AcceptTask，任务名为 "UpLoad" 或 "Delete"。
    /// </summary>
    public class GridListUpLoadDelete : DSkinGridListCell
    {
        private readonly DSkinButton dButtonUpLoad;
        private readonly DSkinButton dButtonDelete;

        public GridListUpLoadDelete()
        {
            // Each button is 60 pixels wide, placed at x 5 and x 70, which leaves a 5-pixel gap
            // between them inside the cell.
            this.dButtonUpLoad = CreateButton("上传", Color.FromArgb(35, 159, 253), new Point(5, 3));
            this.dButtonUpLoad.Click += (s, e) => this.RaiseTask("UpLoad");
            this.dButtonDelete = CreateButton("删除", Color.FromArgb(254, 86, 35), new Point(70, 3));
            this.dButtonDelete.Click += (s, e) => this.RaiseTask("Delete");
            this.Controls.Add(this.dButtonUpLoad);
            this.Controls.Add(this.dButtonDelete);
        }

        private static DSkinButton CreateButton(string text, Color color, Point location)
        {
            return new DSkinButton
            {
                Text = text,
                BaseColor = color,
                ButtonBorderColor = color,
                ForeColor = Color.White,
                Font = new Font("微软雅黑", 9F),
                Location = location,
                Size = new Size(60, 24)
            };
        }

        private void RaiseTask(string taskName)
        {
            // If the cell is not yet in a grid, no task is raised. If it has no row, the value
            // passed is null.
            this.GridList?.OnAcceptTask(new AcceptTaskEventArgs(this, taskName, this.Row?.Cells[0].Value));
        }
    }
}
