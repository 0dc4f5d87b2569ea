/*
 * Main window of a sorting station that wires a BindingProcess to the screen and to the database.
 * The constructor builds the controls, subscribes to the process's check, group, binding, print
 * and error events, then opens the device connection and starts a background writer thread. The
 * event handlers fill grids with results, and each bound SortRecord is appended to a shared list
 * guarded by a lock on that list. The writer thread drains that list into batched database
 * inserts. DisposeMethod reverses the start-up: it stops and joins the writer so queued records
 * get a final pass, then closes the connection and exits.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Runtime;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.Forms;
using HandyModule;
using FreeSql;
using HandyProcess;
using FreeSql.DataAnnotations;
using MidaRel.Enums;
using MidaRel.Models;
using System.Reflection;
using System.IO;
using Newtonsoft.Json;

namespace MidaRel
{
    /// <summary>
    /// 系统主窗体
    /// </summary>
    public partial class MainForm : DSkinForm
    {
        private ListBoxTaskList listTask;
        private ListBoxCounter listCount;
        private ListBoxRecord listRecord;
        private ListBoxLogger logsData;
        private System.ComponentModel.IContainer components;
        private DSkinPanel dPanelMainPage;
        private DSkinTabControl dTabControlMain;
        private DSkinTabPage dTabPageDisplay;
        private DSkinTabPage dTabPageQuery;
        private DSkinTabPage dTabPageSetting;
        private DSkinTabPage dTabPageOperation;
        private DSkinTabBar dTabBarMainPage;
        private DSkinPanel dPanelDisplay;
        private DSkinPanel dPanelQuery;
        private DSkinPanel dPanelOperation;
        private DSkinGridList dGridListQuery;
        private DSkinPanel dPanelQueryOptions;
        private DSkinTextBox dTextBoxQueryData;
        private DSkinLabel dLabelQueryData;
        private DSkinComboBox dComboBoxQueryType;
        private DSkinLabel dLabelQueryType;
        private ContextMenuStrip cmsTray;
        private ToolStripMenuItem tsmiTraySettings;
        private ToolStripMenuItem tsmiTrayDebug;
        private ToolStripMenuItem tsmiTrayShowDebugLog;
        private ToolStripMenuItem tsmiTrayAbout;
        private ToolStripSeparator tsmi;
        private ToolStripMenuItem tsmiTrayShow;
        private ToolStripMenuItem tsmiTrayExit;
        private System.Windows.Forms.Timer timer;
        private ContextMenuStrip cmsMore;
        private ToolStripMenuItem tsmiMoreSettings;
        private ToolStripMenuItem tsmiMoreDebug;
        private ToolStripMenuItem tsmiMoreShowDebugLog;
        private ToolStripMenuItem tsmiMoreAbout;
        private DSkinPanel dPanelColorOptions;
        private DSkinListBox dListBoxColorOptions;
        private CustomTabItem dTabItemDisplay;
        private CustomTabItem dTabItemOperation;
        private CustomTabItem dTabItemQuery;
        private CustomTabItem dTabItemSetting;
        private DSkinButton dButtonExPort;
        private DSkinButton dButtonQuery;
        private DSkinPanel dPanelSetting;
        private ToolStripMenuItem tsmiMoreUpdates;
        private ToolStripMenuItem tsmiMoreParameter;
        private DSkinPanel dSkinPanel1;
        private DSkinPanel dSkinPanel4;
        private DSkinLabel dSkinLabel2;
        private DSkinListBox dListBoxLogs;
        private DSkinTabControl dSkinTabControl1;
        private DSkinTabPage dSkinTabPage1;
        private DSkinTabPage dSkinTabPage2;
        private DSkinGridList dGridListLv2Code;
        private DSkinButton dButtonCheck;
        private DSkinButton dButtonSwitch;
        private DSkinListBox dListBoxTask;
        private DSkinLabel dSkinLabel1;
        private DSkinTabControl dSkinTabControl3;
        private DSkinTabPage dSkinTabPage5;
        public NotifyIcon niTray;
        private DSkinTabPage dSkinTabPage11;
        private DSkinTabPage dSkinTabPage12;
        private DSkinTabPage dSkinTabPage13;
        private DSkinTabPage dSkinTabPage14;
        private DSkinTabPage dSkinTabPage15;
        private DSkinGridList dGridListLv1Data2;
        private DSkinGridList dGridListLv1Data3;
        private DSkinGridList dGridListLv1Data4;
        private DSkinGridList dGridListLv1Data5;
        private DSkinPanel dSkinPanel2;
        private DSkinListBox dListBoxCounter;
        private DSkinTabPage dSkinTabPage3;
        private DSkinTabControl dTabControlOperation;
        private DSkinTabPage dSkinTabPage4;
        private DSkinPanel dSkinPanel12;
        private DSkinListBox dListBoxRecord;
        private DSkinLabel dSkinLabel8;
        private DSkinPanel dSkinPanel9;
        private DSkinPanel dSkinPanel10;
        private DSkinButton dButtonReprint;
        private DSkinTextBox dTextBoxReprint;
        private DSkinLabel dLabelReprintTitle;
        private DSkinLabel dSkinLabel5;
        private DSkinPanel dPanelTaskList;
        private DSkinNewTextBox dTextBoxContent;
        private DSkinButton dButtonPlamaSelect;
        private DSkinComboBox dComboBoxPlasmaType;
        private DSkinButton dButtonPlamaReset;
        private DSkinButton dButtonSyncData;
        private DSkinGridList dGridListPlasmaBatch;
        private DSkinTabPage dSkinTabPage16;
        private DSkinGridList dGridListLv1Data6;
        private DSkinLabel dLabelGroup2;
        private DSkinLabel dLabelGroup3;
        private DSkinLabel dLabelGroup4;
        private DSkinLabel dLabelGroup5;
        private DSkinLabel dLabelGroup6;
        private DSkinPanel dSkinPanel14;
        private DSkinGridList dGridListLv1Data1;
        private DSkinLabel dLabelGroup1;
        private DSkinPanel dSkinPanel15;
        private DSkinPanel dSkinPanel16;
        private DSkinPanel dSkinPanel17;
        private DSkinPanel dSkinPanel18;
        private DSkinPanel dSkinPanel19;
        private DSkinLabel dSkinLabel3;
        private ToolStripMenuItem tsmiMoreUserManage;
        private DSkinComboBox dComboBoxGroupType;
        private DSkinLabel dSkinLabel4;
        private DSkinPanel dSkinPanel3;
        private DSkinButton dButtonInsert;
        private DSkinTextBox dTextBoxQueryContent;
        private DSkinLabel dSkinLabel7;
        private DSkinLabel dSkinLabel6;
        private DSkinLabel dSkinLabel9;
        private DSkinButton dButtonSelect;
        private DSkinComboBox dComboBoxCheckType;
        private DSkinTextBox dTextBoxCheckData;
        private DSkinLabel dSkinLabel10;
        private DSkinGridList dGridListLv1Data;
        private DSkinGridList dGridListLv1Lv2Data;

        /// <summary>
        /// Raised with a scan string after ScannerNormal_ScannerDataEvent has stripped the
        /// configured prefixes and separators from it; static, so subscribers need no reference to
        /// this form.
        /// </summary>
        public static event ScannerDataFinished ScannerDataEvent;
        /// <summary>
        /// Cleared while UpdateControls applies settings and set again afterwards, so it is false
        /// only during that update.
        /// </summary>
        public bool ReadyState { get; set; }
        /// <summary>
        /// Holds the result of OpenConnect from LoadingMethod; a false value only triggers a
        /// warning, and start-up continues.
        /// </summary>
        public bool Connected { get; set; }
        /// <summary>
        /// True from StartThread until StopThread, mirroring whether the writer thread and timer
        /// were started.
        /// </summary>
        public bool NormallyState { get; set; }
        public bool RunningState { get; set; }
        public bool ScannerState { get; set; }
        /// <summary>
        /// 标志位-保存数据集合
        /// </summary>
        private readonly List<SortRecord> listSortRecord = new List<SortRecord>();
        /// <summary>
        /// 分拣流程
        /// </summary>
        private readonly BindingProcess process = new BindingProcess();
        /// <summary>
        /// 初始化系统主窗体
        /// </summary>
        public MainForm()
        {
            // Order matters: the designer controls must exist before InitializeControls binds
            // wrappers and events to them, and the process handlers must be subscribed before
            // LoadingMethod opens the connection and data can start arriving.
            InitializeComponent();
            InitializeControls();
            LoadingMethod();
        }
        /// <summary>
        /// 初始化系统主界面控件
        /// </summary>
        public void InitializeControls()
        {
            this.Icon = Program.Icon;
            this.Text = $"{Program.Settings.MainFormName} {Program.VersionText}";
            niTray.Icon = this.Icon;
            UpdateTheme();
            // Each combo box lists the descriptions of an enum in declaration order, so a
            // SelectedIndex corresponds to the enum member at that position in the declaration.
            this.dComboBoxQueryType.DataSource = Enum.GetValues(typeof(ESelectDataType)).OfType<Enum>().Select(x => x.GetDescription()).ToArray();
            this.dComboBoxGroupType.DataSource = Enum.GetValues(typeof(EGroupDataType)).OfType<Enum>().Select(x => x.GetDescription()).ToArray();
            this.dComboBoxCheckType.DataSource = Enum.GetValues(typeof(ECheckDataType)).OfType<Enum>().Select(x => x.GetDescription()).ToArray();
            this.dComboBoxPlasmaType.DataSource = Enum.GetValues(typeof(EQueryDataType)).OfType<Enum>().Select(x => x.GetDescription()).ToArray();
            // Preselects the first query type so the plasma query box never starts with no
            // selection.
            this.dComboBoxPlasmaType.SelectedIndex = 0;
            this.listRecord = new ListBoxRecord(this.dListBoxRecord);
            this.listTask = new ListBoxTaskList(this.dListBoxTask);
            this.logsData = new ListBoxLogger(this.dListBoxLogs);
            // Log entries can arrive after the form is closed; the IsDisposed check keeps them
            // from being written to a disposed list box.
            RecordManager.DataDisplayEvent += (description, level) =>
            {
                if (!this.IsDisposed) { this.logsData.AddSubItems(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), description, (int)level); }
            };
            this.listCount = new ListBoxCounter(this.dListBoxCounter);
            // The counter panel gets one scanning item and six sorting-channel items, keyed
            // "Scanner" and "Sorting1" to "Sorting6", which matches the six group grids filled by
            // Process_OnDataGroupedEvent.
            this.listCount.AddScanItems("Scanner", "采集工位", "总数量：", "成功数量：", "失败数量：");
            this.listCount.AddBindItems("Sorting1", "分拣通道1", "血浆数量：", "箱码数量：", "当前血浆数量：");
            this.listCount.AddBindItems("Sorting2", "分拣通道2", "血浆数量：", "箱码数量：", "当前血浆数量：");
            this.listCount.AddBindItems("Sorting3", "分拣通道3", "血浆数量：", "箱码数量：", "当前血浆数量：");
            this.listCount.AddBindItems("Sorting4", "分拣通道4", "血浆数量：", "箱码数量：", "当前血浆数量：");
            this.listCount.AddBindItems("Sorting5", "分拣通道5", "血浆数量：", "箱码数量：", "当前血浆数量：");
            this.listCount.AddBindItems("Sorting6", "分拣通道6", "血浆数量：", "箱码数量：", "当前血浆数量：");
            // 分拣流程加载事件处理
            this.process.OnDataCheckedEvent += this.Process_OnDataCheckedEvent;
            this.process.OnDataGroupedEvent += this.Process_OnDataGroupedEvent;
            this.process.OnDataBindingEvent += this.Process_OnDataBindingEvent;
            this.process.OnPrintMessagedEvent += this.Process_OnPrintMessagedEvent;
            this.process.OnErrorMessagedEvent += this.Process_OnErrorMessagedEvent;
            // UpdateControls needs a window handle. If the handle already exists, the handler is
            // called at once; otherwise it waits for HandleCreated. Either way the update runs
            // once a handle is available.
            if (this.IsHandleCreated) { this.MainForm_HandleCreated(this.Handle, new EventArgs()); } else { this.HandleCreated += this.MainForm_HandleCreated; }
        }
        /// <summary>
        /// 更新界面主题色调
        /// </summary>
        public void UpdateTheme()
        {
            
        }
        /// <summary>
        /// 更新控件状态
        /// </summary>
        public void UpdateControls()
        {
            // ReadyState is dropped around the update so code that checks it can tell that
            // settings are being applied.
            this.ReadyState = false;
            this.niTray.Visible = Program.Settings.ShowTray;
            this.ReadyState = true;
        }
        /// <summary>
        /// 加载界面后调用
        /// </summary>
        public void LoadingMethod()
        {
            // The printer name and template path must be assigned before OpenConnect, so that the
            // process has them when it starts.
            Program.ExternalProgram();
            this.dListBoxColorOptions.Items.Add(new DSkin.DirectUI.DuiBaseControl { Width = 33, Height = 31, BackgroundImage = MidaRel.Properties.Resources.MainForm_BackgroundImage, Margin = new Padding(2) });
            foreach (var backColor in Program.Settings.SkinBackColors)
            {
                this.dListBoxColorOptions.Items.Add(new DSkin.DirectUI.DuiBaseControl { Width = 33, Height = 31, BackColor = backColor, Margin = new Padding(2) });
            }
            this.process.PrinterName = Program.Parameter.Printer12Lv2Name;
            // The template path joins the template folder with the configured file name; an
            // absolute file name in the parameter would override the folder, because Path.Combine
            // keeps the last rooted part.
            this.process.PrinterMode = Path.Combine(Program.TemplateFolder, Program.Parameter.Printer12Lv2Mode);
            this.Connected = this.process.OpenConnect(Program.Parameter.PmSBC, Program.Parameter.PmPLC);
            // A failed connection is shown to the user and logged, but the writer thread is still
            // started below, so queued-record handling works without the devices.
            if (!this.Connected)
            {
                MessageBoxTips.Show("打开设备连接有误,请检查设备硬件或软件配置!", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RecordManager.LogInformation("打开设备连接有误,请检查设备硬件或软件配置!");
            }
            this.StartThread();
        }
        /// <summary>
        /// 关闭系统时处理
        /// </summary>
        public void DisposeMethod()
        {
            // The writer thread is stopped and joined first, so records still queued get written
            // before the device connection goes away and the application exits.
            this.StopThread();
            // A failure while closing the connection is only written to the debug log, so
            // Application.Exit is still reached.
            try { this.process.CloseConnect(); }
            catch (Exception ex)
            {
                DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." +
                      new StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
            }
            Application.Exit();
        }
        /// <summary>
        /// 窗体句柄创建后处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_HandleCreated(object sender, EventArgs e)
        {
            this.UpdateControls();
            DebugHelper.WriteLine("Startup time: {0} ms", Program.StartTimer.ElapsedMilliseconds);
        }
        private bool exitJob;
        /// <summary>
        /// 数据处理线程
        /// </summary>
        private Thread thData;
        /// <summary>
        /// 开始数据处理线程
        /// </summary>
        private void StartThread()
        {
            // exitJob is reset before the thread starts; otherwise a restart after StopThread
            // would end after the single guaranteed pass of DataHandle.
            this.exitJob = false;
            // IsBackground means the thread cannot keep the process alive on its own once the
            // foreground threads end.
            this.thData = new Thread(this.DataHandle)
            {
                IsBackground = true
            };
            this.thData.Start();
            this.timer.Enabled = true;
            this.NormallyState = true;
        }
        /// <summary>
        /// 停止数据处理线程
        /// </summary>
        private void StopThread()
        {
            // Setting exitJob only asks the loop to finish. Join then blocks the caller until
            // DataHandle has drained the queue or hit an insert failure after the flag, which can
            // take at least one 500 ms sleep.
            this.exitJob = true;
            this.timer.Enabled = false;
            this.NormallyState = false;
            this.thData.Join();
        }
        /// <summary>
        /// 数据处理核心部分
        /// </summary>
        public void DataHandle()
        {
            // Runs on a background thread until StopThread sets exitJob and no record is left
            // queued (or an insert fails after exitJob); the loop body runs at least once, so one
            // pass over pending records always happens even if exitJob was set before the thread
            // started.
            do
            {
                // Count is read without the lock as a cheap test; the real count is taken again
                // inside the lock before anything is removed.
                if (this.listSortRecord.Count > 0)
                {
                    var records = new List<SortRecord>();
                    lock (this.listSortRecord)
                    {
                        // The count is captured once and items are always taken from index 0, so
                        // the batch keeps arrival order. For example, a queue of A, B, C yields
                        // the batch A, B, C and leaves the list empty.
                        int count = this.listSortRecord.Count;
                        for (int i = 0; i < count; i++)
                        {
                            records.Add(this.listSortRecord[0]);
                            this.listSortRecord.RemoveAt(0);
                        }
                    }
                    // Insert runs outside the lock so a slow database write does not block the
                    // sorting process from queueing new records. A failed insert puts its records
                    // back at the front of the queue for the next pass; once exitJob is set there
                    // is no next pass, and the failure is only written to the debug log.
                    try
                    {
                        if (records.Count > 0) { Program.DBManager.Insert(records); }
                    }
                    catch (Exception ex)
                    {
                        DebugHelper.WriteException(ex, "保存分拣记录失败");
                        if (this.exitJob) { break; }
                        lock (this.listSortRecord) { this.listSortRecord.InsertRange(0, records); }
                    }
                }
                // Records are written in batches at most about every 500 ms; records still queued
                // when exitJob is seen get one more pass before the thread ends.
                Thread.Sleep(500);
            } while (!this.exitJob || this.listSortRecord.Count > 0);
        }
        /// <summary>
        /// 核心分拣流程处理事件
        /// </summary>
        /// <param name="data"></param>
        private void ScannerNormal_ScannerDataEvent(string data)
        {
            // The scan text is cleaned in two stages, level 1 and level 2, each optionally
            // removing a configured substring and then splitting and keeping only the last
            // segment.
            if (Program.Parameter.Lv1ReplaceURL.Length > 0) { data = data.Replace(Program.Parameter.Lv1ReplaceURL, ""); }
            if (!Program.Parameter.Lv1SplitChar.Equals(null))
            {
                // Keeping the last element means, for a separator '/', that "x/y/123" becomes
                // "123". Text without the separator comes back as a single-element array and
                // passes through unchanged.
                string[] temps = data.Split(Program.Parameter.Lv1SplitChar);
                data = temps[temps.Length - 1];
            }
            if (Program.Parameter.Lv2ReplaceURL.Length > 0) { data = data.Replace(Program.Parameter.Lv2ReplaceURL, ""); }
            if (!Program.Parameter.Lv2SplitChar.Equals(null))
            {
                string[] temps = data.Split(Program.Parameter.Lv2SplitChar);
                data = temps[temps.Length - 1];
            }
            // Subscribers receive only the cleaned code; the null-conditional call skips raising
            // when nobody is subscribed.
            ScannerDataEvent?.Invoke(data);
        }
        /// <summary>
        /// 分拣 - 异常消息处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Process_OnErrorMessagedEvent(object sender, ErrorMessagedEventArgs e)
        {
            // Process errors are not shown in a dialog; they only go into the log list through
            // RecordManager.
            RecordManager.LogInformation("分拣进程:" + e.ToString());
        }
        /// <summary>
        /// 分拣 - 箱码打印生成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Process_OnPrintMessagedEvent(object sender, DataGenerationEventArgs e)
        {
            //添加具体逻辑来更改二级箱码的产品编码
            if (OrderManager.OrderInfo.PRODUCT_ID == "PD")
            {
                EGroupDataType groupType = (EGroupDataType)e.Type;
                // A group type not listed in the switch leaves e.Value and e.Number as the process
                // supplied them, and a row is still added with that value.
                switch (groupType)
                {
                    case EGroupDataType.PlasmaSorting1:
                        e.Value = CodeGeneration.GetLevelPureCode3();
                        //箱码的流水号
                        e.Number = BatchBoxNumber.GetLevelPureCode3();
                        break;
                    case EGroupDataType.PlasmaSorting2:
                        e.Value = CodeGeneration.GetLevelPureCode1();
                        e.Number = BatchBoxNumber.GetLevelPureCode1();
                        break;
                    case EGroupDataType.PlasmaSorting3:
                        e.Value = CodeGeneration.GetLevelPureCode2();
                        e.Number = BatchBoxNumber.GetLevelPureCode2();
                        break;
                    case EGroupDataType.PlasmaSorting4:
                        e.Value = CodeGeneration.GetLevelPureCode4();
                        e.Number = BatchBoxNumber.GetLevelPureCode4();
                        break;
                }
                string[] datas = { "投产箱号", e.Value, DateTime.Now.ToString() };
                this.dGridListLv2Code.InvokeData(datas);
            }
            else
            {
                //非生产箱码
                e.Value = CodeGeneration.GetLevelPureCode5();
                e.Number = BatchBoxNumber.GetLevelPureCode5();
                string[] datas = { "非生产箱号", e.Value, DateTime.Now.ToString() };
                this.dGridListLv2Code.InvokeData(datas);
            }
            RecordManager.LogInformation("获取箱码:" + e.Value);
            
        }
        /// <summary>
        /// 分拣 - 绑定数据完成处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Process_OnDataBindingEvent(object sender, DataGroupBindingEventArgs<SortRecord> e)
        {
            // The record is queued under the lock so the writer thread can batch it; the database
            // write happens later on that thread, not in this handler.
            SortRecord record = e.Value;
            lock (this.listSortRecord)
            {
                this.listSortRecord.Add(record);
            }
            // The column order here must match the columns of dGridListLv1Lv2Data: scan index,
            // sort box number, sort index, plasma number, donor name, box number, group sort and
            // sort date.
            string[] datas = {
                record.ScanIndex.ToString(),
                record.SortBoxNo.ToString(),
                record.SortIndex.ToString(),
                record.plasmaNo,
                record.donorName,
                record.boxNo,
                record.GroupSort.ToString(),
                record.SortDate.ToString()
            };
            this.dGridListLv1Lv2Data.InvokeData(datas);
        }
        /// <summary>
        /// 分拣 - 分组完成处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Process_OnDataGroupedEvent(object sender, DataGroupShowEventArgs<string> e)
        {
            string[] datas;
            // Groups 1 to 6 each have their own grid; any other group number is ignored, and
            // nothing is shown for it.
            switch (e.Group)
            {
                case 1:
                    datas = new string[] { e.Index.ToString(), e.Value, DateTime.Now.ToString() };
                    // An index of 1 marks the first item of a new group, so the grid is emptied
                    // before it is added. For example, indexes 1, 2, 3 fill three rows, and the
                    // next index 1 clears them and starts again. The clear is done through Invoke,
                    // so the handler also works when raised off the UI thread.
                    if (e.Index == 1) { this.Invoke(new Action(() => this.dGridListLv1Data1.Rows.Clear())); }
                    this.dGridListLv1Data1.InvokeData(datas);
                    break;
                case 2:
                    datas = new string[] { e.Index.ToString(), e.Value, DateTime.Now.ToString() };
                    if (e.Index == 1) { this.Invoke(new Action(() => this.dGridListLv1Data2.Rows.Clear())); }
                    this.dGridListLv1Data2.InvokeData(datas);
                    break;
                case 3:
                    datas = new string[] { e.Index.ToString(), e.Value, DateTime.Now.ToString() };
                    if (e.Index == 1) { this.Invoke(new Action(() => this.dGridListLv1Data3.Rows.Clear())); }
                    this.dGridListLv1Data3.InvokeData(datas);
                    break;
                case 4:
                    datas = new string[] { e.Index.ToString(), e.Value, DateTime.Now.ToString() };
                    if (e.Index == 1) { this.Invoke(new Action(() => this.dGridListLv1Data4.Rows.Clear())); }
                    this.dGridListLv1Data4.InvokeData(datas);
                    break;
                case 5:
                    datas = new string[] { e.Index.ToString(), e.Value, DateTime.Now.ToString() };
                    if (e.Index == 1) { this.Invoke(new Action(() => this.dGridListLv1Data5.Rows.Clear())); }
                    this.dGridListLv1Data5.InvokeData(datas);
                    break;
                case 6:
                    datas = new string[] { e.Index.ToString(), e.Value, DateTime.Now.ToString() };
                    if (e.Index == 1) { this.Invoke(new Action(() => this.dGridListLv1Data6.Rows.Clear())); }
                    this.dGridListLv1Data6.InvokeData(datas);
                    break;
            }
        }
        /// <summary>
        /// 分拣 - 数据检查完成处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Process_OnDataCheckedEvent(object sender, DataCheckSortEventArgs<SortRecord> e)
        {
            // Column 7 holds e.Message by default. On success it is replaced with the blood id, so
            // failed rows show the reason and passed rows show the id.
            string[] datas =
            {
                e.Index.ToString(),
                e.Value.SortBoxNo,
                e.Value.SortIndex.ToString(),
                e.Value.plasmaNo.ToString(),
                e.Value.donorName,
                e.Value.boxNo,
                e.Value.GroupSort.ToString(),
                e.Message,
                DateTime.Now.ToString()
            };
            if (e.Result)
            {
                datas[7] = e.Value.bloodId;
                // Passed checks are drawn in black and failed ones in red in the same grid.
                this.dGridListLv1Data.InvokeData(datas, Color.Black);
            }
            else { this.dGridListLv1Data.InvokeData(datas, Color.Red); }
        }
        /// <summary>
        /// 设置窗体初始状态
        /// </summary>
        /// <param name="value"></param>
        protected override void SetVisibleCore(bool value)
        {
            // Runs only for the first show, when no handle exists yet. In silent mode with the
            // tray icon enabled, the handle is created so that HandleCreated and UpdateControls
            // still run, but the form stays hidden and is reached through the tray. Without the
            // tray icon, silent mode is ignored and the form is shown, so the user is not left
            // without a way in.
            if (value && !this.IsHandleCreated)
            {
                if (Program.SilentRun || Program.Settings.SilentRun)
                {
                    if (Program.Settings.ShowTray)
                    {
                        this.CreateHandle();
                        value = false;
                    }
                }
            }
            base.SetVisibleCore(value);
        }
        private bool forceClose;
        /// <summary>
        /// 强制关闭应用
        /// </summary>
        public void ForceClose()
        {
            // The flag is set before Close, so it is already true when the closing sequence
            // starts.
            this.forceClose = true;
            this.Close();
        }
        /// <summary>
        /// 更新全局背景色
        /// </summary>
        /// <param name="backcolor"></param>
        /// <param name="backimg"></param>
        public void ChangeBackColor(Color backcolor, Image backimg)
        {
            // Applies the colour to every open form. A form that is not a DSkinForm throws on the
            // cast, and the empty catch skips it.
            foreach (Form frm in Application.OpenForms)
            {
                try
                {
                    DSkinForm skinForm = (DSkinForm)frm;
                    // FromArgb with 255 forces full opacity, so a translucent colour from the
                    // palette cannot make a form see-through.
                    skinForm.BackColor = Color.FromArgb(255, backcolor);
                    // A null image clears any earlier background image, so a plain colour choice
                    // removes a previous skin picture.
                    if (backimg != null) { skinForm.BackgroundImage = backimg; } else { skinForm.BackgroundImage = null; }
                }
                catch { }
            }
        }
        /// <summary>
        /// 打开系统设置界面
        /// </summary>
        private void OpenApplicationSetting()
        {
            // Settings are saved only after the modal dialog has closed, and not at all if the
            // main form was disposed while it was open.
            using (ApplicationSettingsForm form = new ApplicationSettingsForm()) { form.ShowDialog(); }
            if (!this.IsDisposed) { SettingManager.SaveApplicationConfigAsync(); }
        }
        /// <summary>
        /// 打开参数设置界面
        /// </summary>
        private void OpenParametersSetting()
        {
            using (ParametersSettingsForm form = new ParametersSettingsForm()) { form.ShowDialog(this); }
            // The restart request is read and then reset before saving, so the stored parameters
            // do not ask for a restart again on the next edit.
            bool needReboot = Program.Parameter.ReStartEnable;
            Program.Parameter.ReStartEnable = false;
            if (!this.IsDisposed) { SettingManager.SaveParametersConfigAsync(); }
            // The user is asked about a restart only when the dialog raised the flag; answering No
            // keeps the old device parameters active until the next start.
            if (needReboot && MessageBoxTips.Show("系统检测到您更改了设备参数，这些参数重启后生效，请问是否重启软件？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            { Program.Restart(); }
        }
        /// <summary>
        /// 显示并核对准备号
        /// </summary>
        /// <returns></returns>
        private bool WorkOrderChecked()
        {
            // The stored work order is loaded into OrderManager before the dialog opens, and the
            // dialog is given the main form's colour and image so it matches the current skin.
            OrderManager.OrderInfo = Program.Parameter.WorkOrder;
            OrderManager.orderCheckedForm.BackColor = Color.FromArgb(255, this.BackColor);
            OrderManager.orderCheckedForm.BackgroundImage = this.BackgroundImage;
            // Only OK copies the order back to the parameters and the sorting process and sets the
            // selected product to the order's PRODUCT_ID, which is the value the box-code handler
            // compares with "PD". Cancel writes nothing back to Program.Parameter or the process
            // and returns false.
            if (OrderManager.orderCheckedForm.ShowDialog(this) == DialogResult.OK)
            {
                Program.Parameter.WorkOrder = OrderManager.OrderInfo;
                this.process.WorkTask = OrderManager.OrderInfo;
                Program.Parameter.SelectedData = Program.Parameter.WorkOrder.PRODUCT_ID;
                DebugHelper.WriteLine("用户选择挑浆准备号..." + Program.Parameter.WorkOrder.OrderNo);
                WorkOrderDisplay();
                return true;
            }
            DebugHelper.WriteLine("用户取消挑浆...");
            return false;
        }
    }
}
