/*
 * Holds the program's user settings as one object that SettingsBase loads and saves, and that
 * SettingManager keeps in ApplicationConfig.json. The plain public fields hold values the program
 * records on its own, such as window placement, tray behaviour and update flags. The properties
 * carry Category, Description and Editor attributes so a PropertyGrid can group and edit them; a
 * PropertyGrid lists properties only, so the fields never appear there. Newtonsoft.Json writes
 * public fields and properties alike by default, so both kinds end up in the file.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using HandyModule;

using Newtonsoft.Json;

namespace MidaRel
{
    /// <summary>
    /// 设置选项参数类。
    /// </summary>
    public class ApplicationConfig : SettingsBase<ApplicationConfig>
    {
        public string URL_ISSUES = "";

        /// <summary>
        /// Bool fields without an initializer start false; FirstTimeMinimizeToTray,
        /// TrayIconProgressEnabled and TaskbarProgressEnabled below start true, and values read
        /// from the file replace either.
        /// </summary>
        public bool RememberUserName;

        public bool ShowTray;

        public bool SilentRun;

        public bool UseWhiteIcon;

        public bool RememberMainFormPosition;

        public bool RememberMainFormSize;

        public bool CheckPreReleaseUpdates;

        public bool UseCustomScreenshotsPath;

        public bool FirstTimeMinimizeToTray = true;

        public string UserName = "";

        public bool TrayIconProgressEnabled = true;

        public bool TaskbarProgressEnabled = true;

        /// <summary>
        /// Point.Empty is (0,0) and Size.Empty is 0×0, so both read as zero until a real position
        /// or size is stored.
        /// </summary>
        public Point MainFormPosition = Point.Empty;

        public Size MainFormSize = Size.Empty;

        /// <summary>
        /// Main screenshot folder, kept as a plain field; CustomScreenshotsPath2 further down is
        /// the secondary location, and only that one is editable in the grid.
        /// </summary>
        public string CustomScreenshotsPath = "";

        public string SaveImageSubFolderPattern = @"%y-%mo";

        /// <summary>
        /// 检查更新网址。
        /// </summary>
        [Category("Application")]
        [Description("检查更新网址。")]
        public string CheckUpdateURL { get; set; } = @"http://updates.example/u/22/04/{0}";

        /// <summary>
        /// 自动检查更新。
        /// </summary>
        [Category("Application")]
        [Description("自动检查更新。")]
        [DefaultValue(false)]
        public bool AutoCheckUpdate { get; set; }

        /// <summary>
        /// The Editor attribute makes a PropertyGrid open ExeFileNameEditor for this entry instead
        /// of a plain text box.
        /// </summary>
        [Category("Application")]
        [Description("URL将使用此路径而不是默认浏览器打开。示例路径： chrome.exe")]
        [DefaultValue("")]
        [Editor(typeof(ExeFileNameEditor), typeof(UITypeEditor))]
        public string BrowserPath { get; set; }

        /// <summary>
        /// The empty Description leaves the grid's help pane blank when this entry is selected.
        /// </summary>
        [Category("Application")]
        [Description("")]
        [DefaultValue(false)]
        public bool DevMode { get; set; }

        /// <summary>
        /// 数据上传程序自启标志。
        /// </summary>
        [Category("Upload")]
        [Description("数据上传程序自启标志。如果设为True,程序在启动时依据设定启动程序。")]
        [DefaultValue(false)]
        public bool UploadProgramEnable { get; set; }

        /// <summary>
        /// 数据上传程序路径。
        /// </summary>
        [Category("Upload")]
        [Description("数据上传程序路径。")]
        [Editor(typeof(ExeFileNameEditor), typeof(UITypeEditor))]
        public string UploadProgramPath { get; set; }

        /// <summary>
        /// 数据上传程序名称。
        /// </summary>
        [Category("Upload")]
        [Description("数据上传程序名称。")]
        public string UploadProgramName { get; set; }

        /// <summary>
        /// 自定义图片保存路径（辅助位置）。
        /// </summary>
        [Category("Paths")]
        [Description("自定义图片保存路径（辅助位置）。如果自定义图片保存路径暂时不可用（例如网络共享），软件将使用此位置（建议使用本地路径）。")]
        [Editor(typeof(DirectoryNameEditor), typeof(UITypeEditor))]
        public string CustomScreenshotsPath2 { get; set; }

        /// <summary>
        /// 启动窗体背景图片路径。
        /// </summary>
        [Category("LoadForm")]
        [Description("启动窗体背景图片路径。")]
        [DefaultValue(@"Resources/Logo.jpg")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        public string LoadFormImagePath { get; set; }

        /// <summary>
        /// 启动窗体描述文字颜色。
        /// </summary>
        [Category("LoadForm")]
        [Description("启动窗体描述文字颜色。")]
        public Color LoadFormTextColor { get; set; } = Color.White;

        /// <summary>
        /// 启动窗体描述文字内容。
        /// </summary>
        [Category("LoadForm")]
        [Description("启动窗体描述文字内容。")]
        [DefaultValue("")]
        public string LoadFormTextContent { get; set; }

        /// <summary>
        /// 主窗体显示软件名称。
        /// </summary>
        [Category("MainForm")]
        [Description("主窗体显示软件名称。")]
        public string MainFormName { get; set; } = "MidaRel";

        /// <summary>
        /// 主窗体预览图片路径。
        /// </summary>
        [Category("MainForm")]
        [Description("主窗体预览图片路径。")]
        [DefaultValue("")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        public string MainFormImagePath { get; set; }

        /// <summary>
        /// 软件运行状态颜色。
        /// </summary>
        [Category("MainForm")]
        [Description("软件运行状态颜色。")]
        public Color SoftRunColor { get; set; } = Color.FromArgb(0, 192, 0);

        /// <summary>
        /// 软件停止状态颜色。
        /// </summary>
        [Category("MainForm")]
        [Description("软件停止状态颜色。")]
        public Color SoftEndColor { get; set; } = Color.FromArgb(255, 77, 59);

        /// <summary>
        /// A plain field among the MainForm properties, so it is saved but not shown in the grid;
        /// BackgroundColor below defaults to the second entry of SkinBackColors.
        /// </summary>
        public bool UseBackgroundImage = true;

        /// <summary>
        /// 软件背景颜色。
        /// </summary>
        [Category("MainForm")]
        [Description("软件背景颜色。")]
        public Color BackgroundColor { get; set; } = Color.FromArgb(48, 166, 106);

        /// <summary>
        /// 背景颜色集合。
        /// </summary>
        [Category("MainForm")]
        [Description("背景颜色集合。")]
        public Color[] SkinBackColors { get; set; } = new Color[]
        {
            Color.FromArgb(39, 138, 221),
            Color.FromArgb(48, 166, 106),
            Color.FromArgb(107, 81, 191),
            Color.FromArgb(0, 130, 154),
            Color.FromArgb(21, 155, 118),
            Color.FromArgb(80, 176, 172),
            Color.FromArgb(229, 98, 129),
            Color.FromArgb(218, 66, 78),
            Color.FromArgb(79, 192, 232),
            Color.FromArgb(0, 149, 135),
            Color.FromArgb(44, 90, 188)
        };

        /// <summary>
        /// DefaultValue attributes assign nothing by themselves in .NET, so properties such as
        /// AutoCheckUpdate and LoadFormImagePath, which have the attribute but no initializer, keep
        /// false or null unless ApplyDefaultPropertyValues sets them here. Properties with neither,
        /// such as UploadProgramPath, have no default other than null.
        /// </summary>
        public ApplicationConfig() => this.ApplyDefaultPropertyValues();
    }
}
