/*
 * Looks up sort records by an exact match on plasma number, box number or batch number, limited to
 * one sorting type, and shows them in the grid. The matched records stay in queryRecords, so the
 * export button always writes the results of the last query, not what the input boxes hold now.
 * Export groups those records by GroupType and turns each group into a DataTable with
 * CreateRecordTable. It hands each table, with its counts and log text, to
 * GroupExportState.Export. A failure in the deletion or in the background work lands in one
 * variable and is reported once, after the loading dialog closes.
 */
using DSkin.Forms;
using HandyModule;
using MidaRel.Enums;
using MidaRel.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MidaRel
{
    /// <summary>
    /// 主界面窗体 - 分拣记录查询与导出
    /// </summary>
    public partial class MainForm : DSkinForm
    {
        /// <summary>
        /// 最近一次查询到的分拣记录（导出使用）
        /// </summary>
        private List<SortRecord> queryRecords;

        /// <summary>
        /// 查询分拣记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DButtonQuery_Click(object sender, EventArgs e)
        {
            // Trimming makes whitespace-only input count as empty and keeps stray spaces out of
            // the exact-match comparison.
            string data = this.dTextBoxQueryData.Text.Trim();
            if (data.Length == 0)
            {
                MessageBoxTips.Show("请输入查询内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // SelectedIndex is -1 when nothing is chosen, and casting that would give an enum
            // value with no case below.
            if (this.dComboBoxQueryType.SelectedIndex < 0)
            {
                MessageBoxTips.Show("请选择查询类型！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (this.dComboBoxGroupType.SelectedIndex < 0)
            {
                MessageBoxTips.Show("请选择分拣类型！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The combo items were filled from the enums in declaration order, so the index is
            // the enum value.
            ESelectDataType selectType = (ESelectDataType)this.dComboBoxQueryType.SelectedIndex;
            EGroupDataType groupType = (EGroupDataType)this.dComboBoxGroupType.SelectedIndex;
            // The group is taken as an int before the lambdas, because the record's GroupType is
            // compared as an int.
            int group = (int)groupType;
            // Stays null if selectType matches no case; the null fallback when queryRecords is
            // built then gives an empty list.
            List<SortRecord> records = null;
            // An exact match on the chosen field, limited to the chosen sorting type.
            switch (selectType)
            {
                case ESelectDataType.PlasmaNo:
                    records = Program.DBManager.Select<SortRecord>(a => a.plasmaNo == data && a.GroupType == group);
                    break;
                case ESelectDataType.BoxNo:
                    records = Program.DBManager.Select<SortRecord>(a => a.boxNo == data && a.GroupType == group);
                    break;
                case ESelectDataType.BatchNo:
                    records = Program.DBManager.Select<SortRecord>(a => a.batchNo == data && a.GroupType == group);
                    break;
            }
            // Sorted oldest first by SortDate. It is stored even when empty, so a query with no
            // hits makes the next export report that there is nothing to export.
            this.queryRecords = (records ?? new List<SortRecord>()).OrderBy(a => a.SortDate).ToList();

            List<object> result = new List<object>();
            foreach (SortRecord item in this.queryRecords)
            {
                // Each anonymous row carries display text: the group type as its description, the
                // date to the second, and the upload state as yes/no text.
                result.Add(new
                {
                    item.ScanIndex,
                    item.batchNo,
                    item.plasmaNo,
                    item.donorName,
                    item.bloodId,
                    GroupType = ((EGroupDataType)item.GroupType).GetDescription(),
                    item.GroupSort,
                    item.SortBoxNo,
                    item.boxNo,
                    item.Storage,
                    SortDate = item.SortDate.ToString("yyyy-MM-dd HH:mm:ss"),
                    UpLoadState = item.UpLoadState ? "是" : "否"
                });
            }
            this.dGridListQuery.DataSource = result;

            RecordManager.LogInformation("查询分拣记录,{0}:{1},分拣类型:{2},记录数量:{3}", selectType.GetDescription(), data, groupType.GetDescription(), this.queryRecords.Count);
            // The grid is rebound, and so cleared, before the no-result tip appears.
            if (this.queryRecords.Count == 0)
            {
                MessageBoxTips.ShowTips("未查询到分拣记录！");
            }
        }

        /// <summary>
        /// 导出查询到的分拣记录，每个分拣类型一个工作表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DButtonExPort_Click(object sender, EventArgs e)
        {
            List<SortRecord> records = this.queryRecords;
            if (records == null || records.Count == 0)
            {
                MessageBoxTips.Show("没有可导出的数据,请先查询！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string path;
            // The dialog is disposed once FileName is read; cancelling returns before any file is
            // touched.
            using (SaveFileDialog dialog = new SaveFileDialog
            {
                Title = "导出分拣记录",
                Filter = "Excel文件|*.xlsx",
                DefaultExt = "xlsx",
                FileName = "分拣记录" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx"
            })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) { return; }
                path = dialog.FileName;
            }

            // Collects failures from both the file deletion and the export work, so only one error
            // message is shown.
            Exception error = null;
            try
            {
                // Each group export adds a sheet to the file when it exists, so an old file at the
                // chosen path is removed first.
                if (File.Exists(path)) { File.Delete(path); }
                LoadingForm.ShowDialog(() =>
                {
                    try
                    {
                        // One export call per GroupType value, in ascending key order; records
                        // with types 2, 0, 2 give group 0 first, then group 2.
                        foreach (IGrouping<int, SortRecord> items in records.GroupBy(a => a.GroupType).OrderBy(a => a.Key))
                        {
                            List<SortRecord> list = items.ToList();
                            // The batch number heads the sheet only when the whole group shares it.
                            List<string> batchNos = list.Select(a => a.batchNo ?? "").Distinct().ToList();
                            string type = ((EGroupDataType)items.Key).GetDescription();
                            GroupState state = new GroupState
                            {
                                groupType = items.Key,
                                dt = CreateRecordTable(list),
                                plasmaNoCount = list.Count,
                                boxNoCount = list.Where(a => !string.IsNullOrEmpty(a.boxNo)).Select(a => a.boxNo).Distinct().Count()
                            };
                            state.logState = new LogState { content = $"导出分拣记录,分拣类型:{type},血浆数量:{state.plasmaNoCount},箱数:{state.boxNoCount}" };
                            new GroupExportState
                            {
                                path = path,
                                batchNo = batchNos.Count == 1 ? batchNos[0] : "",
                                type = type,
                                group = state
                            }.Export();
                            // Logged only after Export returns; if a later group throws, the
                            // groups before it have already been written and logged.
                            RecordManager.LogInformation("{0}", state.logState.content);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The work runs on the loading dialog's thread; the error is reported
                        // after the dialog has closed.
                        error = ex;
                    }
                }, "正在导出...");
            }
            catch (Exception ex)
            {
                error = ex;
            }

            // The success message is reached only when neither the deletion nor the export work
            // set error.
            if (error != null)
            {
                RecordManager.LogError("导出分拣记录失败:{0},{1}", path, error.Message);
                MessageBoxTips.Show("导出分拣记录失败:" + error.Message, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // records.Count is the total across all groups, not one sheet's count.
            RecordManager.LogInformation("导出分拣记录完成:{0},记录数量:{1}", path, records.Count);
            MessageBoxTips.ShowTips("导出完成:" + path);
        }

        /// <summary>
        /// 将分拣记录转为导出用的数据表
        /// </summary>
        /// <param name="records">分拣记录</param>
        /// <returns></returns>
        private static DataTable CreateRecordTable(IEnumerable<SortRecord> records)
        {
            DataTable dt = new DataTable();
            // Every column is a string, and the column order must match the value order in
            // Rows.Add below. Unlike the grid, the table has no upload-state column.
            foreach (string column in new[] { "序号", "挑浆准备号", "血浆编号", "献浆员", "血液编号", "分拣类型", "通道", "箱号", "箱码", "库房", "分拣时间" })
            {
                dt.Columns.Add(column, typeof(string));
            }
            foreach (SortRecord item in records)
            {
                dt.Rows.Add(
                    item.ScanIndex.ToString(),
                    item.batchNo,
                    item.plasmaNo,
                    item.donorName,
                    item.bloodId,
                    ((EGroupDataType)item.GroupType).GetDescription(),
                    item.GroupSort.ToString(),
                    item.SortBoxNo,
                    item.boxNo,
                    item.Storage,
                    item.SortDate.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            return dt;
        }
    }
}
