/*
 * Starts the application. Main reads the -silent and -sandbox flags, creates the personal folder,
 * loads settings and opens the local database, then runs the loading form and saves all settings
 * when the message loop ends. Restart saves settings, closes the main window and launches a new
 * process with the same arguments, but only if that window really closed. ExternalProgram starts
 * the configured upload program when it is enabled, present and not already running.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HandyModule;
using HandyModule.DataAccess.IOC;

namespace MidaRel
{
    /// <summary>
    /// 程序入口。
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 程序配置。
        /// </summary>
        public static ApplicationConfig Settings { get; set; }

        /// <summary>
        /// 设备与工单参数。
        /// </summary>
        public static ParametersConfig Parameter { get; set; }

        /// <summary>
        /// 本地数据库。
        /// </summary>
        public static DBManager DBManager { get; set; }

        /// <summary>
        /// 系统主窗体。
        /// </summary>
        public static MainForm MainForm { get; set; }

        /// <summary>
        /// Loaded from MainForm's resources in Initialize, so it is null until Initialize runs.
        /// </summary>
        public static Icon Icon { get; private set; }

        public static string VersionText => "V" + Application.ProductVersion;

        /// <summary>
        /// 打印模板文件夹。
        /// </summary>
        public static string TemplateFolder => Path.Combine(Application.StartupPath, "Templates");

        /// <summary>
        /// 静默启动（-silent）。
        /// </summary>
        public static bool SilentRun { get; private set; }

        /// <summary>
        /// 沙盒运行（-sandbox）：配置不读写文件。
        /// </summary>
        public static bool Sandbox { get; private set; }

        /// <summary>
        /// 个人数据文件夹：配置、数据库与备份。
        /// </summary>
        public static string PersonalFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MidaRel");

        /// <summary>
        /// 本地数据库文件。
        /// </summary>
        public static string DataFilePath => Path.Combine(PersonalFolder, "MidaRel.db");

        /// <summary>
        /// Started first in Initialize, so it measures time since startup.
        /// </summary>
        public static Stopwatch StartTimer { get; private set; }

        [STAThread]
        public static void Main(string[] args)
        {
            Initialize(args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LoadForm());
            // Runs after the last form closes, so settings changed during the session are written
            // on exit.
            SettingManager.SaveAllSettings();
        }

        /// <summary>
        /// 读取启动参数、加载配置并打开本地数据库。
        /// </summary>
        public static void Initialize(string[] args)
        {
            StartTimer = Stopwatch.StartNew();
            // A flag must match in full, ignoring case, so "-Silent" counts but "-silentx" does
            // not.
            SilentRun = args.Any(a => a.Equals("-silent", StringComparison.OrdinalIgnoreCase));
            Sandbox = args.Any(a => a.Equals("-sandbox", StringComparison.OrdinalIgnoreCase));
            DebugHelper.WriteLine("MidaRel starting. Version: {0}", VersionText);
            // Created before settings load and the database opens inside it; a folder that already
            // exists is left as is.
            Directory.CreateDirectory(PersonalFolder);
            Icon = (Icon)new ComponentResourceManager(typeof(MainForm)).GetObject("$this.Icon");
            SettingManager.LoadInitialSettings();
            DBManager = new DBManager(DataFilePath);
        }

        /// <summary>
        /// 保存配置后重新启动程序。
        /// </summary>
        public static void Restart()
        {
            SettingManager.SaveAllSettings();
            // The old window ends through its own exit path; the restart is already confirmed, so
            // the exit confirmation is skipped. A refused exit starts no new instance.
            MainForm.NormallyState = false;
            MainForm.ForceClose();
            if (!MainForm.IsDisposed)
            {
                // Restores the flag cleared above, since this window keeps running.
                MainForm.NormallyState = true;
                return;
            }
            string exe = Application.ExecutablePath;
            // The first command-line element is the executable, so it is skipped, and each
            // remaining argument is wrapped in quotes, so -silent becomes "-silent".
            string arguments = string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(a => "\"" + a + "\""));
            // Under Mono the program is started through the runtime that runs it now.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // MainModule is then the runtime executable, so the program path goes first in its
                // argument list.
                Process.Start(Process.GetCurrentProcess().MainModule.FileName, "\"" + exe + "\" " + arguments);
            }
            else
            {
                Process.Start(exe, arguments);
            }
        }

        /// <summary>
        /// 按设置启动数据上传程序。
        /// </summary>
        public static void ExternalProgram()
        {
            if (!Settings.UploadProgramEnable || string.IsNullOrEmpty(Settings.UploadProgramPath) || !File.Exists(Settings.UploadProgramPath))
            {
                return;
            }
            // The name defaults to the file name without its extension, so Uploader.exe gives
            // Uploader, the form GetProcessesByName matches.
            string name = string.IsNullOrEmpty(Settings.UploadProgramName) ? Path.GetFileNameWithoutExtension(Settings.UploadProgramPath) : Settings.UploadProgramName;
            if (Process.GetProcessesByName(name).Length > 0)
            {
                return;
            }
            try
            {
                Process.Start(Settings.UploadProgramPath);
                DebugHelper.WriteLine("启动数据上传程序:" + Settings.UploadProgramPath);
            }
            catch (Exception ex)
            {
                // A failed start is only logged and never thrown to the caller.
                DebugHelper.WriteException(ex, "启动数据上传程序失败");
            }
        }
    }
}
