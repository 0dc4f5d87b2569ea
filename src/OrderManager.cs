/*
 * Holds the current sorting work order and the dialog that picks it. OrderCheckedForm loads the
 * PlasmaBacth rows when shown and preselects the row matching OrderInfo.BatchNo. On OK it replaces
 * OrderInfo with a new WorkOrderModel built from the chosen batch and the per-box count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.Forms;
using HandyProcess;
using MidaRel.Models;

namespace MidaRel
{
    /// <summary>
    /// 当前挑浆工单与核对挑浆准备号的窗体。
    /// </summary>
    public static class OrderManager
    {
        private static OrderCheckedForm checkedForm;

        /// <summary>
        /// 当前工单：OrderNo 与 BatchNo 都是挑浆准备号。
        /// </summary>
        public static WorkOrderModel OrderInfo { get; set; } = new WorkOrderModel();

        /// <summary>
        /// 核对挑浆准备号窗体，关闭后保留以便再次显示。
        /// </summary>
        public static OrderCheckedForm orderCheckedForm
        {
            get
            {
                // A disposed form cannot be shown again, so a new one replaces it; a form closed
                // after ShowDialog stays undisposed and is reused.
                if (checkedForm == null || checkedForm.IsDisposed)
                {
                    checkedForm = new OrderCheckedForm();
                }
                return checkedForm;
            }
        }
    }

    /// <summary>
    /// 操作员从已下载的挑浆准备批次中选择本次分拣的批次，并确认每箱血浆数量。
    /// </summary>
    public class OrderCheckedForm : DSkinForm
    {
        private DSkinGridList dGridListBatch;
        private DSkinPanel dPanelBottom;
        private DSkinLabel dLabelPackage;
        private DSkinNumericUpDown dNudPackage;
        private DSkinButton dButtonOK;
        private DSkinButton dButtonCancel;
        private List<PlasmaBacth> batches = new List<PlasmaBacth>();

        public OrderCheckedForm()
        {
            InitializeComponent();
            this.Icon = Program.Icon;
        }

        private void OrderCheckedForm_Shown(object sender, EventArgs e)
        {
            this.batches = Program.DBManager.Select<PlasmaBacth>();
            // Rows are projected in list order, so a row index equals the index in batches; code
            // PD shows as 投产 and any other value as 非生产.
            this.dGridListBatch.DataSource = this.batches.Select(a => new { a.batchNo, a.codePlasma, selectType = a.selectType == "PD" ? "投产" : "非生产", a.totalPlasma, a.plasmaSelectReadyDate }).ToList<object>();
            int index = this.batches.FindIndex(a => a.batchNo == OrderManager.OrderInfo.BatchNo);
            this.dGridListBatch.SelectedItem = index >= 0 ? this.dGridListBatch.Rows[index] : null;
            // Keeps the value inside the control's 1 to 1000 range: a stored 1500 shows 1000, and
            // 0 or less falls back to 30.
            this.dNudPackage.Value = OrderManager.OrderInfo.Lv1GradePackageNumbers > 0 ? Math.Min(OrderManager.OrderInfo.Lv1GradePackageNumbers, 1000) : 30;
        }

        private void DButtonOK_Click(object sender, EventArgs e)
        {
            // Cell 0 is the batchNo column; if batch numbers repeat, the first match is taken.
            string batchNo = this.dGridListBatch.SelectedItem?.Cells[0].Value?.ToString();
            PlasmaBacth batch = this.batches.FirstOrDefault(a => a.batchNo == batchNo);
            if (batch == null)
            {
                MessageBoxTips.Show("请选择挑浆准备号！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A new object replaces OrderInfo rather than editing it, and PRODUCT_ID keeps the raw
            // code, not the display text.
            OrderManager.OrderInfo = new WorkOrderModel
            {
                OrderNo = batch.batchNo,
                BatchNo = batch.batchNo,
                PRODUCT_ID = batch.selectType,
                AdditionalFields1 = batch.totalPlasma.ToString(),
                OtherAttribute = batch.plasmaSelectReadyDate,
                Lv1GradePackageNumbers = (int)this.dNudPackage.Value
            };
            // Setting DialogResult closes the modal form, and Cancel closes it through
            // CancelButton without touching OrderInfo.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            DSkinGridListColumn dSkinGridListColumn1 = new DSkinGridListColumn();
            DSkinGridListColumn dSkinGridListColumn2 = new DSkinGridListColumn();
            DSkinGridListColumn dSkinGridListColumn3 = new DSkinGridListColumn();
            DSkinGridListColumn dSkinGridListColumn4 = new DSkinGridListColumn();
            DSkinGridListColumn dSkinGridListColumn5 = new DSkinGridListColumn();
            this.dGridListBatch = new DSkinGridList();
            this.dPanelBottom = new DSkinPanel();
            this.dLabelPackage = new DSkinLabel();
            this.dNudPackage = new DSkinNumericUpDown();
            this.dButtonOK = new DSkinButton();
            this.dButtonCancel = new DSkinButton();
            this.dPanelBottom.SuspendLayout();
            this.SuspendLayout();
            dSkinGridListColumn1.DataPropertyName = "batchNo";
            dSkinGridListColumn1.Name = "挑浆准备号";
            dSkinGridListColumn1.Width = 170;
            dSkinGridListColumn2.DataPropertyName = "codePlasma";
            dSkinGridListColumn2.Name = "血浆类型";
            dSkinGridListColumn2.Width = 120;
            dSkinGridListColumn3.DataPropertyName = "selectType";
            dSkinGridListColumn3.Name = "投产类型";
            dSkinGridListColumn3.Width = 90;
            dSkinGridListColumn4.DataPropertyName = "totalPlasma";
            dSkinGridListColumn4.Name = "血浆总数";
            dSkinGridListColumn4.Width = 90;
            dSkinGridListColumn5.DataPropertyName = "plasmaSelectReadyDate";
            dSkinGridListColumn5.Name = "挑浆准备完成日期";
            dSkinGridListColumn5.Width = 170;
            this.dGridListBatch.Columns.AddRange(new DSkinGridListColumn[] { dSkinGridListColumn1, dSkinGridListColumn2, dSkinGridListColumn3, dSkinGridListColumn4, dSkinGridListColumn5 });
            this.dGridListBatch.ColumnHeight = 30;
            this.dGridListBatch.DoubleItemsBackColor = Color.FromArgb(245, 245, 245);
            this.dGridListBatch.Dock = DockStyle.Fill;
            this.dGridListBatch.Font = new Font("微软雅黑", 10.5F);
            this.dGridListBatch.Name = "dGridListBatch";
            this.dGridListBatch.TabIndex = 0;
            this.dPanelBottom.BackColor = Color.Transparent;
            this.dPanelBottom.Controls.Add(this.dLabelPackage);
            this.dPanelBottom.Controls.Add(this.dNudPackage);
            this.dPanelBottom.Controls.Add(this.dButtonOK);
            this.dPanelBottom.Controls.Add(this.dButtonCancel);
            this.dPanelBottom.Dock = DockStyle.Bottom;
            this.dPanelBottom.Name = "dPanelBottom";
            this.dPanelBottom.Size = new Size(660, 60);
            this.dLabelPackage.Font = new Font("微软雅黑", 12F);
            this.dLabelPackage.Location = new Point(15, 18);
            this.dLabelPackage.Name = "dLabelPackage";
            this.dLabelPackage.Text = "每箱血浆数量";
            this.dNudPackage.Font = new Font("微软雅黑", 12F);
            this.dNudPackage.Location = new Point(130, 15);
            this.dNudPackage.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.dNudPackage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.dNudPackage.Name = "dNudPackage";
            this.dNudPackage.Size = new Size(100, 30);
            this.dNudPackage.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.dButtonOK.BaseColor = Color.FromArgb(35, 159, 253);
            this.dButtonOK.ButtonBorderColor = Color.FromArgb(35, 159, 253);
            this.dButtonOK.Font = new Font("微软雅黑", 12F);
            this.dButtonOK.ForeColor = Color.White;
            this.dButtonOK.Location = new Point(430, 12);
            this.dButtonOK.Name = "dButtonOK";
            this.dButtonOK.Size = new Size(100, 36);
            this.dButtonOK.Text = "确定";
            this.dButtonOK.Click += new EventHandler(this.DButtonOK_Click);
            this.dButtonCancel.BaseColor = Color.FromArgb(254, 86, 35);
            this.dButtonCancel.ButtonBorderColor = Color.FromArgb(254, 86, 35);
            this.dButtonCancel.DialogResult = DialogResult.Cancel;
            this.dButtonCancel.Font = new Font("微软雅黑", 12F);
            this.dButtonCancel.ForeColor = Color.White;
            this.dButtonCancel.Location = new Point(545, 12);
            this.dButtonCancel.Name = "dButtonCancel";
            this.dButtonCancel.Size = new Size(100, 36);
            this.dButtonCancel.Text = "取消";
            this.CancelButton = this.dButtonCancel;
            this.ClientSize = new Size(660, 420);
            this.Controls.Add(this.dGridListBatch);
            this.Controls.Add(this.dPanelBottom);
            this.Font = new Font("微软雅黑", 10.5F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderCheckedForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "核对挑浆准备号";
            this.Shown += new EventHandler(this.OrderCheckedForm_Shown);
            this.dPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
