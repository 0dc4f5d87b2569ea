/*
 * Declares MainForm's nested helper types, which bundle the values a deferred operation needs with
 * the method that runs it. UploadState reads the not-yet-uploaded sort records of one batch and
 * sends them to the web service as one payload. It marks those records as uploaded only when the
 * send succeeds, and then asks the form to rerun its plasma-selection click handler on the form's
 * own thread. ExportState and GroupExportState wait five seconds and then write a DataTable out
 * through NPOIHelper. GroupState carries a table together with its plasma and box counts.
 */
using DSkin;
using DSkin.DirectUI;
using DSkin.Forms;
using FreeSql;
using HandyModule;
using HandyModule.DataAccess.IOC;
using HandyProcess;
using MidaRel.Models;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;

namespace MidaRel
{
    public partial class MainForm : DSkinForm
    {
        /// <summary>
        /// Fields must be set before Upload runs, because Upload reads e, form and sender directly.
        /// </summary>
        private sealed class UploadState
        {
            /// <summary>
            /// e.Data, turned into a string, is the batch number that every query and filter in
            /// Upload uses.
            /// </summary>
            public DSkin.DirectUI.AcceptTaskEventArgs e;

            public MainForm form;

            public object sender;

            public Action callback;

            internal void Upload()
            {
                // Finds the batch header; if no row matches, batch is null and nothing is
                // uploaded.
                PlasmaBacth batch = Program.DBManager.Instance.Select<PlasmaBacth>()
                    .Where(a => a.batchNo == e.Data.ToString())
                    .ToOne();
                // Left-joins sort records to plasma data on plasmaNo and keeps only this batch's
                // rows still flagged as not uploaded. Rows are ordered by box and then by sort
                // time, which decides both the order of the details and which plasmaBatchNo comes
                // first.
                var query = Program.DBManager.Instance.Select<SortRecord, PlasmaData>()
                    .LeftJoin((a, b) => a.plasmaNo == b.plasmaNo)
                    .Where((a, b) => b.batchNo == e.Data.ToString() && a.UpLoadState == false)
                    .OrderBy((a, b) => a.boxNo)
                    .OrderBy((a, b) => a.SortDate);
                var records = query.ToList((a, b) => new { a, b });
                // With no batch or no pending rows, nothing is sent, but the refresh at the end
                // still runs.
                if (batch != null && records != null && records.Count > 0)
                {
                    // Backup is called for every upload attempt, before the send and whatever its
                    // outcome.
                    SettingManager.Backup(e.Data.ToString());
                    // A selectType of "PD" builds the production payload with state "P" and a date
                    // span; any other value builds the nonproductive payload with state "OP".
                    if (batch.selectType == "PD")
                    {
                        List<string> plasmaBatchNos = new List<string>();
                        List<string> values = new List<string>();
                        // Start begins at now and end at one year ago, so the loop's minimum and
                        // maximum replace them. For example, sort times of 09:00 and 10:30 earlier
                        // today give start 09:00 and end 10:30.
                        DateTime startDate = DateTime.Now;
                        DateTime endDate = DateTime.Now.AddYears(-1);
                        InterfaceService.ResultPlasmaData resultData = new InterfaceService.ResultPlasmaData();
                        resultData.plasmaNos = new List<InterfaceService.ResultPlasmaDetails>();
                        foreach (var record in records)
                        {
                            resultData.plasmaNos.Add(new InterfaceService.ResultPlasmaDetails
                            {
                                batchNo = record.b.batchNo,
                                boxNo = record.a.boxNo,
                                plasmaBatchNo = record.b.plasmaBatchNo,
                                plasmaNo = record.b.plasmaNo,
                                stockId = record.a.Storage,
                                plasmaSelectDate = record.a.SortDate.ToString("yyyyMMddHHmmss"),
                                state = "P",
                                plasmaSelectRealName = record.a.Operator.ToString(),
                                palletNo = "",
                            });
                            // Keeps every plasma number sent, so the flags can be updated for
                            // exactly these numbers after a successful send.
                            values.Add(record.b.plasmaNo);
                            // Collects distinct plasmaBatchNo values in order of first appearance.
                            if (!plasmaBatchNos.Contains(record.b.plasmaBatchNo))
                            {
                                plasmaBatchNos.Add(record.b.plasmaBatchNo);
                            }
                            if (record.a.SortDate < startDate)
                            {
                                startDate = record.a.SortDate;
                            }
                            if (record.a.SortDate > endDate)
                            {
                                endDate = record.a.SortDate;
                            }
                        }
                        // Falls back to the current time for the end if the tracked end is earlier
                        // than the start.
                        if (endDate < startDate)
                        {
                            endDate = DateTime.Now;
                        }
                        resultData.batchNo = batch.batchNo;
                        // records is non-empty here, so index 0 exists; it holds the plasmaBatchNo
                        // of the first row in box and sort-time order.
                        resultData.plasmaBatchNo = plasmaBatchNos[0];
                        resultData.plasmaCount = resultData.plasmaNos.Count;
                        resultData.plasmaSelectStartDate = startDate.ToString("yyyyMMddHHmmss");
                        resultData.plasmaSelectEndDate = endDate.ToString("yyyyMMddHHmmss");
                        // The payload goes out as a one-element array; on failure, error carries
                        // the reason that the log records.
                        if (InterfaceService.UploadSelectedPlasmaData(Program.Parameter.WebserviceUrl, Program.Parameter.Token, new InterfaceService.ResultPlasmaData[1] { resultData }, out string error))
                        {
                            MessageBoxTips.ShowTips($"投产挑浆准备号:{batch.batchNo},血浆数量:{resultData.plasmaNos.Count}上传成功.");
                            RecordManager.LogInformation("投产挑浆准备号:{0},血浆数量:{1}上传成功.", batch.batchNo, resultData.plasmaNos.Count);
                            // Flags as uploaded every SortRecord row whose plasmaNo is in values,
                            // whatever its batch, so these rows drop out of the next pending
                            // query.
                            Program.DBManager.Instance.Update<SortRecord>()
                                .Set(a => a.UpLoadState == true)
                                .Where(a => values.Contains(a.plasmaNo))
                                .ExecuteAffrows();
                        }
                        else
                        {
                            MessageBoxTips.ShowTips($"投产挑浆准备号:{batch.batchNo},血浆数量:{resultData.plasmaNos.Count}上传失败.");
                            RecordManager.LogInformation("投产挑浆准备号:{0},血浆数量:{1}上传失败.原因:{2}", batch.batchNo, resultData.plasmaNos.Count, error);
                        }
                    }
                    else
                    {
                        List<string> plasmaBatchNos = new List<string>();
                        List<string> values = new List<string>();
                        InterfaceService.NonproductivePlasmaData nonproductiveData = new InterfaceService.NonproductivePlasmaData();
                        nonproductiveData.plasmaNos = new List<InterfaceService.NonproductivePlasmaDetails>();
                        string error;
                        foreach (var record in records)
                        {
                            nonproductiveData.plasmaNos.Add(new InterfaceService.NonproductivePlasmaDetails
                            {
                                boxNo = record.a.boxNo,
                                plasmaNo = record.b.plasmaNo,
                                stockId = record.a.Storage,
                                plasmaSelectDate = record.a.SortDate.ToString("yyyyMMddHHmmss"),
                                state = "OP",
                                plasmaSelectRealName = record.a.Operator.ToString(),
                                palletNo = "",
                            });
                            values.Add(record.b.plasmaNo);
                            if (!plasmaBatchNos.Contains(record.b.plasmaBatchNo))
                            {
                                plasmaBatchNos.Add(record.b.plasmaBatchNo);
                            }
                        }
                        nonproductiveData.batchNo = batch.batchNo;
                        // Same first-seen plasmaBatchNo rule as the production branch.
                        nonproductiveData.plasmaBatchNo = plasmaBatchNos[0];
                        nonproductiveData.plasmaCount = nonproductiveData.plasmaNos.Count;
                        // No span is kept for this payload; the selection date is the time of
                        // sending.
                        nonproductiveData.selectDate = DateTime.Now.ToString("yyyyMMddHHmmss");
                        {
                            if (InterfaceService.UploadSelectedPlasmaData(Program.Parameter.WebserviceUrl, Program.Parameter.Token, new InterfaceService.NonproductivePlasmaData[1] { nonproductiveData }, out error))
                            {
                                MessageBoxTips.ShowTips($"非生产挑浆准备号:{batch.batchNo},血浆数量:{nonproductiveData.plasmaNos.Count}上传成功.");
                                RecordManager.LogInformation("非生产挑浆准备号:{0},血浆数量:{1}上传成功.", batch.batchNo, nonproductiveData.plasmaNos.Count);
                                Program.DBManager.Instance.Update<SortRecord>()
                                    .Set(a => a.UpLoadState == true)
                                    .Where(a => values.Contains(a.plasmaNo))
                                    .ExecuteAffrows();
                                // Only after a successful nonproductive upload is the batch's
                                // folder under the app data path deleted, with its contents.
                                string dataPath = Path.Combine(Helpers.AppDataPath, batch.batchNo);
                                if (Directory.Exists(dataPath))
                                {
                                    Directory.Delete(dataPath, true);
                                }
                            }
                            else
                            {
                                MessageBoxTips.ShowTips($"非生产挑浆准备号:{batch.batchNo},血浆数量:{nonproductiveData.plasmaNos.Count}上传失败.");
                                RecordManager.LogInformation("非生产挑浆准备号:{0},血浆数量:{1}上传失败.原因:{2}", batch.batchNo, nonproductiveData.plasmaNos.Count, error);
                            }
                        }
                    }
                }
                // Reached on every path through Upload. Invoke runs RefreshSelection on the thread
                // that owns the form's handle and waits for it to finish.
                form.Invoke(new Action(RefreshSelection));
            }

            /// <summary>
            /// Reruns the form's plasma-selection click handler with the sender and event args of
            /// the original request.
            /// </summary>
            internal void RefreshSelection()
            {
                form.DButtonPlamaSelect_Click(sender, e);
            }
        }

        private sealed class LogState
        {
            public string content;
        }

        /// <summary>
        /// Holds the table, target path and batch number for a plain export.
        /// </summary>
        private sealed class ExportState
        {
            public DataTable dt;

            public string path;

            public string batchNo;

            internal void Export()
            {
                // Blocks the calling thread for 5000 ms before writing.
                Thread.Sleep(5000);
                NPOIHelper.Export1(dt, path, batchNo);
            }
        }

        /// <summary>
        /// Groups a table with its plasma count and box count; groupType and logState travel with
        /// it.
        /// </summary>
        private sealed class GroupState
        {
            public int groupType;

            public DataTable dt;

            public int plasmaNoCount;

            public int boxNoCount;

            public LogState logState;
        }

        /// <summary>
        /// Pairs a GroupState with the file path, batch number and type needed for a grouped
        /// export.
        /// </summary>
        private sealed class GroupExportState
        {
            public string path;

            public string batchNo;

            public string type;

            public GroupState group;

            internal void Export()
            {
                Thread.Sleep(5000);
                // The last two arguments are label strings built from the group's plasma count and
                // box count.
                NPOIHelper.Export(group.dt, path, batchNo, type, $"血浆数量:{group.plasmaNoCount}", $"箱数:{group.boxNoCount}");
            }
        }
        /// <summary>
        /// Signature for a handler that receives the scanned data as a string.
        /// </summary>
        public delegate void ScannerDataFinished(string data);
    }
}
