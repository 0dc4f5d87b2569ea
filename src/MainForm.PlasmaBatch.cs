/*
 * Handles the row tasks of the plasma-sorting batch grid and the form's disposal. "UpLoad" first
 * checks that each plasma record of the batch has a sort record, asks for confirmation, runs the
 * upload behind a loading dialog and reports counts. "Delete" backs up the batch, removes its
 * batch, plasma and sort rows, then reloads the list.
 */
using DSkin.DirectUI;
using FreeSql;
using HandyProcess;
using MidaRel.Models;
using NPOI.XSSF.UserModel;
using System;
using System.Linq;
using System.Windows.Forms;

namespace MidaRel
{
    public partial class MainForm
    { 
        #region  挑浆
        
        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DGridListPlasmaBatch_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            // e.TaskName selects the action, and e.Data carries the batch number, which is
            // compared as a string.
            switch (e.TaskName)
            {
                case "UpLoad":
                    //检查是否有未上传的挑浆信息
                    long SortNum = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == e.Data.ToString()).Count();
                    long plasmaDataNum = Program.DBManager.Instance.Select<PlasmaData>().Where(a => a.batchNo == e.Data.ToString()).Count();
                    // Upload is blocked when there are fewer sort records than plasma records,
                    // e.g. 8 sorted of 10 plasma shows the message and returns; equal counts pass.
                    if (SortNum < plasmaDataNum)
                    {
                        MessageBoxTips.Show($"挑浆准备号:{e.Data?.ToString()}有未进行分拣的血浆信息,数据不能上传！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (MessageBoxTips.Show($"请确认是否上传挑浆准备号为:{e.Data?.ToString()}的挑浆数据？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The upload and its result message both run inside the loading dialog's
                        // action; a null result shows an empty message.
                        LoadingForm.ShowDialog((() => {
                            //逻辑处理
                            MessageBoxTips.Show(UpLoad(e.Data) ?? "", "上传结果", MessageBoxButtons.OK, MessageBoxIcon.Information);}), null);
                    }
                    break;  
                case "Delete":
                    if (MessageBoxTips.Show($"请确认是否删除挑浆准备号为:{e.Data?.ToString()}的相关数据？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Backup runs before the three deletes, so the batch's data is saved
                        // before it is removed.
                        SettingManager.Backup(e.Data.ToString());
                        Program.DBManager.Delete<PlasmaBacth>(a => a.batchNo == e.Data.ToString());
                        Program.DBManager.Delete<PlasmaData>(a => a.batchNo == e.Data.ToString());
                        Program.DBManager.Delete<SortRecord>(a => a.batchNo == e.Data.ToString());
                        // Reuses the query button's handler to reload the grid after deletion.
                        DButtonPlamaSelect_Click(sender, e);
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 上传挑浆准备号的分拣数据，返回上传后的数量说明。
        /// </summary>
        /// <param name="data">挑浆准备号。</param>
        private string UpLoad(object data)
        {
            // The state gets fresh "UpLoad" event args, with this form as both form and sender.
            UploadState state = new UploadState
            {
                e = new AcceptTaskEventArgs(null, "UpLoad", data),
                form = this,
                sender = this
            };
            state.Upload();
            string batchNo = data.ToString();
            // Counts are read after Upload returns, so the summary shows what was stored, e.g.
            // "7/10" when 7 of 10 sort records have UpLoadState true.
            long total = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == batchNo).Count();
            long uploaded = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == batchNo && a.UpLoadState == true).Count();
            return $"挑浆准备号:{batchNo},已上传血浆数量:{uploaded}/{total}";
        }
        #endregion
 
        protected override void Dispose(bool disposing)
        {
            // DisposeMethod and components run only on explicit disposal when components exists;
            // base.Dispose always runs.
            if (disposing && (components != null))
            {
                DisposeMethod();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
