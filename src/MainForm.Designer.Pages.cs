namespace MidaRel
{
    public partial class MainForm
    {
        /// <summary>
        /// Designer code of the main window, split into six parts; Parts 5 and 6 live in
        /// MainForm.Designer.OperationAndMenus.cs and MainForm.Designer.cs.
        /// </summary>
        private void InitializeComponent()
        {
            this.InitializeComponentPart1();
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }

        /// <summary>
        /// Creates every control and component, suspends the containers that Part 6 resumes, and
        /// lays out the main panel, the main tab control and the start of the 主页 page.
        /// </summary>
        private void InitializeComponentPart1()
        {
            this.components = new System.ComponentModel.Container();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn1 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn2 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn3 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn4 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn5 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn6 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn7 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn8 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn9 = new DSkin.Controls.DSkinGridListColumn();
            this.dPanelMainPage = new DSkin.Controls.DSkinPanel();
            this.dTabControlMain = new DSkin.Controls.DSkinTabControl();
            this.dTabPageDisplay = new DSkin.Controls.DSkinTabPage();
            this.dTabPageQuery = new DSkin.Controls.DSkinTabPage();
            this.dTabPageSetting = new DSkin.Controls.DSkinTabPage();
            this.dTabPageOperation = new DSkin.Controls.DSkinTabPage();
            this.dTabBarMainPage = new DSkin.Controls.DSkinTabBar();
            this.dPanelDisplay = new DSkin.Controls.DSkinPanel();
            this.dPanelQuery = new DSkin.Controls.DSkinPanel();
            this.dPanelOperation = new DSkin.Controls.DSkinPanel();
            this.dGridListQuery = new DSkin.Controls.DSkinGridList();
            this.dPanelQueryOptions = new DSkin.Controls.DSkinPanel();
            this.dTextBoxQueryData = new DSkin.Controls.DSkinTextBox();
            this.dLabelQueryData = new DSkin.Controls.DSkinLabel();
            this.dComboBoxQueryType = new DSkin.Controls.DSkinComboBox();
            this.dLabelQueryType = new DSkin.Controls.DSkinLabel();
            this.cmsTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTraySettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrayDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrayShowDebugLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrayAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTrayShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrayExit = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.cmsMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiMoreSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMoreDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMoreShowDebugLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMoreAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.dPanelColorOptions = new DSkin.Controls.DSkinPanel();
            this.dListBoxColorOptions = new DSkin.Controls.DSkinListBox();
            this.dTabItemDisplay = new CustomTabItem();
            this.dTabItemOperation = new CustomTabItem();
            this.dTabItemQuery = new CustomTabItem();
            this.dTabItemSetting = new CustomTabItem();
            this.dButtonExPort = new DSkin.Controls.DSkinButton();
            this.dButtonQuery = new DSkin.Controls.DSkinButton();
            this.dPanelSetting = new DSkin.Controls.DSkinPanel();
            this.tsmiMoreUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMoreParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel4 = new DSkin.Controls.DSkinPanel();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.dListBoxLogs = new DSkin.Controls.DSkinListBox();
            this.dSkinTabControl1 = new DSkin.Controls.DSkinTabControl();
            this.dSkinTabPage1 = new DSkin.Controls.DSkinTabPage();
            this.dSkinTabPage2 = new DSkin.Controls.DSkinTabPage();
            this.dGridListLv2Code = new DSkin.Controls.DSkinGridList();
            this.dButtonCheck = new DSkin.Controls.DSkinButton();
            this.dButtonSwitch = new DSkin.Controls.DSkinButton();
            this.dListBoxTask = new DSkin.Controls.DSkinListBox();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.dSkinTabControl3 = new DSkin.Controls.DSkinTabControl();
            this.dSkinTabPage5 = new DSkin.Controls.DSkinTabPage();
            this.niTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.dSkinTabPage11 = new DSkin.Controls.DSkinTabPage();
            this.dSkinTabPage12 = new DSkin.Controls.DSkinTabPage();
            this.dSkinTabPage13 = new DSkin.Controls.DSkinTabPage();
            this.dSkinTabPage14 = new DSkin.Controls.DSkinTabPage();
            this.dSkinTabPage15 = new DSkin.Controls.DSkinTabPage();
            this.dGridListLv1Data2 = new DSkin.Controls.DSkinGridList();
            this.dGridListLv1Data3 = new DSkin.Controls.DSkinGridList();
            this.dGridListLv1Data4 = new DSkin.Controls.DSkinGridList();
            this.dGridListLv1Data5 = new DSkin.Controls.DSkinGridList();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.dListBoxCounter = new DSkin.Controls.DSkinListBox();
            this.dSkinTabPage3 = new DSkin.Controls.DSkinTabPage();
            this.dTabControlOperation = new DSkin.Controls.DSkinTabControl();
            this.dSkinTabPage4 = new DSkin.Controls.DSkinTabPage();
            this.dSkinPanel12 = new DSkin.Controls.DSkinPanel();
            this.dListBoxRecord = new DSkin.Controls.DSkinListBox();
            this.dSkinLabel8 = new DSkin.Controls.DSkinLabel();
            this.dSkinPanel9 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel10 = new DSkin.Controls.DSkinPanel();
            this.dButtonReprint = new DSkin.Controls.DSkinButton();
            this.dTextBoxReprint = new DSkin.Controls.DSkinTextBox();
            this.dLabelReprintTitle = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel5 = new DSkin.Controls.DSkinLabel();
            this.dPanelTaskList = new DSkin.Controls.DSkinPanel();
            this.dTextBoxContent = new DSkin.Controls.DSkinNewTextBox();
            this.dButtonPlamaSelect = new DSkin.Controls.DSkinButton();
            this.dComboBoxPlasmaType = new DSkin.Controls.DSkinComboBox();
            this.dButtonPlamaReset = new DSkin.Controls.DSkinButton();
            this.dButtonSyncData = new DSkin.Controls.DSkinButton();
            this.dGridListPlasmaBatch = new DSkin.Controls.DSkinGridList();
            this.dSkinTabPage16 = new DSkin.Controls.DSkinTabPage();
            this.dGridListLv1Data6 = new DSkin.Controls.DSkinGridList();
            this.dLabelGroup2 = new DSkin.Controls.DSkinLabel();
            this.dLabelGroup3 = new DSkin.Controls.DSkinLabel();
            this.dLabelGroup4 = new DSkin.Controls.DSkinLabel();
            this.dLabelGroup5 = new DSkin.Controls.DSkinLabel();
            this.dLabelGroup6 = new DSkin.Controls.DSkinLabel();
            this.dSkinPanel14 = new DSkin.Controls.DSkinPanel();
            this.dGridListLv1Data1 = new DSkin.Controls.DSkinGridList();
            this.dLabelGroup1 = new DSkin.Controls.DSkinLabel();
            this.dSkinPanel15 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel16 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel17 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel18 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel19 = new DSkin.Controls.DSkinPanel();
            this.dSkinLabel3 = new DSkin.Controls.DSkinLabel();
            this.tsmiMoreUserManage = new System.Windows.Forms.ToolStripMenuItem();
            this.dComboBoxGroupType = new DSkin.Controls.DSkinComboBox();
            this.dSkinLabel4 = new DSkin.Controls.DSkinLabel();
            this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
            this.dButtonInsert = new DSkin.Controls.DSkinButton();
            this.dTextBoxQueryContent = new DSkin.Controls.DSkinTextBox();
            this.dSkinLabel7 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel6 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel9 = new DSkin.Controls.DSkinLabel();
            this.dButtonSelect = new DSkin.Controls.DSkinButton();
            this.dComboBoxCheckType = new DSkin.Controls.DSkinComboBox();
            this.dTextBoxCheckData = new DSkin.Controls.DSkinTextBox();
            this.dSkinLabel10 = new DSkin.Controls.DSkinLabel();
            this.dGridListLv1Data = new DSkin.Controls.DSkinGridList();
            this.dGridListLv1Lv2Data = new DSkin.Controls.DSkinGridList();
            this.dPanelMainPage.SuspendLayout();
            this.dTabControlMain.SuspendLayout();
            this.dTabPageDisplay.SuspendLayout();
            this.dPanelDisplay.SuspendLayout();
            this.dSkinTabControl1.SuspendLayout();
            this.dSkinTabPage1.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxCounter)).BeginInit();
            this.dSkinTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv2Code)).BeginInit();
            this.dSkinTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Lv2Data)).BeginInit();
            this.dSkinTabPage11.SuspendLayout();
            this.dSkinPanel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data1)).BeginInit();
            this.dSkinTabPage12.SuspendLayout();
            this.dSkinPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data2)).BeginInit();
            this.dSkinTabPage13.SuspendLayout();
            this.dSkinPanel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data3)).BeginInit();
            this.dSkinTabPage14.SuspendLayout();
            this.dSkinPanel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data4)).BeginInit();
            this.dSkinTabPage15.SuspendLayout();
            this.dSkinPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data5)).BeginInit();
            this.dSkinTabPage16.SuspendLayout();
            this.dSkinPanel19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListLv1Data6)).BeginInit();
            this.dSkinPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxLogs)).BeginInit();
            this.dSkinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxTask)).BeginInit();
            this.dTabPageSetting.SuspendLayout();
            this.dPanelSetting.SuspendLayout();
            this.dSkinTabControl3.SuspendLayout();
            this.dSkinTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListPlasmaBatch)).BeginInit();
            this.dPanelTaskList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxPlasmaType.InnerListBox)).BeginInit();
            this.dTabPageQuery.SuspendLayout();
            this.dPanelQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListQuery)).BeginInit();
            this.dPanelQueryOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxGroupType.InnerListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxQueryType.InnerListBox)).BeginInit();
            this.dTabPageOperation.SuspendLayout();
            this.dPanelOperation.SuspendLayout();
            this.dTabControlOperation.SuspendLayout();
            this.dSkinTabPage4.SuspendLayout();
            this.dSkinPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxRecord)).BeginInit();
            this.dSkinPanel9.SuspendLayout();
            this.dSkinPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dComboBoxCheckType.InnerListBox)).BeginInit();
            this.dSkinPanel10.SuspendLayout();
            this.cmsTray.SuspendLayout();
            this.cmsMore.SuspendLayout();
            this.dPanelColorOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dListBoxColorOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // dPanelMainPage
            // 
            this.dPanelMainPage.BackColor = System.Drawing.Color.Transparent;
            this.dPanelMainPage.Controls.Add(this.dTabControlMain);
            this.dPanelMainPage.Controls.Add(this.dTabBarMainPage);
            this.dPanelMainPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dPanelMainPage.Location = new System.Drawing.Point(0, 30);
            this.dPanelMainPage.Name = "dPanelMainPage";
            this.dPanelMainPage.Size = new System.Drawing.Size(1364, 737);
            this.dPanelMainPage.TabIndex = 0;
            this.dPanelMainPage.Text = "dPanelMainPage";
            // 
            // dTabControlMain
            // 
            this.dTabControlMain.Alignment = System.Windows.Forms.TabAlignment.Top;
            this.dTabControlMain.BitmapCache = false;
            this.dTabControlMain.Borders.AllColor = System.Drawing.Color.Gray;
            this.dTabControlMain.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dTabControlMain.Borders.LeftColor = System.Drawing.Color.Gray;
            this.dTabControlMain.Borders.RightColor = System.Drawing.Color.Gray;
            this.dTabControlMain.Borders.TopColor = System.Drawing.Color.Gray;
            this.dTabControlMain.Controls.Add(this.dTabPageDisplay);
            this.dTabControlMain.Controls.Add(this.dTabPageOperation);
            this.dTabControlMain.Controls.Add(this.dTabPageQuery);
            this.dTabControlMain.Controls.Add(this.dTabPageSetting);
            this.dTabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabControlMain.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dTabControlMain.ItemBackgroundImage = null;
            this.dTabControlMain.ItemBackgroundImageHover = null;
            this.dTabControlMain.ItemBackgroundImageSelected = null;
            this.dTabControlMain.ItemSize = new System.Drawing.Size(0, 1);
            this.dTabControlMain.Location = new System.Drawing.Point(80, 0);
            this.dTabControlMain.Name = "dTabControlMain";
            this.dTabControlMain.SelectedIndex = 0;
            this.dTabControlMain.Size = new System.Drawing.Size(1284, 737);
            ((System.Windows.Forms.TabControl)(this.dTabControlMain)).SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.dTabControlMain.TabIndex = 1;
            this.dTabControlMain.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.dTabControlMain.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.dTabControlMain.UpdownBtnBackColor = System.Drawing.Color.White;
            this.dTabControlMain.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // dTabPageDisplay
            // 
            this.dTabPageDisplay.BackColor = System.Drawing.Color.Transparent;
            this.dTabPageDisplay.Controls.Add(this.dPanelDisplay);
            this.dTabPageDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageDisplay.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dTabPageDisplay.Location = new System.Drawing.Point(0, 1);
            this.dTabPageDisplay.Name = "dTabPageDisplay";
            this.dTabPageDisplay.Size = new System.Drawing.Size(1284, 736);
            this.dTabPageDisplay.TabIndex = 0;
            this.dTabPageDisplay.TabItemImage = null;
            this.dTabPageDisplay.Text = "主页";
            // 
            // dPanelDisplay
            // 
            this.dPanelDisplay.BackColor = System.Drawing.Color.Transparent;
            this.dPanelDisplay.Controls.Add(this.dButtonCheck);
            this.dPanelDisplay.Controls.Add(this.dButtonSwitch);
            this.dPanelDisplay.Controls.Add(this.dSkinPanel1);
            this.dPanelDisplay.Controls.Add(this.dSkinPanel4);
            this.dPanelDisplay.Controls.Add(this.dSkinTabControl1);
            this.dPanelDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dPanelDisplay.Location = new System.Drawing.Point(0, 0);
            this.dPanelDisplay.Name = "dPanelDisplay";
            this.dPanelDisplay.Size = new System.Drawing.Size(1284, 736);
            this.dPanelDisplay.TabIndex = 0;
            this.dPanelDisplay.Text = "dPanelDisplay";
            // 
            // dSkinTabControl1
            // 
            this.dSkinTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dSkinTabControl1.BitmapCache = false;
            this.dSkinTabControl1.Borders.AllColor = System.Drawing.Color.Gray;
            this.dSkinTabControl1.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dSkinTabControl1.Borders.LeftColor = System.Drawing.Color.Gray;
            this.dSkinTabControl1.Borders.RightColor = System.Drawing.Color.Gray;
            this.dSkinTabControl1.Borders.TopColor = System.Drawing.Color.Gray;
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage1);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage2);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage3);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage11);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage12);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage13);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage14);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage15);
            this.dSkinTabControl1.Controls.Add(this.dSkinTabPage16);
            this.dSkinTabControl1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabControl1.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(36)))), ((int)(((byte)(50)))), ((int)(((byte)(33)))))};
            this.dSkinTabControl1.ItemBackgroundImage = null;
            this.dSkinTabControl1.ItemBackgroundImageHover = null;
            this.dSkinTabControl1.ItemBackgroundImageSelected = null;
            this.dSkinTabControl1.ItemSize = new System.Drawing.Size(108, 36);
            this.dSkinTabControl1.Location = new System.Drawing.Point(3, 3);
            this.dSkinTabControl1.Name = "dSkinTabControl1";
            this.dSkinTabControl1.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))))};
            this.dSkinTabControl1.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.dSkinTabControl1.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))))};
            this.dSkinTabControl1.SelectedBottomLineColor = System.Drawing.Color.FromArgb(64, 158, 255);
            this.dSkinTabControl1.SelectedBottomLineHeight = ((uint)(2u));
            this.dSkinTabControl1.SelectedIndex = 0;
            this.dSkinTabControl1.Size = new System.Drawing.Size(1000, 520);
            ((System.Windows.Forms.TabControl)(this.dSkinTabControl1)).SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.dSkinTabControl1.TabIndex = 0;
            this.dSkinTabControl1.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.dSkinTabControl1.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.dSkinTabControl1.UpdownBtnBackColor = System.Drawing.Color.White;
            this.dSkinTabControl1.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // dSkinTabPage1
            // 
            this.dSkinTabPage1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage1.Controls.Add(this.dSkinPanel2);
            this.dSkinTabPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage1.Location = new System.Drawing.Point(0, 36);
            this.dSkinTabPage1.Name = "dSkinTabPage1";
            this.dSkinTabPage1.Size = new System.Drawing.Size(1000, 484);
            this.dSkinTabPage1.TabIndex = 0;
            this.dSkinTabPage1.TabItemImage = null;
            this.dSkinTabPage1.Text = "检测结果";
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.dGridListLv1Data);
            this.dSkinPanel2.Controls.Add(this.dListBoxCounter);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.Size = new System.Drawing.Size(1000, 484);
            this.dSkinPanel2.TabIndex = 0;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // dGridListLv1Data
            // 
            dSkinGridListColumn1.DataPropertyName = "ScanIndex";
            dSkinGridListColumn1.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn1.Name = "序号";
            dSkinGridListColumn1.Width = 45;
            dSkinGridListColumn2.DataPropertyName = "SortBoxNo";
            dSkinGridListColumn2.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn2.Name = "箱号";
            dSkinGridListColumn2.Width = 45;
            dSkinGridListColumn3.DataPropertyName = "SortIndex";
            dSkinGridListColumn3.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn3.Name = "分拣序号";
            dSkinGridListColumn3.Width = 65;
            dSkinGridListColumn4.DataPropertyName = "plasmaNo";
            dSkinGridListColumn4.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn4.Name = "血浆编号";
            dSkinGridListColumn4.Width = 115;
            dSkinGridListColumn5.DataPropertyName = "donorName";
            dSkinGridListColumn5.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn5.Name = "献浆员";
            dSkinGridListColumn5.Width = 65;
            dSkinGridListColumn6.DataPropertyName = "boxNo";
            dSkinGridListColumn6.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn6.Name = "箱码";
            dSkinGridListColumn6.Width = 105;
            dSkinGridListColumn7.DataPropertyName = "GroupSort";
            dSkinGridListColumn7.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn7.Name = "通道";
            dSkinGridListColumn7.Width = 45;
            dSkinGridListColumn8.DataPropertyName = "bloodId";
            dSkinGridListColumn8.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn8.Name = "血液编号/提示";
            dSkinGridListColumn8.Width = 100;
            dSkinGridListColumn9.DataPropertyName = "time";
            dSkinGridListColumn9.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn9.Name = "时间";
            dSkinGridListColumn9.Width = 135;
            this.dGridListLv1Data.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data.ColumnHeight = 30;
            this.dGridListLv1Data.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn1,
                dSkinGridListColumn2,
                dSkinGridListColumn3,
                dSkinGridListColumn4,
                dSkinGridListColumn5,
                dSkinGridListColumn6,
                dSkinGridListColumn7,
                dSkinGridListColumn8,
                dSkinGridListColumn9});
            this.dGridListLv1Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Data.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListLv1Data.EnabledOrder = false;
            this.dGridListLv1Data.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data.Location = new System.Drawing.Point(0, 0);
            this.dGridListLv1Data.Name = "dGridListLv1Data";
            this.dGridListLv1Data.RowHeight = 30;
            this.dGridListLv1Data.SelectedItem = null;
            this.dGridListLv1Data.Size = new System.Drawing.Size(740, 484);
            this.dGridListLv1Data.TabIndex = 0;
            this.dGridListLv1Data.Text = "dGridListLv1Data";
            // 
            // dListBoxCounter
            // 
            this.dListBoxCounter.BackColor = System.Drawing.Color.Transparent;
            this.dListBoxCounter.Borders.AllWidth = 0;
            this.dListBoxCounter.Borders.BottomWidth = 0;
            this.dListBoxCounter.Borders.LeftWidth = 0;
            this.dListBoxCounter.Borders.RightWidth = 0;
            this.dListBoxCounter.Borders.TopWidth = 0;
            this.dListBoxCounter.Dock = System.Windows.Forms.DockStyle.Right;
            this.dListBoxCounter.Location = new System.Drawing.Point(740, 0);
            this.dListBoxCounter.Name = "dListBoxCounter";
            this.dListBoxCounter.ScrollBarWidth = 12;
            this.dListBoxCounter.Size = new System.Drawing.Size(260, 484);
            this.dListBoxCounter.TabIndex = 1;
            this.dListBoxCounter.Text = "dListBoxCounter";
            this.dListBoxCounter.Value = 0D;
        }

        /// <summary>
        /// 主页 page, continued: the 箱码信息 and 绑定信息 tabs and sorting channels 1 to 4.
        /// </summary>
        private void InitializeComponentPart2()
        {
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn10 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn11 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn12 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn13 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn14 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn15 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn16 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn17 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn18 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn19 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn20 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn21 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn22 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn23 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn24 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn25 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn26 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn27 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn28 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn29 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn30 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn31 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn32 = new DSkin.Controls.DSkinGridListColumn();
            // 
            // dSkinTabPage2
            // 
            this.dSkinTabPage2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage2.Controls.Add(this.dGridListLv2Code);
            this.dSkinTabPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage2.Location = new System.Drawing.Point(0, 36);
            this.dSkinTabPage2.Name = "dSkinTabPage2";
            this.dSkinTabPage2.Size = new System.Drawing.Size(1000, 484);
            this.dSkinTabPage2.TabIndex = 1;
            this.dSkinTabPage2.TabItemImage = null;
            this.dSkinTabPage2.Text = "箱码信息";
            // 
            // dGridListLv2Code
            // 
            dSkinGridListColumn10.DataPropertyName = "Type";
            dSkinGridListColumn10.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn10.Name = "类型";
            dSkinGridListColumn10.Width = 150;
            dSkinGridListColumn11.DataPropertyName = "boxNo";
            dSkinGridListColumn11.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn11.Name = "箱码";
            dSkinGridListColumn11.Width = 300;
            dSkinGridListColumn12.DataPropertyName = "time";
            dSkinGridListColumn12.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn12.Name = "时间";
            dSkinGridListColumn12.Width = 200;
            this.dGridListLv2Code.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListLv2Code.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListLv2Code.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListLv2Code.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListLv2Code.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListLv2Code.ColumnHeight = 30;
            this.dGridListLv2Code.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn10,
                dSkinGridListColumn11,
                dSkinGridListColumn12});
            this.dGridListLv2Code.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv2Code.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListLv2Code.EnabledOrder = false;
            this.dGridListLv2Code.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv2Code.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListLv2Code.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv2Code.Location = new System.Drawing.Point(0, 0);
            this.dGridListLv2Code.Name = "dGridListLv2Code";
            this.dGridListLv2Code.RowHeight = 30;
            this.dGridListLv2Code.SelectedItem = null;
            this.dGridListLv2Code.Size = new System.Drawing.Size(1000, 484);
            this.dGridListLv2Code.TabIndex = 0;
            this.dGridListLv2Code.Text = "dGridListLv2Code";
            // 
            // dSkinTabPage3
            // 
            this.dSkinTabPage3.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage3.Controls.Add(this.dGridListLv1Lv2Data);
            this.dSkinTabPage3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage3.Location = new System.Drawing.Point(0, 36);
            this.dSkinTabPage3.Name = "dSkinTabPage3";
            this.dSkinTabPage3.Size = new System.Drawing.Size(1000, 484);
            this.dSkinTabPage3.TabIndex = 2;
            this.dSkinTabPage3.TabItemImage = null;
            this.dSkinTabPage3.Text = "绑定信息";
            // 
            // dGridListLv1Lv2Data
            // 
            dSkinGridListColumn13.DataPropertyName = "ScanIndex";
            dSkinGridListColumn13.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn13.Name = "序号";
            dSkinGridListColumn13.Width = 60;
            dSkinGridListColumn14.DataPropertyName = "SortBoxNo";
            dSkinGridListColumn14.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn14.Name = "箱号";
            dSkinGridListColumn14.Width = 60;
            dSkinGridListColumn15.DataPropertyName = "SortIndex";
            dSkinGridListColumn15.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn15.Name = "分拣序号";
            dSkinGridListColumn15.Width = 80;
            dSkinGridListColumn16.DataPropertyName = "plasmaNo";
            dSkinGridListColumn16.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn16.Name = "血浆编号";
            dSkinGridListColumn16.Width = 160;
            dSkinGridListColumn17.DataPropertyName = "donorName";
            dSkinGridListColumn17.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn17.Name = "献浆员";
            dSkinGridListColumn17.Width = 100;
            dSkinGridListColumn18.DataPropertyName = "boxNo";
            dSkinGridListColumn18.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn18.Name = "箱码";
            dSkinGridListColumn18.Width = 160;
            dSkinGridListColumn19.DataPropertyName = "GroupSort";
            dSkinGridListColumn19.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn19.Name = "通道";
            dSkinGridListColumn19.Width = 60;
            dSkinGridListColumn20.DataPropertyName = "SortDate";
            dSkinGridListColumn20.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn20.Name = "时间";
            dSkinGridListColumn20.Width = 180;
            this.dGridListLv1Lv2Data.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListLv1Lv2Data.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListLv1Lv2Data.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListLv1Lv2Data.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListLv1Lv2Data.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListLv1Lv2Data.ColumnHeight = 30;
            this.dGridListLv1Lv2Data.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn13,
                dSkinGridListColumn14,
                dSkinGridListColumn15,
                dSkinGridListColumn16,
                dSkinGridListColumn17,
                dSkinGridListColumn18,
                dSkinGridListColumn19,
                dSkinGridListColumn20});
            this.dGridListLv1Lv2Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Lv2Data.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListLv1Lv2Data.EnabledOrder = false;
            this.dGridListLv1Lv2Data.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Lv2Data.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListLv1Lv2Data.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Lv2Data.Location = new System.Drawing.Point(0, 0);
            this.dGridListLv1Lv2Data.Name = "dGridListLv1Lv2Data";
            this.dGridListLv1Lv2Data.RowHeight = 30;
            this.dGridListLv1Lv2Data.SelectedItem = null;
            this.dGridListLv1Lv2Data.Size = new System.Drawing.Size(1000, 484);
            this.dGridListLv1Lv2Data.TabIndex = 0;
            this.dGridListLv1Lv2Data.Text = "dGridListLv1Lv2Data";
            // 
            // dSkinTabPage11
            // 
            this.dSkinTabPage11.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage11.Controls.Add(this.dSkinPanel14);
            this.dSkinTabPage11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage11.Location = new System.Drawing.Point(0, 36);
            this.dSkinTabPage11.Name = "dSkinTabPage11";
            this.dSkinTabPage11.Size = new System.Drawing.Size(1000, 484);
            this.dSkinTabPage11.TabIndex = 3;
            this.dSkinTabPage11.TabItemImage = null;
            this.dSkinTabPage11.Text = "1#通道";
            // 
            // dSkinPanel14
            // 
            this.dSkinPanel14.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel14.Controls.Add(this.dGridListLv1Data1);
            this.dSkinPanel14.Controls.Add(this.dLabelGroup1);
            this.dSkinPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel14.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel14.Name = "dSkinPanel14";
            this.dSkinPanel14.Size = new System.Drawing.Size(1000, 484);
            this.dSkinPanel14.TabIndex = 0;
            this.dSkinPanel14.Text = "dSkinPanel14";
            // 
            // dGridListLv1Data1
            // 
            dSkinGridListColumn21.DataPropertyName = "Index";
            dSkinGridListColumn21.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn21.Name = "位置";
            dSkinGridListColumn21.Width = 80;
            dSkinGridListColumn22.DataPropertyName = "plasmaNo";
            dSkinGridListColumn22.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn22.Name = "血浆编号";
            dSkinGridListColumn22.Width = 240;
            dSkinGridListColumn23.DataPropertyName = "time";
            dSkinGridListColumn23.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn23.Name = "时间";
            dSkinGridListColumn23.Width = 200;
            this.dGridListLv1Data1.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data1.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data1.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data1.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data1.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data1.ColumnHeight = 30;
            this.dGridListLv1Data1.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn21,
                dSkinGridListColumn22,
                dSkinGridListColumn23});
            this.dGridListLv1Data1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Data1.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListLv1Data1.EnabledOrder = false;
            this.dGridListLv1Data1.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data1.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data1.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data1.Location = new System.Drawing.Point(0, 36);
            this.dGridListLv1Data1.Name = "dGridListLv1Data1";
            this.dGridListLv1Data1.RowHeight = 30;
            this.dGridListLv1Data1.SelectedItem = null;
            this.dGridListLv1Data1.Size = new System.Drawing.Size(1000, 448);
            this.dGridListLv1Data1.TabIndex = 0;
            this.dGridListLv1Data1.Text = "dGridListLv1Data1";
            // 
            // dLabelGroup1
            // 
            this.dLabelGroup1.AutoSize = false;
            this.dLabelGroup1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dLabelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dLabelGroup1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelGroup1.Location = new System.Drawing.Point(0, 0);
            this.dLabelGroup1.Name = "dLabelGroup1";
            this.dLabelGroup1.Size = new System.Drawing.Size(1000, 36);
            this.dLabelGroup1.TabIndex = 1;
            this.dLabelGroup1.Text = "分拣通道1";
            this.dLabelGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dLabelGroup1.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // dSkinTabPage12
            // 
            this.dSkinTabPage12.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage12.Controls.Add(this.dSkinPanel15);
            this.dSkinTabPage12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage12.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage12.Location = new System.Drawing.Point(0, 36);
            this.dSkinTabPage12.Name = "dSkinTabPage12";
            this.dSkinTabPage12.Size = new System.Drawing.Size(1000, 484);
            this.dSkinTabPage12.TabIndex = 4;
            this.dSkinTabPage12.TabItemImage = null;
            this.dSkinTabPage12.Text = "2#通道";
            // 
            // dSkinPanel15
            // 
            this.dSkinPanel15.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel15.Controls.Add(this.dGridListLv1Data2);
            this.dSkinPanel15.Controls.Add(this.dLabelGroup2);
            this.dSkinPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel15.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel15.Name = "dSkinPanel15";
            this.dSkinPanel15.Size = new System.Drawing.Size(1000, 484);
            this.dSkinPanel15.TabIndex = 0;
            this.dSkinPanel15.Text = "dSkinPanel15";
            // 
            // dGridListLv1Data2
            // 
            dSkinGridListColumn24.DataPropertyName = "Index";
            dSkinGridListColumn24.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn24.Name = "位置";
            dSkinGridListColumn24.Width = 80;
            dSkinGridListColumn25.DataPropertyName = "plasmaNo";
            dSkinGridListColumn25.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn25.Name = "血浆编号";
            dSkinGridListColumn25.Width = 240;
            dSkinGridListColumn26.DataPropertyName = "time";
            dSkinGridListColumn26.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn26.Name = "时间";
            dSkinGridListColumn26.Width = 200;
            this.dGridListLv1Data2.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data2.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data2.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data2.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data2.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data2.ColumnHeight = 30;
            this.dGridListLv1Data2.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn24,
                dSkinGridListColumn25,
                dSkinGridListColumn26});
            this.dGridListLv1Data2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Data2.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListLv1Data2.EnabledOrder = false;
            this.dGridListLv1Data2.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data2.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data2.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data2.Location = new System.Drawing.Point(0, 36);
            this.dGridListLv1Data2.Name = "dGridListLv1Data2";
            this.dGridListLv1Data2.RowHeight = 30;
            this.dGridListLv1Data2.SelectedItem = null;
            this.dGridListLv1Data2.Size = new System.Drawing.Size(1000, 448);
            this.dGridListLv1Data2.TabIndex = 0;
            this.dGridListLv1Data2.Text = "dGridListLv1Data2";
            // 
            // dLabelGroup2
            // 
            this.dLabelGroup2.AutoSize = false;
            this.dLabelGroup2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dLabelGroup2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dLabelGroup2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelGroup2.Location = new System.Drawing.Point(0, 0);
            this.dLabelGroup2.Name = "dLabelGroup2";
            this.dLabelGroup2.Size = new System.Drawing.Size(1000, 36);
            this.dLabelGroup2.TabIndex = 1;
            this.dLabelGroup2.Text = "分拣通道2";
            this.dLabelGroup2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dLabelGroup2.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // dSkinTabPage13
            // 
            this.dSkinTabPage13.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage13.Controls.Add(this.dSkinPanel16);
            this.dSkinTabPage13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage13.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage13.Location = new System.Drawing.Point(0, 36);
            this.dSkinTabPage13.Name = "dSkinTabPage13";
            this.dSkinTabPage13.Size = new System.Drawing.Size(1000, 484);
            this.dSkinTabPage13.TabIndex = 5;
            this.dSkinTabPage13.TabItemImage = null;
            this.dSkinTabPage13.Text = "3#通道";
            // 
            // dSkinPanel16
            // 
            this.dSkinPanel16.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel16.Controls.Add(this.dGridListLv1Data3);
            this.dSkinPanel16.Controls.Add(this.dLabelGroup3);
            this.dSkinPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel16.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel16.Name = "dSkinPanel16";
            this.dSkinPanel16.Size = new System.Drawing.Size(1000, 484);
            this.dSkinPanel16.TabIndex = 0;
            this.dSkinPanel16.Text = "dSkinPanel16";
            // 
            // dGridListLv1Data3
            // 
            dSkinGridListColumn27.DataPropertyName = "Index";
            dSkinGridListColumn27.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn27.Name = "位置";
            dSkinGridListColumn27.Width = 80;
            dSkinGridListColumn28.DataPropertyName = "plasmaNo";
            dSkinGridListColumn28.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn28.Name = "血浆编号";
            dSkinGridListColumn28.Width = 240;
            dSkinGridListColumn29.DataPropertyName = "time";
            dSkinGridListColumn29.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn29.Name = "时间";
            dSkinGridListColumn29.Width = 200;
            this.dGridListLv1Data3.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data3.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data3.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data3.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data3.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data3.ColumnHeight = 30;
            this.dGridListLv1Data3.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn27,
                dSkinGridListColumn28,
                dSkinGridListColumn29});
            this.dGridListLv1Data3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Data3.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListLv1Data3.EnabledOrder = false;
            this.dGridListLv1Data3.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data3.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data3.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data3.Location = new System.Drawing.Point(0, 36);
            this.dGridListLv1Data3.Name = "dGridListLv1Data3";
            this.dGridListLv1Data3.RowHeight = 30;
            this.dGridListLv1Data3.SelectedItem = null;
            this.dGridListLv1Data3.Size = new System.Drawing.Size(1000, 448);
            this.dGridListLv1Data3.TabIndex = 0;
            this.dGridListLv1Data3.Text = "dGridListLv1Data3";
            // 
            // dLabelGroup3
            // 
            this.dLabelGroup3.AutoSize = false;
            this.dLabelGroup3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dLabelGroup3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dLabelGroup3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelGroup3.Location = new System.Drawing.Point(0, 0);
            this.dLabelGroup3.Name = "dLabelGroup3";
            this.dLabelGroup3.Size = new System.Drawing.Size(1000, 36);
            this.dLabelGroup3.TabIndex = 1;
            this.dLabelGroup3.Text = "分拣通道3";
            this.dLabelGroup3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dLabelGroup3.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // dSkinTabPage14
            // 
            this.dSkinTabPage14.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage14.Controls.Add(this.dSkinPanel17);
            this.dSkinTabPage14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage14.Location = new System.Drawing.Point(0, 36);
            this.dSkinTabPage14.Name = "dSkinTabPage14";
            this.dSkinTabPage14.Size = new System.Drawing.Size(1000, 484);
            this.dSkinTabPage14.TabIndex = 6;
            this.dSkinTabPage14.TabItemImage = null;
            this.dSkinTabPage14.Text = "4#通道";
            // 
            // dSkinPanel17
            // 
            this.dSkinPanel17.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel17.Controls.Add(this.dGridListLv1Data4);
            this.dSkinPanel17.Controls.Add(this.dLabelGroup4);
            this.dSkinPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel17.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel17.Name = "dSkinPanel17";
            this.dSkinPanel17.Size = new System.Drawing.Size(1000, 484);
            this.dSkinPanel17.TabIndex = 0;
            this.dSkinPanel17.Text = "dSkinPanel17";
            // 
            // dGridListLv1Data4
            // 
            dSkinGridListColumn30.DataPropertyName = "Index";
            dSkinGridListColumn30.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn30.Name = "位置";
            dSkinGridListColumn30.Width = 80;
            dSkinGridListColumn31.DataPropertyName = "plasmaNo";
            dSkinGridListColumn31.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn31.Name = "血浆编号";
            dSkinGridListColumn31.Width = 240;
            dSkinGridListColumn32.DataPropertyName = "time";
            dSkinGridListColumn32.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn32.Name = "时间";
            dSkinGridListColumn32.Width = 200;
            this.dGridListLv1Data4.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data4.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data4.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data4.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data4.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data4.ColumnHeight = 30;
            this.dGridListLv1Data4.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn30,
                dSkinGridListColumn31,
                dSkinGridListColumn32});
            this.dGridListLv1Data4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Data4.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListLv1Data4.EnabledOrder = false;
            this.dGridListLv1Data4.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data4.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data4.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data4.Location = new System.Drawing.Point(0, 36);
            this.dGridListLv1Data4.Name = "dGridListLv1Data4";
            this.dGridListLv1Data4.RowHeight = 30;
            this.dGridListLv1Data4.SelectedItem = null;
            this.dGridListLv1Data4.Size = new System.Drawing.Size(1000, 448);
            this.dGridListLv1Data4.TabIndex = 0;
            this.dGridListLv1Data4.Text = "dGridListLv1Data4";
            // 
            // dLabelGroup4
            // 
            this.dLabelGroup4.AutoSize = false;
            this.dLabelGroup4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dLabelGroup4.Dock = System.Windows.Forms.DockStyle.Top;
            this.dLabelGroup4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelGroup4.Location = new System.Drawing.Point(0, 0);
            this.dLabelGroup4.Name = "dLabelGroup4";
            this.dLabelGroup4.Size = new System.Drawing.Size(1000, 36);
            this.dLabelGroup4.TabIndex = 1;
            this.dLabelGroup4.Text = "分拣通道4";
            this.dLabelGroup4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dLabelGroup4.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
        }

        /// <summary>
        /// 主页 page, finished (channels 5 and 6, the log and task panels, the run/pause buttons),
        /// then the 管理 page's tab control and plasma batch grid.
        /// </summary>
        private void InitializeComponentPart3()
        {
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn33 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn34 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn35 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn36 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn37 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn38 = new DSkin.Controls.DSkinGridListColumn();
            // 
            // dSkinTabPage15
            // 
            this.dSkinTabPage15.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage15.Controls.Add(this.dSkinPanel18);
            this.dSkinTabPage15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage15.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage15.Location = new System.Drawing.Point(0, 36);
            this.dSkinTabPage15.Name = "dSkinTabPage15";
            this.dSkinTabPage15.Size = new System.Drawing.Size(1000, 484);
            this.dSkinTabPage15.TabIndex = 7;
            this.dSkinTabPage15.TabItemImage = null;
            this.dSkinTabPage15.Text = "5#通道";
            // 
            // dSkinPanel18
            // 
            this.dSkinPanel18.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel18.Controls.Add(this.dGridListLv1Data5);
            this.dSkinPanel18.Controls.Add(this.dLabelGroup5);
            this.dSkinPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel18.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel18.Name = "dSkinPanel18";
            this.dSkinPanel18.Size = new System.Drawing.Size(1000, 484);
            this.dSkinPanel18.TabIndex = 0;
            this.dSkinPanel18.Text = "dSkinPanel18";
            // 
            // dGridListLv1Data5
            // 
            dSkinGridListColumn33.DataPropertyName = "Index";
            dSkinGridListColumn33.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn33.Name = "位置";
            dSkinGridListColumn33.Width = 80;
            dSkinGridListColumn34.DataPropertyName = "plasmaNo";
            dSkinGridListColumn34.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn34.Name = "血浆编号";
            dSkinGridListColumn34.Width = 240;
            dSkinGridListColumn35.DataPropertyName = "time";
            dSkinGridListColumn35.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn35.Name = "时间";
            dSkinGridListColumn35.Width = 200;
            this.dGridListLv1Data5.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data5.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data5.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data5.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data5.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data5.ColumnHeight = 30;
            this.dGridListLv1Data5.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn33,
                dSkinGridListColumn34,
                dSkinGridListColumn35});
            this.dGridListLv1Data5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Data5.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListLv1Data5.EnabledOrder = false;
            this.dGridListLv1Data5.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data5.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data5.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data5.Location = new System.Drawing.Point(0, 36);
            this.dGridListLv1Data5.Name = "dGridListLv1Data5";
            this.dGridListLv1Data5.RowHeight = 30;
            this.dGridListLv1Data5.SelectedItem = null;
            this.dGridListLv1Data5.Size = new System.Drawing.Size(1000, 448);
            this.dGridListLv1Data5.TabIndex = 0;
            this.dGridListLv1Data5.Text = "dGridListLv1Data5";
            // 
            // dLabelGroup5
            // 
            this.dLabelGroup5.AutoSize = false;
            this.dLabelGroup5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dLabelGroup5.Dock = System.Windows.Forms.DockStyle.Top;
            this.dLabelGroup5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelGroup5.Location = new System.Drawing.Point(0, 0);
            this.dLabelGroup5.Name = "dLabelGroup5";
            this.dLabelGroup5.Size = new System.Drawing.Size(1000, 36);
            this.dLabelGroup5.TabIndex = 1;
            this.dLabelGroup5.Text = "分拣通道5";
            this.dLabelGroup5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dLabelGroup5.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // dSkinTabPage16
            // 
            this.dSkinTabPage16.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage16.Controls.Add(this.dSkinPanel19);
            this.dSkinTabPage16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage16.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage16.Location = new System.Drawing.Point(0, 36);
            this.dSkinTabPage16.Name = "dSkinTabPage16";
            this.dSkinTabPage16.Size = new System.Drawing.Size(1000, 484);
            this.dSkinTabPage16.TabIndex = 8;
            this.dSkinTabPage16.TabItemImage = null;
            this.dSkinTabPage16.Text = "6#通道";
            // 
            // dSkinPanel19
            // 
            this.dSkinPanel19.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel19.Controls.Add(this.dGridListLv1Data6);
            this.dSkinPanel19.Controls.Add(this.dLabelGroup6);
            this.dSkinPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel19.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel19.Name = "dSkinPanel19";
            this.dSkinPanel19.Size = new System.Drawing.Size(1000, 484);
            this.dSkinPanel19.TabIndex = 0;
            this.dSkinPanel19.Text = "dSkinPanel19";
            // 
            // dGridListLv1Data6
            // 
            dSkinGridListColumn36.DataPropertyName = "Index";
            dSkinGridListColumn36.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn36.Name = "位置";
            dSkinGridListColumn36.Width = 80;
            dSkinGridListColumn37.DataPropertyName = "plasmaNo";
            dSkinGridListColumn37.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn37.Name = "血浆编号";
            dSkinGridListColumn37.Width = 240;
            dSkinGridListColumn38.DataPropertyName = "time";
            dSkinGridListColumn38.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn38.Name = "时间";
            dSkinGridListColumn38.Width = 200;
            this.dGridListLv1Data6.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data6.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data6.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data6.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data6.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data6.ColumnHeight = 30;
            this.dGridListLv1Data6.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn36,
                dSkinGridListColumn37,
                dSkinGridListColumn38});
            this.dGridListLv1Data6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListLv1Data6.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListLv1Data6.EnabledOrder = false;
            this.dGridListLv1Data6.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data6.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListLv1Data6.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListLv1Data6.Location = new System.Drawing.Point(0, 36);
            this.dGridListLv1Data6.Name = "dGridListLv1Data6";
            this.dGridListLv1Data6.RowHeight = 30;
            this.dGridListLv1Data6.SelectedItem = null;
            this.dGridListLv1Data6.Size = new System.Drawing.Size(1000, 448);
            this.dGridListLv1Data6.TabIndex = 0;
            this.dGridListLv1Data6.Text = "dGridListLv1Data6";
            // 
            // dLabelGroup6
            // 
            this.dLabelGroup6.AutoSize = false;
            this.dLabelGroup6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dLabelGroup6.Dock = System.Windows.Forms.DockStyle.Top;
            this.dLabelGroup6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelGroup6.Location = new System.Drawing.Point(0, 0);
            this.dLabelGroup6.Name = "dLabelGroup6";
            this.dLabelGroup6.Size = new System.Drawing.Size(1000, 36);
            this.dLabelGroup6.TabIndex = 1;
            this.dLabelGroup6.Text = "分拣通道6";
            this.dLabelGroup6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dLabelGroup6.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // dSkinPanel4
            // 
            this.dSkinPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dSkinPanel4.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel4.Borders.AllColor = System.Drawing.Color.Gray;
            this.dSkinPanel4.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dSkinPanel4.Borders.LeftColor = System.Drawing.Color.Gray;
            this.dSkinPanel4.Borders.RightColor = System.Drawing.Color.Gray;
            this.dSkinPanel4.Borders.TopColor = System.Drawing.Color.Gray;
            this.dSkinPanel4.Controls.Add(this.dListBoxLogs);
            this.dSkinPanel4.Controls.Add(this.dSkinLabel2);
            this.dSkinPanel4.DuiBackgroundRender.BorderColor = System.Drawing.Color.LightGray;
            this.dSkinPanel4.DuiBackgroundRender.Radius = 4;
            this.dSkinPanel4.DuiBackgroundRender.RenderBorders = true;
            this.dSkinPanel4.Location = new System.Drawing.Point(3, 526);
            this.dSkinPanel4.Name = "dSkinPanel4";
            this.dSkinPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.dSkinPanel4.Size = new System.Drawing.Size(1000, 207);
            this.dSkinPanel4.TabIndex = 1;
            this.dSkinPanel4.Text = "dSkinPanel4";
            // 
            // dListBoxLogs
            // 
            this.dListBoxLogs.BackColor = System.Drawing.Color.Transparent;
            this.dListBoxLogs.Borders.AllWidth = 0;
            this.dListBoxLogs.Borders.BottomWidth = 0;
            this.dListBoxLogs.Borders.LeftWidth = 0;
            this.dListBoxLogs.Borders.RightWidth = 0;
            this.dListBoxLogs.Borders.TopWidth = 0;
            this.dListBoxLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dListBoxLogs.Location = new System.Drawing.Point(1, 31);
            this.dListBoxLogs.Name = "dListBoxLogs";
            this.dListBoxLogs.ScrollBarWidth = 12;
            this.dListBoxLogs.Size = new System.Drawing.Size(998, 175);
            this.dListBoxLogs.TabIndex = 1;
            this.dListBoxLogs.Text = "dListBoxLogs";
            this.dListBoxLogs.Value = 0D;
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.AutoSize = false;
            this.dSkinLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dSkinLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinLabel2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinLabel2.Location = new System.Drawing.Point(1, 1);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(998, 30);
            this.dSkinLabel2.TabIndex = 0;
            this.dSkinLabel2.Text = "日志";
            this.dSkinLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinLabel2.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Borders.AllColor = System.Drawing.Color.Gray;
            this.dSkinPanel1.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dSkinPanel1.Borders.LeftColor = System.Drawing.Color.Gray;
            this.dSkinPanel1.Borders.RightColor = System.Drawing.Color.Gray;
            this.dSkinPanel1.Borders.TopColor = System.Drawing.Color.Gray;
            this.dSkinPanel1.Controls.Add(this.dListBoxTask);
            this.dSkinPanel1.Controls.Add(this.dSkinLabel1);
            this.dSkinPanel1.DuiBackgroundRender.BorderColor = System.Drawing.Color.LightGray;
            this.dSkinPanel1.DuiBackgroundRender.Radius = 4;
            this.dSkinPanel1.DuiBackgroundRender.RenderBorders = true;
            this.dSkinPanel1.Location = new System.Drawing.Point(1006, 3);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.dSkinPanel1.Size = new System.Drawing.Size(275, 640);
            this.dSkinPanel1.TabIndex = 2;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // dListBoxTask
            // 
            this.dListBoxTask.BackColor = System.Drawing.Color.Transparent;
            this.dListBoxTask.Borders.AllWidth = 0;
            this.dListBoxTask.Borders.BottomWidth = 0;
            this.dListBoxTask.Borders.LeftWidth = 0;
            this.dListBoxTask.Borders.RightWidth = 0;
            this.dListBoxTask.Borders.TopWidth = 0;
            this.dListBoxTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dListBoxTask.Location = new System.Drawing.Point(1, 31);
            this.dListBoxTask.Name = "dListBoxTask";
            this.dListBoxTask.ScrollBarWidth = 12;
            this.dListBoxTask.Size = new System.Drawing.Size(273, 608);
            this.dListBoxTask.TabIndex = 1;
            this.dListBoxTask.Text = "dListBoxTask";
            this.dListBoxTask.Value = 0D;
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.AutoSize = false;
            this.dSkinLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dSkinLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinLabel1.Location = new System.Drawing.Point(1, 1);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(273, 30);
            this.dSkinLabel1.TabIndex = 0;
            this.dSkinLabel1.Text = "任务列表";
            this.dSkinLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinLabel1.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // dButtonSwitch
            // 
            this.dButtonSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dButtonSwitch.BaseColor = System.Drawing.Color.FromArgb(0, 159, 105);
            this.dButtonSwitch.ButtonBorderColor = System.Drawing.Color.FromArgb(0, 159, 105);
            this.dButtonSwitch.ButtonBorderWidth = 1;
            this.dButtonSwitch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonSwitch.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonSwitch.ForeColor = System.Drawing.Color.White;
            this.dButtonSwitch.HoverColor = System.Drawing.Color.Empty;
            this.dButtonSwitch.HoverImage = null;
            this.dButtonSwitch.Image = global::MidaRel.Properties.Resources.MainForm_StartIcon;
            this.dButtonSwitch.Location = new System.Drawing.Point(1006, 650);
            this.dButtonSwitch.Name = "dButtonSwitch";
            this.dButtonSwitch.NormalImage = null;
            this.dButtonSwitch.PressColor = System.Drawing.Color.Empty;
            this.dButtonSwitch.PressedImage = null;
            this.dButtonSwitch.Radius = 0;
            this.dButtonSwitch.ShowButtonBorder = true;
            this.dButtonSwitch.Size = new System.Drawing.Size(135, 80);
            this.dButtonSwitch.TabIndex = 3;
            this.dButtonSwitch.Tag = "1";
            this.dButtonSwitch.Text = "运行系统";
            this.dButtonSwitch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonSwitch.TextPadding = 0;
            this.dButtonSwitch.Click += new System.EventHandler(this.DButtonSwitch_Click);
            // 
            // dButtonCheck
            // 
            this.dButtonCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dButtonCheck.BaseColor = System.Drawing.Color.FromArgb(254, 156, 35);
            this.dButtonCheck.ButtonBorderColor = System.Drawing.Color.FromArgb(254, 156, 35);
            this.dButtonCheck.ButtonBorderWidth = 1;
            this.dButtonCheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonCheck.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonCheck.ForeColor = System.Drawing.Color.White;
            this.dButtonCheck.HoverColor = System.Drawing.Color.Empty;
            this.dButtonCheck.HoverImage = null;
            this.dButtonCheck.Location = new System.Drawing.Point(1146, 650);
            this.dButtonCheck.Name = "dButtonCheck";
            this.dButtonCheck.NormalImage = null;
            this.dButtonCheck.PressColor = System.Drawing.Color.Empty;
            this.dButtonCheck.PressedImage = null;
            this.dButtonCheck.Radius = 0;
            this.dButtonCheck.ShowButtonBorder = true;
            this.dButtonCheck.Size = new System.Drawing.Size(135, 80);
            this.dButtonCheck.TabIndex = 4;
            this.dButtonCheck.Text = "暂停";
            this.dButtonCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonCheck.TextPadding = 0;
            this.dButtonCheck.Click += new System.EventHandler(this.DButtonCheck_Click);
            // 
            // dTabPageSetting
            // 
            this.dTabPageSetting.BackColor = System.Drawing.Color.Transparent;
            this.dTabPageSetting.Controls.Add(this.dPanelSetting);
            this.dTabPageSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageSetting.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dTabPageSetting.Location = new System.Drawing.Point(0, 1);
            this.dTabPageSetting.Name = "dTabPageSetting";
            this.dTabPageSetting.Size = new System.Drawing.Size(1284, 736);
            this.dTabPageSetting.TabIndex = 3;
            this.dTabPageSetting.TabItemImage = null;
            this.dTabPageSetting.Text = "管理";
            // 
            // dPanelSetting
            // 
            this.dPanelSetting.BackColor = System.Drawing.Color.Transparent;
            this.dPanelSetting.Controls.Add(this.dSkinTabControl3);
            this.dPanelSetting.Controls.Add(this.dPanelTaskList);
            this.dPanelSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dPanelSetting.Location = new System.Drawing.Point(0, 0);
            this.dPanelSetting.Name = "dPanelSetting";
            this.dPanelSetting.Size = new System.Drawing.Size(1284, 736);
            this.dPanelSetting.TabIndex = 0;
            this.dPanelSetting.Text = "dPanelSetting";
            // 
            // dSkinTabControl3
            // 
            this.dSkinTabControl3.BitmapCache = false;
            this.dSkinTabControl3.Borders.AllColor = System.Drawing.Color.Gray;
            this.dSkinTabControl3.Borders.BottomColor = System.Drawing.Color.Gray;
            this.dSkinTabControl3.Borders.LeftColor = System.Drawing.Color.Gray;
            this.dSkinTabControl3.Borders.RightColor = System.Drawing.Color.Gray;
            this.dSkinTabControl3.Borders.TopColor = System.Drawing.Color.Gray;
            this.dSkinTabControl3.Controls.Add(this.dSkinTabPage5);
            this.dSkinTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabControl3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabControl3.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(36)))), ((int)(((byte)(50)))), ((int)(((byte)(33)))))};
            this.dSkinTabControl3.ItemBackgroundImage = null;
            this.dSkinTabControl3.ItemBackgroundImageHover = null;
            this.dSkinTabControl3.ItemBackgroundImageSelected = null;
            this.dSkinTabControl3.ItemSize = new System.Drawing.Size(150, 40);
            this.dSkinTabControl3.Location = new System.Drawing.Point(0, 70);
            this.dSkinTabControl3.Name = "dSkinTabControl3";
            this.dSkinTabControl3.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))))};
            this.dSkinTabControl3.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.dSkinTabControl3.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))))};
            this.dSkinTabControl3.SelectedBottomLineColor = System.Drawing.Color.FromArgb(64, 158, 255);
            this.dSkinTabControl3.SelectedBottomLineHeight = ((uint)(2u));
            this.dSkinTabControl3.SelectedIndex = 0;
            this.dSkinTabControl3.Size = new System.Drawing.Size(1284, 666);
            ((System.Windows.Forms.TabControl)(this.dSkinTabControl3)).SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.dSkinTabControl3.TabIndex = 1;
            this.dSkinTabControl3.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.dSkinTabControl3.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.dSkinTabControl3.UpdownBtnBackColor = System.Drawing.Color.White;
            this.dSkinTabControl3.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // dSkinTabPage5
            // 
            this.dSkinTabPage5.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTabPage5.Controls.Add(this.dGridListPlasmaBatch);
            this.dSkinTabPage5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinTabPage5.Location = new System.Drawing.Point(0, 40);
            this.dSkinTabPage5.Name = "dSkinTabPage5";
            this.dSkinTabPage5.Size = new System.Drawing.Size(1284, 626);
            this.dSkinTabPage5.TabIndex = 0;
            this.dSkinTabPage5.TabItemImage = null;
            this.dSkinTabPage5.Text = "挑浆准备信息";
            // 
            // dGridListPlasmaBatch
            // 
            this.dGridListPlasmaBatch.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListPlasmaBatch.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListPlasmaBatch.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListPlasmaBatch.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListPlasmaBatch.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListPlasmaBatch.ColumnHeight = 30;
            this.dGridListPlasmaBatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListPlasmaBatch.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListPlasmaBatch.EnabledOrder = false;
            this.dGridListPlasmaBatch.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListPlasmaBatch.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListPlasmaBatch.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListPlasmaBatch.Location = new System.Drawing.Point(0, 0);
            this.dGridListPlasmaBatch.Name = "dGridListPlasmaBatch";
            this.dGridListPlasmaBatch.RowHeight = 30;
            this.dGridListPlasmaBatch.SelectedItem = null;
            this.dGridListPlasmaBatch.Size = new System.Drawing.Size(1284, 626);
            this.dGridListPlasmaBatch.TabIndex = 0;
            this.dGridListPlasmaBatch.Text = "dGridListPlasmaBatch";
            this.dGridListPlasmaBatch.AcceptTask += new System.EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(this.DGridListPlasmaBatch_AcceptTask);
        }

        /// <summary>
        /// The 管理 page's search bar and the 查询 page; ends with the start of dComboBoxGroupType,
        /// which Part 5 finishes.
        /// </summary>
        private void InitializeComponentPart4()
        {
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn39 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn40 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn41 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn42 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn43 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn44 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn45 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn46 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn47 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn48 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn49 = new DSkin.Controls.DSkinGridListColumn();
            DSkin.Controls.DSkinGridListColumn dSkinGridListColumn50 = new DSkin.Controls.DSkinGridListColumn();
            // 
            // dPanelTaskList
            // 
            this.dPanelTaskList.BackColor = System.Drawing.Color.Transparent;
            this.dPanelTaskList.Controls.Add(this.dButtonSyncData);
            this.dPanelTaskList.Controls.Add(this.dButtonPlamaReset);
            this.dPanelTaskList.Controls.Add(this.dButtonPlamaSelect);
            this.dPanelTaskList.Controls.Add(this.dTextBoxContent);
            this.dPanelTaskList.Controls.Add(this.dComboBoxPlasmaType);
            this.dPanelTaskList.Controls.Add(this.dSkinLabel3);
            this.dPanelTaskList.Dock = System.Windows.Forms.DockStyle.Top;
            this.dPanelTaskList.Location = new System.Drawing.Point(0, 0);
            this.dPanelTaskList.Name = "dPanelTaskList";
            this.dPanelTaskList.Size = new System.Drawing.Size(1284, 70);
            this.dPanelTaskList.TabIndex = 0;
            this.dPanelTaskList.Text = "dPanelTaskList";
            // 
            // dButtonSyncData
            // 
            this.dButtonSyncData.BaseColor = System.Drawing.Color.FromArgb(0, 159, 105);
            this.dButtonSyncData.ButtonBorderColor = System.Drawing.Color.FromArgb(0, 159, 105);
            this.dButtonSyncData.ButtonBorderWidth = 1;
            this.dButtonSyncData.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonSyncData.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonSyncData.ForeColor = System.Drawing.Color.White;
            this.dButtonSyncData.HoverColor = System.Drawing.Color.Empty;
            this.dButtonSyncData.HoverImage = null;
            this.dButtonSyncData.Location = new System.Drawing.Point(870, 18);
            this.dButtonSyncData.Name = "dButtonSyncData";
            this.dButtonSyncData.NormalImage = null;
            this.dButtonSyncData.PressColor = System.Drawing.Color.Empty;
            this.dButtonSyncData.PressedImage = null;
            this.dButtonSyncData.Radius = 0;
            this.dButtonSyncData.ShowButtonBorder = true;
            this.dButtonSyncData.Size = new System.Drawing.Size(100, 33);
            this.dButtonSyncData.TabIndex = 5;
            this.dButtonSyncData.Text = "同步";
            this.dButtonSyncData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonSyncData.TextPadding = 0;
            this.dButtonSyncData.Click += new System.EventHandler(this.DButtonSyncData_Click);
            // 
            // dButtonPlamaReset
            // 
            this.dButtonPlamaReset.BaseColor = System.Drawing.Color.FromArgb(254, 156, 35);
            this.dButtonPlamaReset.ButtonBorderColor = System.Drawing.Color.FromArgb(254, 156, 35);
            this.dButtonPlamaReset.ButtonBorderWidth = 1;
            this.dButtonPlamaReset.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonPlamaReset.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonPlamaReset.ForeColor = System.Drawing.Color.White;
            this.dButtonPlamaReset.HoverColor = System.Drawing.Color.Empty;
            this.dButtonPlamaReset.HoverImage = null;
            this.dButtonPlamaReset.Location = new System.Drawing.Point(760, 18);
            this.dButtonPlamaReset.Name = "dButtonPlamaReset";
            this.dButtonPlamaReset.NormalImage = null;
            this.dButtonPlamaReset.PressColor = System.Drawing.Color.Empty;
            this.dButtonPlamaReset.PressedImage = null;
            this.dButtonPlamaReset.Radius = 0;
            this.dButtonPlamaReset.ShowButtonBorder = true;
            this.dButtonPlamaReset.Size = new System.Drawing.Size(100, 33);
            this.dButtonPlamaReset.TabIndex = 4;
            this.dButtonPlamaReset.Text = "重置";
            this.dButtonPlamaReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonPlamaReset.TextPadding = 0;
            this.dButtonPlamaReset.Click += new System.EventHandler(this.DButtonPlamaReset_Click);
            // 
            // dButtonPlamaSelect
            // 
            this.dButtonPlamaSelect.BaseColor = System.Drawing.Color.FromArgb(35, 159, 253);
            this.dButtonPlamaSelect.ButtonBorderColor = System.Drawing.Color.FromArgb(35, 159, 253);
            this.dButtonPlamaSelect.ButtonBorderWidth = 1;
            this.dButtonPlamaSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonPlamaSelect.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonPlamaSelect.ForeColor = System.Drawing.Color.White;
            this.dButtonPlamaSelect.HoverColor = System.Drawing.Color.Empty;
            this.dButtonPlamaSelect.HoverImage = null;
            this.dButtonPlamaSelect.Location = new System.Drawing.Point(650, 18);
            this.dButtonPlamaSelect.Name = "dButtonPlamaSelect";
            this.dButtonPlamaSelect.NormalImage = null;
            this.dButtonPlamaSelect.PressColor = System.Drawing.Color.Empty;
            this.dButtonPlamaSelect.PressedImage = null;
            this.dButtonPlamaSelect.Radius = 0;
            this.dButtonPlamaSelect.ShowButtonBorder = true;
            this.dButtonPlamaSelect.Size = new System.Drawing.Size(100, 33);
            this.dButtonPlamaSelect.TabIndex = 3;
            this.dButtonPlamaSelect.Text = "查询";
            this.dButtonPlamaSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonPlamaSelect.TextPadding = 0;
            this.dButtonPlamaSelect.Click += new System.EventHandler(this.DButtonPlamaSelect_Click);
            // 
            // dTextBoxContent
            // 
            this.dTextBoxContent.BitmapCache = false;
            this.dTextBoxContent.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.dTextBoxContent.Location = new System.Drawing.Point(330, 18);
            this.dTextBoxContent.Name = "dTextBoxContent";
            this.dTextBoxContent.Size = new System.Drawing.Size(300, 33);
            this.dTextBoxContent.TabIndex = 2;
            this.dTextBoxContent.TransparencyKey = System.Drawing.Color.Empty;
            this.dTextBoxContent.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dTextBoxContent.WaterText = "";
            this.dTextBoxContent.WaterTextOffset = new System.Drawing.Point(0, 0);
            // 
            // dComboBoxPlasmaType
            // 
            this.dComboBoxPlasmaType.AutoDrawSelecedItem = true;
            this.dComboBoxPlasmaType.ButtonBorderWidth = 1;
            this.dComboBoxPlasmaType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dComboBoxPlasmaType.DisplayMember = null;
            this.dComboBoxPlasmaType.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.dComboBoxPlasmaType.HoverColor = System.Drawing.Color.Empty;
            this.dComboBoxPlasmaType.HoverImage = null;
            this.dComboBoxPlasmaType.InnerListBox.BackColor = System.Drawing.Color.Transparent;
            this.dComboBoxPlasmaType.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dComboBoxPlasmaType.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dComboBoxPlasmaType.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dComboBoxPlasmaType.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dComboBoxPlasmaType.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dComboBoxPlasmaType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dComboBoxPlasmaType.InnerListBox.Name = "";
            this.dComboBoxPlasmaType.InnerListBox.ScrollBarWidth = 12;
            this.dComboBoxPlasmaType.InnerListBox.TabIndex = 0;
            this.dComboBoxPlasmaType.InnerListBox.Value = 0D;
            this.dComboBoxPlasmaType.IsDrawText = false;
            this.dComboBoxPlasmaType.ItemHoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.dComboBoxPlasmaType.Location = new System.Drawing.Point(110, 18);
            this.dComboBoxPlasmaType.Name = "dComboBoxPlasmaType";
            this.dComboBoxPlasmaType.NormalImage = null;
            this.dComboBoxPlasmaType.PaddingLeft = 2;
            this.dComboBoxPlasmaType.PressColor = System.Drawing.Color.Empty;
            this.dComboBoxPlasmaType.PressedImage = null;
            this.dComboBoxPlasmaType.Radius = 0;
            this.dComboBoxPlasmaType.SelectedIndex = -1;
            this.dComboBoxPlasmaType.ShowArrow = true;
            this.dComboBoxPlasmaType.ShowButtonBorder = true;
            this.dComboBoxPlasmaType.Size = new System.Drawing.Size(200, 33);
            this.dComboBoxPlasmaType.TabIndex = 1;
            this.dComboBoxPlasmaType.Text = "dSkinComboBox1";
            this.dComboBoxPlasmaType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dComboBoxPlasmaType.TextPadding = 3;
            this.dComboBoxPlasmaType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            ((System.Windows.Forms.ToolStrip)this.dComboBoxPlasmaType.ToolStripDropDown).LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dComboBoxPlasmaType.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dComboBoxPlasmaType.ToolStripDropDown.Name = "";
            this.dComboBoxPlasmaType.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dComboBoxPlasmaType.ToolStripDropDown.Resizable = false;
            this.dComboBoxPlasmaType.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.dComboBoxPlasmaType.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dComboBoxPlasmaType.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dComboBoxPlasmaType.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dComboBoxPlasmaType.ValueMember = null;
            // 
            // dSkinLabel3
            // 
            this.dSkinLabel3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dSkinLabel3.Location = new System.Drawing.Point(20, 22);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Size = new System.Drawing.Size(72, 24);
            this.dSkinLabel3.TabIndex = 0;
            this.dSkinLabel3.Text = "查询类型";
            // 
            // dTabPageQuery
            // 
            this.dTabPageQuery.BackColor = System.Drawing.Color.Transparent;
            this.dTabPageQuery.Controls.Add(this.dPanelQuery);
            this.dTabPageQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dTabPageQuery.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dTabPageQuery.Location = new System.Drawing.Point(0, 1);
            this.dTabPageQuery.Name = "dTabPageQuery";
            this.dTabPageQuery.Size = new System.Drawing.Size(1284, 736);
            this.dTabPageQuery.TabIndex = 2;
            this.dTabPageQuery.TabItemImage = null;
            this.dTabPageQuery.Text = "查询";
            // 
            // dPanelQuery
            // 
            this.dPanelQuery.BackColor = System.Drawing.Color.Transparent;
            this.dPanelQuery.Controls.Add(this.dGridListQuery);
            this.dPanelQuery.Controls.Add(this.dPanelQueryOptions);
            this.dPanelQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dPanelQuery.Location = new System.Drawing.Point(0, 0);
            this.dPanelQuery.Name = "dPanelQuery";
            this.dPanelQuery.Size = new System.Drawing.Size(1284, 736);
            this.dPanelQuery.TabIndex = 0;
            this.dPanelQuery.Text = "dPanelQuery";
            // 
            // dGridListQuery
            // 
            dSkinGridListColumn39.DataPropertyName = "ScanIndex";
            dSkinGridListColumn39.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn39.Name = "序号";
            dSkinGridListColumn39.Width = 60;
            dSkinGridListColumn40.DataPropertyName = "batchNo";
            dSkinGridListColumn40.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn40.Name = "挑浆准备号";
            dSkinGridListColumn40.Width = 150;
            dSkinGridListColumn41.DataPropertyName = "plasmaNo";
            dSkinGridListColumn41.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn41.Name = "血浆编号";
            dSkinGridListColumn41.Width = 170;
            dSkinGridListColumn42.DataPropertyName = "donorName";
            dSkinGridListColumn42.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn42.Name = "献浆员";
            dSkinGridListColumn42.Width = 100;
            dSkinGridListColumn43.DataPropertyName = "bloodId";
            dSkinGridListColumn43.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn43.Name = "血液编号";
            dSkinGridListColumn43.Width = 130;
            dSkinGridListColumn44.DataPropertyName = "GroupType";
            dSkinGridListColumn44.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn44.Name = "分拣类型";
            dSkinGridListColumn44.Width = 120;
            dSkinGridListColumn45.DataPropertyName = "GroupSort";
            dSkinGridListColumn45.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn45.Name = "通道";
            dSkinGridListColumn45.Width = 60;
            dSkinGridListColumn46.DataPropertyName = "SortBoxNo";
            dSkinGridListColumn46.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn46.Name = "箱号";
            dSkinGridListColumn46.Width = 90;
            dSkinGridListColumn47.DataPropertyName = "boxNo";
            dSkinGridListColumn47.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn47.Name = "箱码";
            dSkinGridListColumn47.Width = 150;
            dSkinGridListColumn48.DataPropertyName = "Storage";
            dSkinGridListColumn48.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn48.Name = "库房";
            dSkinGridListColumn48.Width = 90;
            dSkinGridListColumn49.DataPropertyName = "SortDate";
            dSkinGridListColumn49.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn49.Name = "分拣时间";
            dSkinGridListColumn49.Width = 170;
            dSkinGridListColumn50.DataPropertyName = "UpLoadState";
            dSkinGridListColumn50.ItemType = DSkin.Controls.ControlType.Text;
            dSkinGridListColumn50.Name = "已上传";
            dSkinGridListColumn50.Width = 70;
            this.dGridListQuery.Borders.AllColor = System.Drawing.Color.Silver;
            this.dGridListQuery.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dGridListQuery.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dGridListQuery.Borders.RightColor = System.Drawing.Color.Silver;
            this.dGridListQuery.Borders.TopColor = System.Drawing.Color.Silver;
            this.dGridListQuery.ColumnHeight = 30;
            this.dGridListQuery.Columns.AddRange(new DSkin.Controls.DSkinGridListColumn[] {
                dSkinGridListColumn39,
                dSkinGridListColumn40,
                dSkinGridListColumn41,
                dSkinGridListColumn42,
                dSkinGridListColumn43,
                dSkinGridListColumn44,
                dSkinGridListColumn45,
                dSkinGridListColumn46,
                dSkinGridListColumn47,
                dSkinGridListColumn48,
                dSkinGridListColumn49,
                dSkinGridListColumn50});
            this.dGridListQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridListQuery.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGridListQuery.EnabledOrder = false;
            this.dGridListQuery.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListQuery.GridLineColor = System.Drawing.Color.Silver;
            this.dGridListQuery.HeaderFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dGridListQuery.Location = new System.Drawing.Point(0, 100);
            this.dGridListQuery.Name = "dGridListQuery";
            this.dGridListQuery.RowHeight = 30;
            this.dGridListQuery.SelectedItem = null;
            this.dGridListQuery.Size = new System.Drawing.Size(1284, 636);
            this.dGridListQuery.TabIndex = 1;
            this.dGridListQuery.Text = "dGridListQuery";
            this.dGridListQuery.AcceptTask += new System.EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(this.DGridListQuery_AcceptTask);
            // 
            // dPanelQueryOptions
            // 
            this.dPanelQueryOptions.BackColor = System.Drawing.Color.Transparent;
            this.dPanelQueryOptions.Controls.Add(this.dButtonExPort);
            this.dPanelQueryOptions.Controls.Add(this.dButtonQuery);
            this.dPanelQueryOptions.Controls.Add(this.dTextBoxQueryData);
            this.dPanelQueryOptions.Controls.Add(this.dLabelQueryData);
            this.dPanelQueryOptions.Controls.Add(this.dComboBoxGroupType);
            this.dPanelQueryOptions.Controls.Add(this.dSkinLabel4);
            this.dPanelQueryOptions.Controls.Add(this.dComboBoxQueryType);
            this.dPanelQueryOptions.Controls.Add(this.dLabelQueryType);
            this.dPanelQueryOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.dPanelQueryOptions.Location = new System.Drawing.Point(0, 0);
            this.dPanelQueryOptions.Name = "dPanelQueryOptions";
            this.dPanelQueryOptions.Size = new System.Drawing.Size(1284, 100);
            this.dPanelQueryOptions.TabIndex = 0;
            this.dPanelQueryOptions.Text = "dPanelQueryOptions";
            // 
            // dButtonExPort
            // 
            this.dButtonExPort.BaseColor = System.Drawing.Color.FromArgb(0, 159, 105);
            this.dButtonExPort.ButtonBorderColor = System.Drawing.Color.FromArgb(0, 159, 105);
            this.dButtonExPort.ButtonBorderWidth = 1;
            this.dButtonExPort.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonExPort.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonExPort.ForeColor = System.Drawing.Color.White;
            this.dButtonExPort.HoverColor = System.Drawing.Color.Empty;
            this.dButtonExPort.HoverImage = null;
            this.dButtonExPort.Location = new System.Drawing.Point(1140, 45);
            this.dButtonExPort.Name = "dButtonExPort";
            this.dButtonExPort.NormalImage = null;
            this.dButtonExPort.PressColor = System.Drawing.Color.Empty;
            this.dButtonExPort.PressedImage = null;
            this.dButtonExPort.Radius = 0;
            this.dButtonExPort.ShowButtonBorder = true;
            this.dButtonExPort.Size = new System.Drawing.Size(100, 33);
            this.dButtonExPort.TabIndex = 19;
            this.dButtonExPort.Text = "导出";
            this.dButtonExPort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonExPort.TextPadding = 0;
            this.dButtonExPort.Click += new System.EventHandler(this.DButtonExPort_Click);
            // 
            // dButtonQuery
            // 
            this.dButtonQuery.BaseColor = System.Drawing.Color.FromArgb(35, 159, 253);
            this.dButtonQuery.ButtonBorderColor = System.Drawing.Color.FromArgb(35, 159, 253);
            this.dButtonQuery.ButtonBorderWidth = 1;
            this.dButtonQuery.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dButtonQuery.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dButtonQuery.ForeColor = System.Drawing.Color.White;
            this.dButtonQuery.HoverColor = System.Drawing.Color.Empty;
            this.dButtonQuery.HoverImage = null;
            this.dButtonQuery.Location = new System.Drawing.Point(1030, 45);
            this.dButtonQuery.Name = "dButtonQuery";
            this.dButtonQuery.NormalImage = null;
            this.dButtonQuery.PressColor = System.Drawing.Color.Empty;
            this.dButtonQuery.PressedImage = null;
            this.dButtonQuery.Radius = 0;
            this.dButtonQuery.ShowButtonBorder = true;
            this.dButtonQuery.Size = new System.Drawing.Size(100, 33);
            this.dButtonQuery.TabIndex = 18;
            this.dButtonQuery.Text = "查询";
            this.dButtonQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dButtonQuery.TextPadding = 0;
            this.dButtonQuery.Click += new System.EventHandler(this.DButtonQuery_Click);
            // 
            // dTextBoxQueryData
            // 
            this.dTextBoxQueryData.BitmapCache = false;
            this.dTextBoxQueryData.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.dTextBoxQueryData.Location = new System.Drawing.Point(752, 45);
            this.dTextBoxQueryData.Name = "dTextBoxQueryData";
            this.dTextBoxQueryData.Size = new System.Drawing.Size(260, 33);
            this.dTextBoxQueryData.TabIndex = 17;
            this.dTextBoxQueryData.TransparencyKey = System.Drawing.Color.Empty;
            this.dTextBoxQueryData.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dTextBoxQueryData.WaterText = "";
            this.dTextBoxQueryData.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dTextBoxQueryData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DTextBoxQueryData_MouseClick);
            // 
            // dLabelQueryData
            // 
            this.dLabelQueryData.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dLabelQueryData.Location = new System.Drawing.Point(752, 20);
            this.dLabelQueryData.Name = "dLabelQueryData";
            this.dLabelQueryData.Size = new System.Drawing.Size(72, 24);
            this.dLabelQueryData.TabIndex = 16;
            this.dLabelQueryData.Text = "查询内容";
            // 
            // dComboBoxGroupType
            // 
            this.dComboBoxGroupType.AutoDrawSelecedItem = true;
            this.dComboBoxGroupType.ButtonBorderWidth = 1;
            this.dComboBoxGroupType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dComboBoxGroupType.DisplayMember = null;
            this.dComboBoxGroupType.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.dComboBoxGroupType.HoverColor = System.Drawing.Color.Empty;
            this.dComboBoxGroupType.HoverImage = null;
            this.dComboBoxGroupType.InnerListBox.BackColor = System.Drawing.Color.Transparent;
            this.dComboBoxGroupType.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dComboBoxGroupType.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dComboBoxGroupType.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dComboBoxGroupType.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dComboBoxGroupType.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dComboBoxGroupType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dComboBoxGroupType.InnerListBox.Name = "";
            this.dComboBoxGroupType.InnerListBox.ScrollBarWidth = 12;
            this.dComboBoxGroupType.InnerListBox.TabIndex = 0;
            this.dComboBoxGroupType.InnerListBox.Value = 0D;
            this.dComboBoxGroupType.IsDrawText = false;
            this.dComboBoxGroupType.ItemHoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.dComboBoxGroupType.Location = new System.Drawing.Point(401, 45);
            this.dComboBoxGroupType.Name = "dComboBoxGroupType";
            this.dComboBoxGroupType.NormalImage = null;
            this.dComboBoxGroupType.PaddingLeft = 2;
            this.dComboBoxGroupType.PressColor = System.Drawing.Color.Empty;
            this.dComboBoxGroupType.PressedImage = null;
            this.dComboBoxGroupType.Radius = 0;
            this.dComboBoxGroupType.SelectedIndex = -1;
            this.dComboBoxGroupType.ShowArrow = true;
            this.dComboBoxGroupType.ShowButtonBorder = true;
            this.dComboBoxGroupType.Size = new System.Drawing.Size(333, 33);
            this.dComboBoxGroupType.TabIndex = 15;
            this.dComboBoxGroupType.Text = "dSkinComboBox1";
            this.dComboBoxGroupType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dComboBoxGroupType.TextPadding = 3;
            this.dComboBoxGroupType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
        }
    }
}
