/*
 * Handles the main form's events: title-bar buttons, the skin picker, tray and "More" menu items,
 * and the buttons that drive the sorting process. The start, stop and pause buttons call into the
 * shared `process` object. Manual plasma-number entry checks the local `SortRecord` table first
 * and only hands unsorted numbers to `process.ManualInputData`. The sync button downloads stock
 * and waiting-plasma data from the web service into the local database through
 * `Program.DBManager`, then rebuilds the batch grid. A timer copies the process counters into the
 * count list. Several handlers also depend on `Connected`, `RunningState` and
 * `MasterData.Authority`.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using FreeSql;
using HandyModule;
using HandyProcess;
using MidaRel.Enums;
using MidaRel.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MidaRel
{
    /// <summary>
    /// 主界面窗体
    /// </summary>
    public partial class MainForm : DSkinForm
    {
        /// <summary>
        /// Dispatches on the clicked system button's `Name`. A name that matches no case is
        /// ignored.
        /// </summary>
        private void MainForm_SystemButtonMouseClick(object sender, SystemButtonMouseClickEventArgs e)
        {
            switch (e.Button.Name)
            {
                case "More":
                    {
                        // Holding Shift while clicking shows the debug and about entries.
                        // Visibility is reset on every click, so a plain click hides them again.
                        bool debug = (ModifierKeys & Keys.Shift) == Keys.Shift;
                        tsmiMoreDebug.Visible = debug;
                        tsmiMoreAbout.Visible = debug;

                        // The button bounds are relative to the form, so adding the form's own X
                        // and Y gives a screen point just below the button. For example, a form at
                        // (100,50) and a button at (800,0) with height 30 place the menu at
                        // (900,80).
                        cmsMore.Show(Bounds.X + e.Button.Bounds.X, Bounds.Y + e.Button.Bounds.Y + e.Button.Bounds.Height);
                        break;
                    }
                case "Logs":
                    {
                        // The `UploadRequested` handler is attached only while
                        // `HasUploadRequested` is false, so repeated clicks do not stack further
                        // subscriptions on the same instance.
                        DebugForm form = DebugForm.GetFormInstance(DebugHelper.Logger);
                        if (!form.HasUploadRequested)
                            form.UploadRequested += delegate (string text)
                            {

                            };
                        form.ForceActivate();
                        break;
                    }
                case "Skin":
                    {
                        // Centres the panel under the button and lifts it 10 px into it. The
                        // panel's current `Width` is read before the size on the next line is
                        // applied. Example: a button at X=700 with width 40 and a panel width of
                        // 180 gives 700 - 90 + 20 = 630.
                        dPanelColorOptions.Location = new Point(e.Button.Bounds.X - dPanelColorOptions.Width / 2 + e.Button.Bounds.Width / 2, e.Button.Bounds.Y + e.Button.Bounds.Height - 10);
                        dPanelColorOptions.Size = new Size(180, 160);
                        // Toggles the panel, so a second click on the same button hides it.
                        dPanelColorOptions.Visible = !dPanelColorOptions.Visible;
                        break;
                    }
            }
        }

        private void DListBoxColorOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Applies the clicked swatch's colour and image, then stores them in the settings. The
            // stored colour is forced to alpha 255, so a swatch with alpha 128 is saved as the
            // same RGB fully opaque. A null image is recorded as not using a background image.
            ChangeBackColor(e.Control.BackColor, e.Control.BackgroundImage);
            Program.Settings.UseBackgroundImage = e.Control.BackgroundImage != null;
            Program.Settings.BackgroundColor = Color.FromArgb(255, e.Control.BackColor);

            // The panel was open for the click to happen, so this toggle closes it after a pick.
            dPanelColorOptions.Visible = !dPanelColorOptions.Visible;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The timer is switched off for the refresh and switched back on afterwards.
            // Re-enabling restarts the interval, so the next tick is measured from the end of this
            // refresh.
            timer.Enabled = false;
            // The scanner row shows the sort, OK and NG counters. Each of the six sorting rows
            // shows its group's level-1 and level-2 counters and its current index.
            listCount.SetScanItems("Scanner", process.Counter.SortCounter, process.Counter.ScanOKCounter, process.Counter.ScanNGCounter);
            listCount.SetBindItems("Sorting1", process.Counter.Group1SortLv1Counter, process.Counter.Group1SortLv2Counter, process.Counter.Group1CurrentIndex);
            listCount.SetBindItems("Sorting2", process.Counter.Group2SortLv1Counter, process.Counter.Group2SortLv2Counter, process.Counter.Group2CurrentIndex);
            listCount.SetBindItems("Sorting3", process.Counter.Group3SortLv1Counter, process.Counter.Group3SortLv2Counter, process.Counter.Group3CurrentIndex);
            listCount.SetBindItems("Sorting4", process.Counter.Group4SortLv1Counter, process.Counter.Group4SortLv2Counter, process.Counter.Group4CurrentIndex);
            listCount.SetBindItems("Sorting5", process.Counter.Group5SortLv1Counter, process.Counter.Group5SortLv2Counter, process.Counter.Group5CurrentIndex);
            listCount.SetBindItems("Sorting6", process.Counter.Group6SortLv1Counter, process.Counter.Group6SortLv2Counter, process.Counter.Group6CurrentIndex);

            timer.Enabled = true;
        }

        private void TsmiMoreParameter_Click(object sender, EventArgs e)
        {
            // Parameters cannot be opened while running. Only the SuperAdmin, ProAdmin and Admin
            // roles pass the role check; every other role gets the insufficient-permission
            // message.
            if (RunningState)
            {
                MessageBoxTips.Show("请停止运行，在操作！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (MasterData.Authority == EMasterUserType.SuperAdmin ||
                MasterData.Authority == EMasterUserType.ProAdmin ||
                MasterData.Authority == EMasterUserType.Admin)
            {
                OpenParametersSetting();
            }
            else
            {
                MessageBoxTips.Show("登录用户权限不足!", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void TsmiMoreUpdates_Click(object sender, EventArgs args)
        {
            // Starts an update check through FSLib's SimpleUpdater. No role or running-state check
            // is applied here.
            FSLib.App.SimpleUpdater.Updater.Instance.BeginCheckUpdateInProcess();
        }

        private void TsmiTraySettings_Click(object sender, EventArgs e)
        {
            // Same three-role gate as the parameter menu, but without the running-state check.
            if (MasterData.Authority == EMasterUserType.SuperAdmin ||
                MasterData.Authority == EMasterUserType.ProAdmin ||
                MasterData.Authority == EMasterUserType.Admin)
            {
                OpenApplicationSetting();
            }
            else
            {
                MessageBoxTips.Show("登录用户权限不足!", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void TsmiTrayShowDebugLog_Click(object sender, EventArgs e)
        {
            // Shows the log form without the upload subscription done by the "Logs" button.
            DebugForm.GetFormInstance(DebugHelper.Logger).ForceActivate();
        }

        private void TsmiMoreUserManage_Click(object sender, EventArgs e)
        {
            if (MasterData.Authority == EMasterUserType.SuperAdmin ||
                MasterData.Authority == EMasterUserType.ProAdmin ||
                MasterData.Authority == EMasterUserType.Admin)
            {
                // User management opens as a modal dialog owned by this form. The `using` block
                // disposes it once the dialog closes.
                using (MasterForm form = new MasterForm())
                    form.ShowDialog(this);
            }
            else
            {
                MessageBoxTips.Show("登录用户权限不足!", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void TsmiTrayAbout_Click(object sender, System.EventArgs e)
        {

        }

        private void TsmiTrayShow_Click(object sender, EventArgs e)
        {
            this.ForceActivate();
        }

        private void TsmiTrayExit_Click(object sender, EventArgs e)
        {
            ForceClose();
        }

        private void NiTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left-button double-click on the tray icon brings the window forward.
            if (e.Button == MouseButtons.Left)
                this.ForceActivate();
        }

        private void ListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Hit-tests the cursor position against both item and sub-item. The null-conditional
            // gives null when no row is under the cursor, and the handler then returns without
            // touching the clipboard.
            ListViewItem.ListViewSubItem subItem = (sender as ListView).GetItemAt(e.X, e.Y)?.GetSubItemAt(e.X, e.Y);
            if (subItem == null)
                return;
            string info = subItem.Text;
            try
            {
                // `Clipboard.SetDataObject` can throw, for example when another process holds the
                // clipboard. The exception message is shown instead of the confirmation prompt.
                Clipboard.SetDataObject(info);
                Helpers.GlobalPromptBox("已复制到剪贴板");
            }
            catch (Exception ex)
            {
                MessageBoxTips.Show(ex.Message, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void DButtonSwitch_Click(object sender, EventArgs e)
        {
            // A tag of "1" marks the button as being in its start state. Any other tag value is
            // treated as a stop request.
            if (dButtonSwitch.Tag.ToString().Equals("1"))
            {
                // Starting is refused while `Connected` is false; the refusal is both shown and
                // logged.
                if (Connected == false)
                {
                    MessageBoxTips.Show("设备连接未准备就绪！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    RecordManager.LogInformation("设备连接未准备就绪！");
                    return;
                }
                StartDevice();
            }
            else
            {
                // Stopping needs a Yes confirmation; answering No leaves the device running.
                if (MessageBoxTips.Show("请确认是否停止分拣工作？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    StopDevice();
                }
            }
        }

        private void DButtonCheck_Click(object sender, EventArgs e)
        {
            // A pause is refused unless `process.WorkingState` is true.
            if (!process.WorkingState)
            {
                MessageBoxTips.Show("系统未正常启动,无法暂停。", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The pause lasts exactly as long as the modal message below stays open. `StopJob`
            // runs before it and `StartJob` runs only after OK is pressed, with each step logged.
            process.StopJob();
            RecordManager.LogInformation("暂停运行");
            MessageBoxTips.Show("分拣已暂停，点击确定恢复运行分拣。", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            process.StartJob();
            RecordManager.LogInformation("恢复运行");
        }

        private void DButtonReprint_Click(object sender, EventArgs e)
        {
            // Checks run in order: non-empty, then a length of 15 or 16, then the device
            // connection. For example, a 14-character entry stops at the length check, even when
            // disconnected.
            if (dTextBoxReprint.Text.Length == 0)
            {
                MessageBoxTips.Show("请输入血浆编号！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (dTextBoxReprint.Text.Length != 15 && dTextBoxReprint.Text.Length != 16)
            {
                MessageBoxTips.Show("血浆编号长度不对,请重新输入！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!Connected)
            {
                MessageBoxTips.Show("设备连接未准备就绪,请检查设备硬件或软件配置!", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RecordManager.LogError("设备连接未准备就绪,请检查设备硬件或软件配置!");
                return;
            }

            string strPlasmaNo = dTextBoxReprint.Text;

            // Looks up existing sort records for the number. Any match means the bag was already
            // sorted: the box and channel of the first match are reported, and nothing is sent to
            // the process.
            List<SortRecord> sortPlasmas = Program.DBManager.Select<SortRecord>(a => a.plasmaNo == strPlasmaNo);
            if (sortPlasmas.Count > 0)
            {
                MessageBoxTips.Show($"血浆编号[{strPlasmaNo}]已分拣,关联箱号:{sortPlasmas[0].boxNo},分拣通道:{sortPlasmas[0].GroupSort}", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                listRecord.AddSubItems($"血浆编号[{strPlasmaNo}]已分拣,关联箱号:{sortPlasmas[0].boxNo},分拣通道:{sortPlasmas[0].GroupSort}");
                HandyModule.DebugHelper.WriteLine($"血浆编号[{strPlasmaNo}]已分拣,关联箱号:{sortPlasmas[0].boxNo},分拣通道:{sortPlasmas[0].GroupSort}");
            }
            else
            {
                // For an unsorted number, the box is cleared first and the number is queued
                // through `ManualInputData`. The operator is then told to feed the bag in behind
                // the camera.
                dTextBoxReprint.Text = "";
                process.ManualInputData(strPlasmaNo);
                listRecord.AddSubItems("手动输入血浆编号:" + strPlasmaNo);
                MessageBoxTips.ShowTips("请将血浆包从相机后面放入输送中进行分拣!");
                listRecord.AddSubItems("请将血浆包从相机后面放入输送中进行分拣!");
            }
        }

        private void DButtonSelect_Click(object sender, EventArgs e)
        {
            // Both the lookup type and the lookup text must be non-empty before querying.
            if (dComboBoxCheckType.Text.Length == 0)
            {
                MessageBoxTips.Show("请选择查询类型！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (dTextBoxCheckData.Text.Length == 0)
            {
                MessageBoxTips.Show("请输入查询内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            PlasmaData[] plasmaDatas = null;
            string strQueryContent = dTextBoxCheckData.Text;
            // The combo's `SelectedIndex` is turned into a string and parsed as the enum, so item
            // order must match the enum's numeric values. An index of -1 parses to -1, matches no
            // case and leaves `plasmaDatas` null, which ends in the not-found message.
            switch ((ECheckDataType)Enum.Parse(typeof(ECheckDataType), dComboBoxCheckType.SelectedIndex.ToString()))
            {
                case ECheckDataType.SelectPlasmaNoByBloodId:
                    plasmaDatas = Program.DBManager.Select<PlasmaData>(a => a.bloodId == strQueryContent).ToArray();
                    break;
                case ECheckDataType.SelectPlasmaNoByDonorName:
                    plasmaDatas = Program.DBManager.Select<PlasmaData>(a => a.donorName == strQueryContent).ToArray();
                    break;
            }

            if (plasmaDatas != null && plasmaDatas.Length > 0)
            {
                // Only the first match's plasma number is shown, even when several rows share a
                // blood id or donor name.
                dTextBoxQueryContent.Text = plasmaDatas[0].plasmaNo;
            }
            else
            {
                // The result box is cleared on a miss, so the Insert button cannot reuse a stale
                // number.
                dTextBoxQueryContent.Text = "";
                MessageBoxTips.Show("未查询到血浆编号！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void DButtonInsert_Click(object sender, EventArgs e)
        {
            // Applies the same validation and already-sorted check as the reprint button, but
            // reads the number from the lookup result box. The log text marks the number as
            // entered through a query.
            if (dTextBoxQueryContent.Text.Length == 0)
            {
                MessageBoxTips.Show("请输入血浆编号！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (dTextBoxQueryContent.Text.Length != 15 && dTextBoxQueryContent.Text.Length != 16)
            {
                MessageBoxTips.Show("血浆编号长度不对,请重新查询！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!Connected)
            {
                MessageBoxTips.Show("设备连接未准备就绪,请检查设备硬件或软件配置!", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RecordManager.LogError("设备连接未准备就绪,请检查设备硬件或软件配置!");
                return;
            }

            string strPlasmaNo = dTextBoxQueryContent.Text;

            List<SortRecord> sortPlasmas = Program.DBManager.Select<SortRecord>(a => a.plasmaNo == strPlasmaNo);
            if (sortPlasmas.Count > 0)
            {
                MessageBoxTips.Show($"血浆编号[{strPlasmaNo}]已分拣,关联箱号:{sortPlasmas[0].boxNo},分拣通道:{sortPlasmas[0].GroupSort}", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                listRecord.AddSubItems($"血浆编号[{strPlasmaNo}]已分拣,关联箱号:{sortPlasmas[0].boxNo},分拣通道:{sortPlasmas[0].GroupSort}");
                HandyModule.DebugHelper.WriteLine($"血浆编号[{strPlasmaNo}]已分拣,关联箱号:{sortPlasmas[0].boxNo},分拣通道:{sortPlasmas[0].GroupSort}");
            }
            else
            {
                dTextBoxQueryContent.Text = "";
                process.ManualInputData(strPlasmaNo);
                listRecord.AddSubItems("通过查询手动输入血浆编号:" + strPlasmaNo);
                MessageBoxTips.ShowTips("请将血浆包从相机后面放入输送中进行分拣!");
                listRecord.AddSubItems("请将血浆包从相机后面放入输送中进行分拣!");
            }
        }

        /// <summary>
        /// Each click on the query box calls `ClearScannerDataFinished` first, then attaches
        /// `QueryData_ScannerDataFinished` to `ScannerDataEvent`.
        /// </summary>
        private void DTextBoxQueryData_MouseClick(object sender, MouseEventArgs e)
        {
            ClearScannerDataFinished();
            ScannerDataEvent += QueryData_ScannerDataFinished;
        }

        private void DGridListQuery_AcceptTask(object sender, AcceptTaskEventArgs e)
        {

        }

        private void DButtonSyncData_Click(object sender, EventArgs e)
        {
            // All download and import work runs inside the delegate passed to
            // `LoadingForm.ShowDialog`. The wait cursor is set at its start and reset to the
            // default in both plasma-result branches.
            LoadingForm.ShowDialog(() =>
            {
                Cursor.Current = Cursors.WaitCursor;

                //下载库房列表
                RecordManager.LogInformation("同步下载库房信息.");
                // On a non-empty stock result, the local `WaitStockData` table is fully replaced:
                // delete everything, then insert the new list. On a null or empty result, the
                // table is left unchanged and the service message is logged.
                InterfaceService.WaitStockInfo[] waitStocks = InterfaceService.DownloadPlasmaWaitStockInfo(Program.Parameter.WebserviceUrl, Program.Parameter.Token, out string message);
                if (waitStocks != null && waitStocks.Length > 0)
                {
                    Program.DBManager.DeleteAll<WaitStockData>();
                    List<WaitStockData> stockDatas = new List<WaitStockData>();
                    foreach (InterfaceService.WaitStockInfo waitStock in waitStocks)
                    {
                        stockDatas.Add(new WaitStockData { stockId = waitStock.stockId, stockName = waitStock.stockName });
                    }
                    Program.DBManager.Insert(stockDatas);
                    
                    RecordManager.LogInformation("库房信息下载成功..." + stockDatas.Count);
                    MessageBoxTips.ShowTips("库房信息下载成功..." + stockDatas.Count);
                }
                else
                {
                    RecordManager.LogInformation("库房信息下载失败..." + message);
                    MessageBoxTips.ShowTips("库房信息下载失败...");
                }

                RecordManager.LogInformation("同步下载待分拣血浆信息.");
                // The plasma download reuses the `message` variable from the stock call, so the
                // message logged on failure is this call's message.
                InterfaceService.PlasmaData[] plasmas = InterfaceService.DownloadWaitSelectPlasmaData(Program.Parameter.WebserviceUrl, Program.Parameter.Token, out message);
                if (plasmas != null && plasmas.Length > 0)
                {
                    foreach (InterfaceService.PlasmaData plasma in plasmas)
                    {
                        PlasmaBacth batch = new PlasmaBacth
                        {
                            batchNo = plasma.batchNo,
                            codePlasma = plasma.codePlasma,
                            selectType = plasma.selectType,
                            totalPlasma = plasma.totalPlasma,
                            totalMeetPlasma = plasma.totalMeetPlasma,
                            totalUnMeetPlasma = plasma.totalUnMeetPlasma,
                            plasmaSelectReadyDate = plasma.plasmaSelectReadyDate,
                        };
                       
                        // A batch whose `batchNo` already exists locally is skipped entirely, so
                        // re-syncing does not duplicate batches or their plasma rows.
                        if (Program.DBManager.Select<PlasmaBacth>(a => a.batchNo == plasma.batchNo).Count <= 0)
                        {
                            Program.DBManager.Insert(batch);
                            RecordManager.LogInformation("挑浆准备号:" + batch.batchNo + ";血浆总数:" + batch.totalPlasma + ";的数据开始导入。");
                            List<PlasmaData> datas = new List<PlasmaData>();
                            // Flattens a new batch into one `PlasmaData` row per plasma. Each row
                            // carries the batch fields, its sub-batch fields and its own fields.
                            // Example: two sub-batches holding 3 and 4 plasmas give 7 rows. A
                            // sub-batch with null or empty plasmas adds no rows.
                            if (plasma.plasmaBatchs != null && plasma.plasmaBatchs.Count > 0)
                            {
                                foreach (var plasmaBatch in plasma.plasmaBatchs)
                                {
                                    if (plasmaBatch.plasmas != null && plasmaBatch.plasmas.Count > 0)
                                    {
                                        foreach (var plasmaItem in plasmaBatch.plasmas)
                                        {
                                            PlasmaData data = new PlasmaData
                                            {
                                                batchNo = plasma.batchNo,
                                                codePlasma = plasma.codePlasma,
                                                selectType = plasma.selectType,
                                                totalPlasma = plasma.totalPlasma,
                                                totalMeetPlasma = plasma.totalMeetPlasma,
                                                totalUnMeetPlasma = plasma.totalUnMeetPlasma,
                                                plasmaSelectReadyDate = plasma.plasmaSelectReadyDate,

                                                plasmaBatchNo = plasmaBatch.plasmaBatchNo,
                                                stationId = plasmaBatch.stationId,
                                                plasmaCount = plasmaBatch.plasmaCount,
                                                plasmaNo = plasmaItem.plasmaNo,
                                                bloodId = plasmaItem.bloodId,
                                                donorName = plasmaItem.donorName,
                                                boxNo = plasmaItem.boxNo,
                                                plasmaType = plasmaItem.codePlasma,
                                                codeAntiBody = plasmaItem.codeAntiBody,
                                                inYear = plasmaItem.inYear,
                                                type = plasmaItem.type,
                                                quarantineMeetState = plasmaItem.quarantineMeetState
                                            };
                                            datas.Add(data);
                                        }
                                    }
                                }
                                Program.DBManager.Insert(datas);
                            }
                        }
                        // This completion line is logged for every downloaded batch, including
                        // batches skipped as already present.
                        RecordManager.LogInformation("挑浆准备号:" + batch.batchNo + ";血浆总数:" + batch.totalPlasma + ";的数据导入完成。");
                    }
                    Cursor.Current = Cursors.Default;
                    // Refreshes the batch grid through `Invoke` after a non-empty import, passing
                    // along this click's sender and arguments.
                    Invoke(new Action(() =>
                    {
                        DButtonPlamaSelect_Click(sender, e);
                    }));
                    RecordManager.LogInformation("待分拣血浆信息下载成功...");
                    MessageBoxTips.ShowTips("待分拣血浆信息下载成功...");
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    RecordManager.LogInformation("待分拣血浆信息下载失败..." + message);
                    MessageBoxTips.ShowTips("待分拣血浆信息下载失败...");
                }
            });
        }

        private void DButtonPlamaSelect_Click(object sender, EventArgs e)
        {
            // Only the query type is required. An empty search text is still passed to the
            // filtered queries.
            if (dComboBoxPlasmaType.Text.Length == 0)
            {
                MessageBoxTips.Show("请选择查询类型！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string strContent = dTextBoxContent.Text;
            // Uses the same index-to-enum mapping as the lookup button. An index that matches no
            // case leaves `plasmas` null.
            EQueryDataType eQueryDataType = (EQueryDataType)Enum.Parse(typeof(EQueryDataType), dComboBoxPlasmaType.SelectedIndex.ToString());

            List<PlasmaBacth> plasmas = null;
            // Columns are cleared and rebuilt on every query. `DataSource` is assigned only when
            // `plasmas` is not null.
            dGridListPlasmaBatch.Columns.Clear();
            switch (eQueryDataType)
            {
                case EQueryDataType.All:
                    plasmas = Program.DBManager.Select<PlasmaBacth>();
                    break;
                case EQueryDataType.BatchNo:
                    plasmas = Program.DBManager.Select<PlasmaBacth>(a => a.batchNo.Contains(strContent));
                    break;
                case EQueryDataType.CodePlasma:
                    plasmas = Program.DBManager.Select<PlasmaBacth>(a => a.codePlasma.Contains(strContent));
                    break;
                case EQueryDataType.SelectType:
                    plasmas = Program.DBManager.Select<PlasmaBacth>(a => a.selectType.Contains(strContent));
                    break;
            }

            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "挑浆准备号", DataPropertyName = "batchNo", Width = 150, ItemType = ControlType.Text });
            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "血浆类型", DataPropertyName = "codePlasma", Width = 150, ItemType = ControlType.Text });
            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "投产类型", DataPropertyName = "selectType", Width = 150, ItemType = ControlType.Text });
            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "血浆总数", DataPropertyName = "totalPlasma", Width = 150, ItemType = ControlType.Text });
            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "满足检疫期数量", DataPropertyName = "totalMeetPlasma", Width = 150, ItemType = ControlType.Text });
            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "不满足检疫期数量", DataPropertyName = "totalUnMeetPlasma", Width = 150, ItemType = ControlType.Text });
            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "挑浆准备完成日期", DataPropertyName = "plasmaSelectReadyDate", Width = 150, ItemType = ControlType.Text });
            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "已分拣数量", DataPropertyName = "plasmaSelectCount", Width = 150, ItemType = ControlType.Text });
            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "已上传数量", DataPropertyName = "plasmaUploadCount", Width = 150, ItemType = ControlType.Text });
            // The operation column draws its cells with `GridListUpLoadDelete`. The row objects
            // built below have no `Operation` property.
            dGridListPlasmaBatch.Columns.Add(new DSkinGridListColumn { Name = "操作", DataPropertyName = "Operation", Width = 150, CellTemplate = typeof(GridListUpLoadDelete) });
            if (plasmas != null)
            {
                List<object> result = new List<object>();
                foreach (var item in plasmas)
                {
                    // Builds one anonymous row per batch. A `selectType` of "PD" shows the
                    // production label; any other value, including null, shows the non-production
                    // label. Each row runs two queries against `SortRecord`: all records of the
                    // batch, and those with `UpLoadState` true. For example, 10 records with 4
                    // uploaded show 10 and 4, and N batches cost 2N queries.
                    result.Add(new { item.batchNo, item.codePlasma, selectType = item.selectType == "PD" ? "投产" : "非生产", item.totalPlasma, item.totalMeetPlasma, item.totalUnMeetPlasma,
                        plasmaSelectCount = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == item.batchNo).Count(),
                        plasmaUploadCount = Program.DBManager.Instance.Select<SortRecord>().Where(a => a.batchNo == item.batchNo && a.UpLoadState == true).Count(),
                        item.plasmaSelectReadyDate });
                }
                dGridListPlasmaBatch.DataSource = result;
            }
        }

        private void DButtonPlamaReset_Click(object sender, EventArgs e)
        {
            // Resets the type to index 0 and clears the search text, then reruns the query with
            // those values.
            dComboBoxPlasmaType.SelectedIndex = 0;
            dTextBoxContent.Text = string.Empty;

            DButtonPlamaSelect_Click(sender, e);
        }
    }
}
