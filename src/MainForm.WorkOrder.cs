/*
 * Loads the current batch (OrderManager.OrderInfo.BatchNo) into the main form and process state,
 * starts and stops the device, routes scanner input through handlers that can be swapped, and
 * handles window lifecycle events. WorkOrderDisplay reads PlasmaData and SortRecord rows for the
 * batch and fills the task list, group labels and counter list. Inside a loading dialog it then
 * restores per-group counters, can resume each of the six channels from its latest record, refills
 * the record grid, and rebuilds the batch plasma map. StartDevice and StopDevice go through
 * ChangeStateUI, which sets RunningState, and FormClosing checks RunningState before it lets the
 * form close. ClearScannerDataFinished detaches all seven scanner handlers from ScannerDataEvent.
 */
using DSkin;
using DSkin.Controls;
using DSkin.Forms;
using FreeSql;
using HandyModule;
using HandyProcess;
using MidaRel.Enums;
using MidaRel.Models;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MidaRel
{
    public partial class MainForm : DSkinForm
    {
        #region 工单显示
        /// <summary>
        /// 工单显示
        /// </summary>
        public void WorkOrderDisplay()
        {
            // Clears the previous batch's lines first, so calling this again replaces the task
            // list instead of appending to it.
            listTask.ClearListBox();
            // Each count is its own query on the current batch only. This one matches rows with
            // quarantineMeetState "0" and type "2" and is shown as the not-yet-past-quarantine
            // count.
            long qualiContCount = Program.DBManager.Instance.Select<PlasmaData>()
                .Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.quarantineMeetState == "0" && a.type == "2")
                .Count();
            // Rows with quarantineMeetState "1" and type "1" are split by inYear: "1" goes into
            // this within-one-year count and "0" into the over-one-year count below.
            long yearLessContCount = Program.DBManager.Instance.Select<PlasmaData>()
                .Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.quarantineMeetState == "1" && a.type == "1" && a.inYear == "1")
                .Count();
            long yearMoreContCount = Program.DBManager.Instance.Select<PlasmaData>()
                .Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.quarantineMeetState == "1" && a.type == "1" && a.inYear == "0")
                .Count();
            // Rows with quarantineMeetState "1" and type "2" are shown as past quarantine but not
            // for production.
            long unConventionalQualiContCount = Program.DBManager.Instance.Select<PlasmaData>()
                .Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.quarantineMeetState == "1" && a.type == "2")
                .Count();
            listTask.AddSubItems($"挑浆准备号：{OrderManager.OrderInfo.BatchNo}");
            // Only a PRODUCT_ID of exactly "PD" shows the production label. Any other value, null
            // included, shows the non-production label.
            listTask.AddSubItems($"挑浆类型：{(OrderManager.OrderInfo.PRODUCT_ID == "PD" ? "投产挑浆" : "非生产挑浆")}");
            // The total comes from the order's AdditionalFields1 and not from the rows counted
            // above, so it need not equal the sum of the four counts.
            listTask.AddSubItems($"血浆总数：{OrderManager.OrderInfo.AdditionalFields1}");
            listTask.AddSubItems($"未过检疫期血浆数量：{qualiContCount}");
            listTask.AddSubItems($"一年内过检疫期血浆数量：{yearLessContCount}");
            listTask.AddSubItems($"超一年过检疫期血浆数量：{yearMoreContCount}");
            listTask.AddSubItems($"过检疫期不投产血浆数量：{unConventionalQualiContCount}");
            listTask.AddSubItems($"挑浆准备完成日期：{OrderManager.OrderInfo.OtherAttribute}");
            listTask.AddSubItems($"每箱血浆数量：{OrderManager.OrderInfo.Lv1GradePackageNumbers}");

            // Each of the six channel lines pairs the description of that channel's group type
            // with its storage name from Program.Parameter.
            listTask.AddSubItems($"1#：{Program.Parameter.GroupDataType1.GetDescription()}-{Program.Parameter.StorageName1}");
            listTask.AddSubItems($"2#：{Program.Parameter.GroupDataType2.GetDescription()}-{Program.Parameter.StorageName2}");
            listTask.AddSubItems($"3#：{Program.Parameter.GroupDataType3.GetDescription()}-{Program.Parameter.StorageName3}");
            listTask.AddSubItems($"4#：{Program.Parameter.GroupDataType4.GetDescription()}-{Program.Parameter.StorageName4}");
            listTask.AddSubItems($"5#：{Program.Parameter.GroupDataType5.GetDescription()}-{Program.Parameter.StorageName5}");
            listTask.AddSubItems($"6#：{Program.Parameter.GroupDataType6.GetDescription()}-{Program.Parameter.StorageName6}");

            // Writes the same text as the task list to the debug output. Edit both blocks together
            // so they stay in sync.
            DebugHelper.WriteLine("挑浆准备号：" + OrderManager.OrderInfo.BatchNo);
            DebugHelper.WriteLine("挑浆类型：" + (OrderManager.OrderInfo.PRODUCT_ID == "PD" ? "投产挑浆" : "非生产挑浆"));
            DebugHelper.WriteLine("血浆总数：" + OrderManager.OrderInfo.AdditionalFields1);
            DebugHelper.WriteLine($"未过检疫期血浆数量：{qualiContCount}");
            DebugHelper.WriteLine($"一年内过检疫期血浆数量：{yearLessContCount}");
            DebugHelper.WriteLine($"超一年过检疫期血浆数量：{yearMoreContCount}");
            DebugHelper.WriteLine($"过检疫期不投产血浆数量：{unConventionalQualiContCount}");
            DebugHelper.WriteLine("挑浆准备完成日期：" + OrderManager.OrderInfo.OtherAttribute);
            DebugHelper.WriteLine($"每箱血浆数量：{OrderManager.OrderInfo.Lv1GradePackageNumbers}");

            DebugHelper.WriteLine($"1#：{Program.Parameter.GroupDataType1.GetDescription()}-{Program.Parameter.StorageName1}");
            DebugHelper.WriteLine($"2#：{Program.Parameter.GroupDataType2.GetDescription()}-{Program.Parameter.StorageName2}");
            DebugHelper.WriteLine($"3#：{Program.Parameter.GroupDataType3.GetDescription()}-{Program.Parameter.StorageName3}");
            DebugHelper.WriteLine($"4#：{Program.Parameter.GroupDataType4.GetDescription()}-{Program.Parameter.StorageName4}");
            DebugHelper.WriteLine($"5#：{Program.Parameter.GroupDataType5.GetDescription()}-{Program.Parameter.StorageName5}");
            DebugHelper.WriteLine($"6#：{Program.Parameter.GroupDataType6.GetDescription()}-{Program.Parameter.StorageName6}");


            // The group labels show only the type description, without the storage name.
            dLabelGroup1.Text = Program.Parameter.GroupDataType1.GetDescription();
            dLabelGroup2.Text = Program.Parameter.GroupDataType2.GetDescription();
            dLabelGroup3.Text = Program.Parameter.GroupDataType3.GetDescription();
            dLabelGroup4.Text = Program.Parameter.GroupDataType4.GetDescription();
            dLabelGroup5.Text = Program.Parameter.GroupDataType5.GetDescription();
            dLabelGroup6.Text = Program.Parameter.GroupDataType6.GetDescription();

            // The counter list is emptied and a new ListBoxCounter is built on every call. It has
            // one scanner row under the key "Scanner" and six channel rows under "Sorting1" to
            // "Sorting6", each with the labels passed here.
            dListBoxCounter.Items.Clear();
            listCount = new ListBoxCounter(dListBoxCounter);
            listCount.AddScanItems("Scanner", "采集工位", "待分拣血浆数量", "成功数量：", "失败数量：");
            listCount.AddBindItems("Sorting1", $"1#[{Program.Parameter.GroupDataType1.GetDescription()}]-{Program.Parameter.StorageName1}", "血浆数量：", "箱码数量：", "当前血浆数量：");
            listCount.AddBindItems("Sorting2", $"2#[{Program.Parameter.GroupDataType2.GetDescription()}]-{Program.Parameter.StorageName2}", "血浆数量：", "箱码数量：", "当前血浆数量：");
            listCount.AddBindItems("Sorting3", $"3#[{Program.Parameter.GroupDataType3.GetDescription()}]-{Program.Parameter.StorageName3}", "血浆数量：", "箱码数量：", "当前血浆数量：");
            listCount.AddBindItems("Sorting4", $"4#[{Program.Parameter.GroupDataType4.GetDescription()}]-{Program.Parameter.StorageName4}", "血浆数量：", "箱码数量：", "当前血浆数量：");
            listCount.AddBindItems("Sorting5", $"5#[{Program.Parameter.GroupDataType5.GetDescription()}]-{Program.Parameter.StorageName5}", "血浆数量：", "箱码数量：", "当前血浆数量：");
            listCount.AddBindItems("Sorting6", $"6#[{Program.Parameter.GroupDataType6.GetDescription()}]-{Program.Parameter.StorageName6}", "血浆数量：", "箱码数量：", "当前血浆数量：");
            // Box numbering is initialized for this batch before any stored sort state is loaded.
            BatchBoxNumber.Initialization(OrderManager.OrderInfo.BatchNo);

            // Without any SortRecord for the batch, no question is asked and useHistory stays
            // false, so no channel state is restored. The question is asked before the loading
            // dialog opens.
            var useHistory = false;
            if (Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo).Count() > 0)
            {
                useHistory = MessageBoxTips.Show("检测到本地分拣记录,请问是否继续使用历史记录继续分拣？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
            // Counters and all three grids are cleared before the loading work fills them again.
            process.Counter.Clear();
            dGridListLv1Data.Rows.Clear();
            dGridListLv2Code.Rows.Clear();
            dGridListLv1Lv2Data.Rows.Clear();
            LoadingForm.ShowDialog(() =>
            {
                // These counts of the batch's records for GroupType 1 to 4 are set whether or not
                // history is used. Only these four types are counted, and each long result is cast
                // to int.
                process.Counter.GroupTypeIndx1 = (int)Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupType == 1).Count();
                process.Counter.GroupTypeIndx2 = (int)Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupType == 2).Count();
                process.Counter.GroupTypeIndx3 = (int)Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupType == 3).Count();
                process.Counter.GroupTypeIndx4 = (int)Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupType == 4).Count();
                if (useHistory)
                {
                    // The channel's newest record is found by ordering on SortDate descending. If
                    // ToOne finds no record for this GroupSort, the channel keeps the values
                    // cleared above.
                    var lastRecord = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupSort == 1).OrderByDescending(a => a.SortDate).ToOne();
                    if (lastRecord != null)
                    {
                        RecordManager.LogInformation($"分拣通道1使用历史记录分拣,当前临时箱号:{lastRecord.SortBoxNo},此通道中血浆包数:{lastRecord.CurrentIndex}");
                        process.Counter.Group1SortLv1Counter = lastRecord.SortLv1Index;
                        process.Counter.Group1SortLv2Counter = lastRecord.SortLv2Index;
                        process.Counter.Group1CurrentCode = lastRecord.boxNo;
                        process.Counter.Group1CurrentBoxNo = lastRecord.SortBoxNo;
                        process.Counter.Group1CurrentIndex = lastRecord.CurrentIndex;
                        // A channel whose latest record filled its box (the order's bags per box)
                        // resumes at index 0, so the next bag starts a new box, while the other
                        // restored values (level counters, codes and box number) are kept as
                        // stored. The same rule repeats for channels 2 to 6 below.
                        if (lastRecord.CurrentIndex == process.WorkTask.Lv1GradePackageNumbers)
                        {
                            process.Counter.Group1CurrentIndex = 0;
                        }
                    }
                    // Channel 2 repeats the channel 1 restore and reuses the lastRecord variable.
                    // Channels 3 to 6 follow the same pattern.
                    lastRecord = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupSort == 2).OrderByDescending(a => a.SortDate).ToOne();
                    if (lastRecord != null)
                    {
                        RecordManager.LogInformation($"分拣通道2使用历史记录分拣,当前临时箱号:{lastRecord.SortBoxNo},此通道中血浆包数:{lastRecord.CurrentIndex}");
                        process.Counter.Group2SortLv1Counter = lastRecord.SortLv1Index;
                        process.Counter.Group2SortLv2Counter = lastRecord.SortLv2Index;
                        process.Counter.Group2CurrentCode = lastRecord.boxNo;
                        process.Counter.Group2CurrentBoxNo = lastRecord.SortBoxNo;
                        process.Counter.Group2CurrentIndex = lastRecord.CurrentIndex;
                        if (lastRecord.CurrentIndex == process.WorkTask.Lv1GradePackageNumbers)
                        {
                            process.Counter.Group2CurrentIndex = 0;
                        }
                    }
                    lastRecord = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupSort == 3).OrderByDescending(a => a.SortDate).ToOne();
                    if (lastRecord != null)
                    {
                        RecordManager.LogInformation($"分拣通道3使用历史记录分拣,当前临时箱号:{lastRecord.SortBoxNo},此通道中血浆包数:{lastRecord.CurrentIndex}");
                        process.Counter.Group3SortLv1Counter = lastRecord.SortLv1Index;
                        process.Counter.Group3SortLv2Counter = lastRecord.SortLv2Index;
                        process.Counter.Group3CurrentCode = lastRecord.boxNo;
                        process.Counter.Group3CurrentBoxNo = lastRecord.SortBoxNo;
                        process.Counter.Group3CurrentIndex = lastRecord.CurrentIndex;
                        if (lastRecord.CurrentIndex == process.WorkTask.Lv1GradePackageNumbers)
                        {
                            process.Counter.Group3CurrentIndex = 0;
                        }
                    }
                    lastRecord = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupSort == 4).OrderByDescending(a => a.SortDate).ToOne();
                    if (lastRecord != null)
                    {
                        RecordManager.LogInformation($"分拣通道4使用历史记录分拣,当前临时箱号:{lastRecord.SortBoxNo},此通道中血浆包数:{lastRecord.CurrentIndex}");
                        process.Counter.Group4SortLv1Counter = lastRecord.SortLv1Index;
                        process.Counter.Group4SortLv2Counter = lastRecord.SortLv2Index;
                        process.Counter.Group4CurrentCode = lastRecord.boxNo;
                        process.Counter.Group4CurrentBoxNo = lastRecord.SortBoxNo;
                        process.Counter.Group4CurrentIndex = lastRecord.CurrentIndex;
                        if (lastRecord.CurrentIndex == process.WorkTask.Lv1GradePackageNumbers)
                        {
                            process.Counter.Group4CurrentIndex = 0;
                        }
                    }
                    lastRecord = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupSort == 5).OrderByDescending(a => a.SortDate).ToOne();
                    if (lastRecord != null)
                    {
                        RecordManager.LogInformation($"分拣通道5使用历史记录分拣,当前临时箱号:{lastRecord.SortBoxNo},此通道中血浆包数:{lastRecord.CurrentIndex}");
                        process.Counter.Group5SortLv1Counter = lastRecord.SortLv1Index;
                        process.Counter.Group5SortLv2Counter = lastRecord.SortLv2Index;
                        process.Counter.Group5CurrentCode = lastRecord.boxNo;
                        process.Counter.Group5CurrentBoxNo = lastRecord.SortBoxNo;
                        process.Counter.Group5CurrentIndex = lastRecord.CurrentIndex;
                        if (lastRecord.CurrentIndex == process.WorkTask.Lv1GradePackageNumbers)
                        {
                            process.Counter.Group5CurrentIndex = 0;
                        }
                    }
                    lastRecord = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == OrderManager.OrderInfo.BatchNo && a.GroupSort == 6).OrderByDescending(a => a.SortDate).ToOne();
                    if (lastRecord != null)
                    {
                        RecordManager.LogInformation($"分拣通道6使用历史记录分拣,当前临时箱号:{lastRecord.SortBoxNo},此通道中血浆包数:{lastRecord.CurrentIndex}");
                        process.Counter.Group6SortLv1Counter = lastRecord.SortLv1Index;
                        process.Counter.Group6SortLv2Counter = lastRecord.SortLv2Index;
                        process.Counter.Group6CurrentCode = lastRecord.boxNo;
                        process.Counter.Group6CurrentBoxNo = lastRecord.SortBoxNo;
                        process.Counter.Group6CurrentIndex = lastRecord.CurrentIndex;
                        if (lastRecord.CurrentIndex == process.WorkTask.Lv1GradePackageNumbers)
                        {
                            process.Counter.Group6CurrentIndex = 0;
                        }
                    }
                }
                // ValueList is rebuilt from the plasmaNo of every batch SortRecord, whether or not
                // history was chosen. Each record also adds a row to dGridListLv1Data, in query
                // order.
                process.ValueList.Clear();
                var listInfo = Program.DBManager.Select<SortRecord>(a => a.batchNo == OrderManager.OrderInfo.BatchNo);
                if (listInfo != null && listInfo.Count > 0)
                {
                    foreach (var item in listInfo)
                    {
                        process.ValueList.Add(item.plasmaNo);
                        // Column order is scan index, sort box number, sort index, plasma number,
                        // donor name, box number, channel, blood id and sort date. It must match
                        // the columns of dGridListLv1Data.
                        var rowData = new string[] { item.ScanIndex.ToString(), item.SortBoxNo, item.SortIndex.ToString(),
                        item.plasmaNo.ToString(), item.donorName, item.boxNo, item.GroupSort.ToString(), item.bloodId.ToString(), item.SortDate.ToString() };
                        ControlExtensions.InvokeData(this.dGridListLv1Data, rowData, Color.Black);
                    }
                }
                Thread.Sleep(100);
                // BatchPlasmas is refilled with every PlasmaData row of the batch, keyed by
                // plasmaNo. StationId is taken from the first row returned.
                process.BatchPlasmas.Clear();
                var listData = Program.DBManager.Select<PlasmaData>(a => a.batchNo == OrderManager.OrderInfo.BatchNo);
                if (listData != null && listData.Count > 0)
                {
                    process.StationId = listData[0].stationId;
                    foreach (var item in listData)
                    {
                        process.BatchPlasmas.Add(item.plasmaNo, item);
                    }
                }
                // The remaining count is batch plasmas minus sorted records. For example, 500
                // plasma rows and 120 sort records give SortCounter 380 and ScanOKCounter 120.
                process.Counter.SortCounter = process.BatchPlasmas.Count - listInfo.Count;
                process.Counter.ScanOKCounter = listInfo.Count;
            },null);
        }
        #endregion

        #region 设备控制

        /// <summary>
        /// 启动
        /// </summary>
        /// <returns></returns>
        private bool StartDevice()
        {
            // The switch is disabled while starting, so a second click can't start twice. Every
            // return path turns it back on.
            dButtonSwitch.Enabled = false;
            // If the work order check fails, RunDevice is never called and the UI stays in the
            // stopped state.
            if (!WorkOrderChecked())
            {
                dButtonSwitch.Enabled = true;
                return false;
            }
            if (!RunDevice())
            {
                dButtonSwitch.Enabled = true;
                return false;
            }
            // The UI switches to running only after both the check and the device start have
            // succeeded.
            ChangeStateUI(true);
            dButtonSwitch.Enabled = true;
            return true;
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void StopDevice()
        {
            // Stopping always calls EndDevice and then shows the stopped state. Nothing here
            // checks whether the job actually stopped.
            dButtonSwitch.Enabled = false;
            EndDevice();
            ChangeStateUI(false);
            dButtonSwitch.Enabled = true;
        }

        /// <summary>
        /// 运行设备
        /// </summary>
        private bool RunDevice()
        {
            // The printer name and mode are copied from Program.Parameter into the process before
            // StartJob, so the job uses the current settings.
            process.PrinterName = Program.Parameter.Printer12Lv2Name;
            process.PrinterMode = Program.Parameter.Printer12Lv2Mode;
            // If StartJob returns false, a message box reports that the device isn't ready and the
            // method returns false, so StartDevice leaves the UI stopped.
            if (!process.StartJob())
            {
                MessageBoxTips.Show("设备连接未准备就绪！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 结束设备
        /// </summary>
        private void EndDevice()
        {
            process.StopJob();
        }

        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="state"></param>
        private void ChangeStateUI(bool state)
        {
            // When running, Tag is "0" and the button offers stop in red. When stopped, Tag is "1"
            // and it offers start in green.
            if (state)
            {
                dButtonSwitch.Tag = "0";
                dButtonSwitch.Text = "停止系统";
                dButtonSwitch.BaseColor = Color.FromArgb(200, 70, 50);
                dButtonSwitch.ButtonBorderColor = Color.FromArgb(200, 70, 50);
                dButtonSwitch.Image = Properties.Resources.MainForm_StopIcon;
                RecordManager.LogInformation($"系统运行.");
            }
            else
            {
                dButtonSwitch.Tag = "1";
                dButtonSwitch.Text = "运行系统";
                dButtonSwitch.BaseColor = Color.FromArgb(0, 159, 105);
                dButtonSwitch.ButtonBorderColor = Color.FromArgb(0, 159, 105);
                dButtonSwitch.Image = Properties.Resources.MainForm_StartIcon;
                RecordManager.LogInformation($"系统停止.");
            }
            // RunningState is set last, after the button and log match the new state. FormClosing
            // reads it and refuses to close while it is true.
            RunningState = state;
        }

        #endregion 设备控制

        #region 扫码事件

        /// <summary>
        /// Removes all seven handlers. Removing a handler that isn't attached does nothing, so this
        /// is safe to call at any time before attaching a single mode's handler.
        /// </summary>
        private void ClearScannerDataFinished()
        {
            ScannerDataEvent -= this.UpdateOldCode_ScannerDataFinished;
            ScannerDataEvent -= this.UpdateNewCode_ScannerDataFinished;
            ScannerDataEvent -= this.DeleteCode_ScannerDataFinished;
            ScannerDataEvent -= this.Reprint_ScannerDataFinished;
            ScannerDataEvent -= this.QueryData_ScannerDataFinished;
            ScannerDataEvent -= this.CheckData_ScannerDataFinished;
            ScannerDataEvent -= this.ResultData_ScannerDataFinished;
        }

        /// <summary>
        /// The scanned data is not used here. On the UI thread, this handler detaches itself and
        /// attaches UpdateNewCode, so the next scan goes to the second step.
        /// </summary>
        private void UpdateOldCode_ScannerDataFinished(string data)
        {
            this.Invoke(new Action(() =>
            {
                ScannerDataEvent -= this.UpdateOldCode_ScannerDataFinished;
                ScannerDataEvent += UpdateNewCode_ScannerDataFinished;
            }));
        }

        private void UpdateNewCode_ScannerDataFinished(string data)
        {
            this.Invoke(new Action(() =>
            {
            }));
        }

        private void DeleteCode_ScannerDataFinished(string data)
        {
            this.Invoke(new Action(() =>
            {
            }));
        }

        private void Reprint_ScannerDataFinished(string data)
        {
            this.Invoke(new Action(() =>
            {
            }));
        }

        /// <summary>
        /// The handler stays attached, so each scan overwrites the query box text on the UI thread.
        /// </summary>
        private void QueryData_ScannerDataFinished(string data)
        {
            this.Invoke(new Action(() =>
            {
                dTextBoxQueryData.Text = data;
            }));
        }

        private void CheckData_ScannerDataFinished(string data)
        {
            this.Invoke(new Action(() =>
            {
            }));
        }

        private void ResultData_ScannerDataFinished(string data)
        {
        }
        #endregion


        #region 窗体事件

        /// <summary>
        /// Runs only in the Normal window state. The form starts fully transparent at the right
        /// edge, vertically centred, and DoEffect calls the lambda repeatedly to slide it toward
        /// the horizontal centre.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                Opacity = 0;
                Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                var top = (rect.Height - Height) / 2;
                Location = new Point(rect.Width - Width, top);
                var centerLeft = (rect.Width - Width) / 2;
                this.DoEffect(() =>
                {
                    // Each pass moves Left by a fifth of the remaining distance, with integer
                    // division, and raises Opacity. Stopping once within 4 px means the step is
                    // always at least 1 px, so the slide ends.
                    if (Left > centerLeft + 4)
                    {
                        // Example with a 1920 px working width and a 1000 px form: centerLeft is
                        // 460 and Left starts at 920. The first pass gives Opacity 0 and Left 828,
                        // and the next gives Opacity 1 - 368/460 = 0.2.
                        Opacity = 1d - 1d * (Left - centerLeft) / (rect.Width - Width - centerLeft);
                        Left -= ((Left - centerLeft) / 5);
                        return true;
                    }
                    // Once the form is close enough, it becomes fully opaque, its shadow is turned
                    // on, and the lambda returns false instead of true.
                    Opacity = 1;
                    ShowShadow = true;
                    return false;
                });
            }
        }
        /// <summary>
        /// When ShowTray is set, minimizing hides the window. Every other resize just refreshes the
        /// form.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            //最小化到托盘
            if (WindowState == FormWindowState.Minimized && Program.Settings.ShowTray)
            {
                Hide();
            }
            else
            {
                Refresh();
            }
        }

        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
            // The position is saved only once ReadyState is true and the window is Normal, so
            // minimized or maximized positions are never stored.
            if (ReadyState && WindowState == FormWindowState.Normal)
            {
                Program.Settings.MainFormPosition = this.Location;
            }
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // The size follows the same rule as the position: it is saved only when ReadyState is
            // true and the window is Normal.
            if (ReadyState && WindowState == FormWindowState.Normal)
            {
                Program.Settings.MainFormSize = this.Size;
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The login dialog is shown modally as soon as the form first appears. Cancel clears
            // NormallyState, so FormClosing skips its exit question, and then calls ForceClose.
            var fm = new LoginForm(Program.Settings.MainFormName);
            if (fm.ShowDialog(this) == DialogResult.Cancel)
            {
                this.NormallyState = false;
                ForceClose();
            }
            // Operator and Disable users lose the system buttons and the operation, query and
            // settings tabs.
            if (MidaRel.MasterData.Authority == EMasterUserType.Operator || MidaRel.MasterData.Authority == EMasterUserType.Disable)
            {
                //清除控制按钮
                base.SystemButtons.Clear();
                this.dTabItemOperation.Visible = false;
                this.dTabItemQuery.Visible = false;
                this.dTabItemSetting.Visible = false;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close with the tray enabled only hides the form and saves settings
            // asynchronously, unless forceClose is set. The checks run in order, and the first one
            // that cancels the close ends the handler.
            if (e.CloseReason == CloseReason.UserClosing && Program.Settings.ShowTray && !forceClose)
            {
                e.Cancel = true;
                Hide();
                SettingManager.SaveAllSettingsAsync();
                return;
            }

            // Closing is refused while the system is running. The user has to stop it first.
            if (RunningState)
            {
                MessageBoxTips.Show("请先停止,再退出...", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }

            // Closing is also refused while listSortRecord still holds records, and the message
            // box asks the user to wait while production data is saved.
            if (listSortRecord.Count > 0)
            {
                MessageBoxTips.Show("请稍等，正在保存生产数据...", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }

            // The exit question appears only when NormallyState is true. Answering No cancels the
            // close.
            if (NormallyState)
            {
                if (MessageBoxTips.Show("确定要退出吗？", "退出", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The tray icon goes before DisposeMethod's Application.Exit closes its window.
            this.niTray.Dispose();
        }
        #endregion
    }
}
