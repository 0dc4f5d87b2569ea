/*
 * Loads, saves, resets and archives the two settings objects, ApplicationConfig and
 * ParametersConfig. Both live on Program and are reached through the private Settings and
 * Parameter wrappers. Loading calls SettingsBase.Load with a JSON file in the personal folder and
 * the Backup folder, turns on backups and hooks one shared save-failure handler. Saving, reset,
 * export and import all use the same file paths, and in sandbox mode those paths are null.
 * LoadInitialSettings must run before anything reads Program.Settings, because it is what assigns
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using HandyModule;

using MidaRel.Properties;

using Newtonsoft.Json;

namespace MidaRel
{
    /// <summary>
    /// 配置管理类。
    /// </summary>
    internal static class SettingManager
    {
        /// <summary>
        /// These names are used both for the on-disk paths and for the entry names Export writes,
        /// so an archive's entries match the files Load reads.
        /// </summary>
        private const string ApplicationConfigFileName = "ApplicationConfig.json";
        private const string ParametersConfigFileName = "ParametersConfig.json";
        private const int SettingsSaveFailWarningLimit = 3;
        /// <summary>
        /// Both events start unsignaled and are set by the background task in LoadInitialSettings,
        /// which starts only after both configs have loaded synchronously.
        /// </summary>
        private static readonly ManualResetEvent settingsResetEvent = new ManualResetEvent(false);
        private static readonly ManualResetEvent parameterResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Shared by both settings objects and only ever incremented, so at most three save-failure
        /// boxes appear per run.
        /// </summary>
        private static int settingsSaveFailWarningCount;

        /// <summary>
        /// 配置文件路径。
        /// </summary>
        private static string ApplicationConfigFilePath
        {
            get
            {
                // In sandbox mode the path is null, so Load, Save and the File calls in
                // ResetSettings all receive null instead of a file location.
                if (Program.Sandbox)
                {
                    return null;
                }
                return Path.Combine(Program.PersonalFolder, ApplicationConfigFileName);
            }
        }

        private static string ParametersConfigFilePath
        {
            get
            {
                if (Program.Sandbox)
                {
                    return null;
                }
                return Path.Combine(Program.PersonalFolder, ParametersConfigFileName);
            }
        }

        /// <summary>
        /// 备份文件夹。
        /// </summary>
        public static string BackupFolder => Path.Combine(Program.PersonalFolder, "Backup");

        /// <summary>
        /// 程序配置。
        /// </summary>
        private static ApplicationConfig Settings { get => Program.Settings; set => Program.Settings = value; }

        private static ParametersConfig Parameter { get => Program.Parameter; set => Program.Parameter = value; }

        /// <summary>
        /// 初始化设置相关参数。
        /// </summary>
        public static void LoadInitialSettings()
        {
            // Both configs load synchronously before the task starts, so the task can read
            // Program.Settings.CheckUpdateURL.
            LoadApplicationConfig();
            LoadParametersConfig();

            _ = Task.Run(() =>
            {
                settingsResetEvent.Set();
                parameterResetEvent.Set();

                // The updater uses CheckUpdateURL as it came from the file, so a value saved there
                // takes effect here.
                var updater = FSLib.App.SimpleUpdater.Updater.CreateUpdaterInstance(Program.Settings.CheckUpdateURL, "update_c.xml");
                // The lambdas capture updater, so each handler can read updater.Context when its
                // event fires and build its tip text from it.
                updater.Error += (s, e) => MessageBoxTips.ShowTips("更新发生了错误：" + updater.Context.Exception.Message, null, null, Color.Empty, 200, true, true);
                updater.UpdatesFound += (s, e) => MessageBoxTips.ShowTips("发现了新版本：" + updater.Context.UpdateInfo.AppVersion, null, null, Color.Empty, 200, true, true);
                updater.NoUpdatesFound += (s, e) => MessageBoxTips.ShowTips("没有新版本！", null, null, Color.Empty, 200, true, true);
                updater.MinmumVersionRequired += (s, e) => MessageBoxTips.ShowTips("当前版本过低无法使用自动更新！", null, null, Color.Empty, 200, true, true);
            });
        }

        /// <summary>
        /// 加载<seealso cref="Settings"/>。
        /// </summary>
        /// <param name="fallbackSupport">是否启用回退支持。</param>
        public static void LoadApplicationConfig(bool fallbackSupport = false)
        {
            // Each call creates a new instance and replaces Program.Settings, then turns on
            // backups and attaches the failure handler to that instance; ResetSettings and
            // LoadAllSettings call this again to get a new instance set up the same way.
            Settings = SettingsBase<ApplicationConfig>.Load(ApplicationConfigFilePath, BackupFolder, fallbackSupport);
            Settings.CreateBackup = true;
            Settings.CreateWeeklyBackup = true;
            Settings.SettingsSaveFailed += Settings_SettingsSaveFailed;
        }

        public static void LoadParametersConfig(bool fallbackSupport = false)
        {
            Parameter = SettingsBase<ParametersConfig>.Load(ParametersConfigFilePath, BackupFolder, fallbackSupport);
            Parameter.CreateBackup = true;
            Parameter.CreateWeeklyBackup = true;
            Parameter.SettingsSaveFailed += Settings_SettingsSaveFailed;
        }

        /// <summary>
        /// 保存设置失败时显示提示信息。
        /// </summary>
        /// <param name="e">异常。</param>
        private static void Settings_SettingsSaveFailed(Exception e)
        {
            // The counter starts at 0, so boxes show at counts 0, 1 and 2; after the third the
            // count equals 3 and later failures are ignored.
            if (settingsSaveFailWarningCount == SettingsSaveFailWarningLimit)
            {
                return;
            }

            string errorMessage;
            // These two exception types get a fixed resource message instead of the exception's
            // own text.
            if (e is UnauthorizedAccessException || e is FileNotFoundException)
            {
                errorMessage = Resources.YourAntiVirusSoftwareOrTheControlledFolderAccessFeatureInWindows10CouldBeBlockingSystem;
            }
            else
            {
                errorMessage = e.Message;
            }

            MessageBox.Show(errorMessage, Resources.FailedToSaveSettings);
            settingsSaveFailWarningCount++;
        }

        /// <summary>
        /// 从文件中加载所有设置。
        /// </summary>
        public static void LoadAllSettings()
        {
            LoadApplicationConfig();
            LoadParametersConfig();
        }

        /// <summary>
        /// 保存所有设置。
        /// </summary>
        public static void SaveAllSettings()
        {
            // The null-conditional calls skip an object that was never loaded.
            Settings?.Save(ApplicationConfigFilePath);
            Parameter?.Save(ParametersConfigFilePath);
        }

        /// <summary>
        /// 异步保存<seealso cref="Settings"/>。
        /// </summary>
        public static void SaveApplicationConfigAsync()
        {
            // Nothing here waits on the save, so the caller returns at once and learns of a
            // failure only through SettingsSaveFailed.
            Settings?.SaveAsync(ApplicationConfigFilePath);
        }

        public static void SaveParametersConfigAsync()
        {
            Parameter?.SaveAsync(ParametersConfigFilePath);
        }

        /// <summary>
        /// 异步保存所有设置。
        /// </summary>
        public static void SaveAllSettingsAsync()
        {
            SaveApplicationConfigAsync();
            SaveParametersConfigAsync();
        }

        /// <summary>
        /// 重置所有设置。
        /// </summary>
        public static void ResetSettings()
        {
            // The file is deleted before the reload so the old values cannot be read back.
            // File.Exists returns false for a null path, so in sandbox mode only the reload runs.
            if (File.Exists(ApplicationConfigFilePath))
            {
                File.Delete(ApplicationConfigFilePath);
            }
            LoadApplicationConfig();

            if (File.Exists(ParametersConfigFilePath))
            {
                File.Delete(ParametersConfigFilePath);
            }
            LoadParametersConfig();
        }

        /// <summary>
        /// 导出备份数据。
        /// </summary>
        /// <param name="archivePath">备份文件路径。</param>
        /// <param name="settings">是否确定导出配置。</param>
        /// <returns>是否成功导出。</returns>
        public static bool Export(string archivePath, bool settings)
        {
            // The streams are declared outside the try so the finally block can dispose them even
            // when Compress throws.
            MemoryStream settingsStream = null, parameterStream = null;
            try
            {
                var entries = new List<ZipEntryInfo>();
                // When settings is false the list stays empty, and Compress is still called with
                // it.
                if (settings)
                {
                    settingsStream = Settings.SaveToMemoryStream();
                    entries.Add(new ZipEntryInfo(settingsStream, ApplicationConfigFileName));
                    parameterStream = Parameter.SaveToMemoryStream();
                    entries.Add(new ZipEntryInfo(parameterStream, ParametersConfigFileName));
                }

                ZipManager.Compress(archivePath, entries);
                return true;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException(ex, "Exception");
                // The full exception text, including the stack trace, goes into the box, and the
                // method then returns false.
                MessageBox.Show("Error while exporting backup:\r\n" + ex, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                settingsStream?.Dispose();
                parameterStream?.Dispose();
            }

            return false;
        }

        /// <summary>
        /// 导入备份数据。
        /// </summary>
        /// <param name="archivePath">备份文件路径。</param>
        /// <returns>是否成功导入。</returns>
        public static bool Import(string archivePath)
        {
            try
            {
                // Only entries ending in json or xml are extracted into the personal folder.
                // Nothing here reloads the configs, so the objects in memory keep their old values
                // until LoadAllSettings runs.
                _ = ZipManager.Extract(archivePath, Program.PersonalFolder, true, entry => Helpers.CheckExtension(entry.Name, new[] { "json", "xml" }));
                return true;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException(ex, "Exception");
                MessageBox.Show("Error while importing backup:\r\n" + ex, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        public static void Backup(string guid = "ZALTEVANData")
        {
            try
            {
                DebugHelper.WriteLine($"开始备份本地数据库文件.{guid}");
                // The name is the guid, a dash, and the local time as 14 digits running from year
                // to second, so two backups made in the same second get the same name.
                var zipName = $"{guid}-{DateTime.Now:yyyyMMddHHmmss}";
                var backupFilePath = Path.Combine(Path.GetTempPath(), zipName + ".db");
                // The database is copied to the temp folder first so the archive is built from
                // that copy rather than the file in use; the true argument overwrites an earlier
                // copy with the same name.
                File.Copy(Program.DataFilePath, backupFilePath, true);
                if (!Directory.Exists(BackupFolder))
                {
                    _ = Directory.CreateDirectory(BackupFolder);
                }
                var zipFileName = Path.Combine(BackupFolder, zipName + ".zip");
                DebugHelper.WriteLine($"压缩备份文件：{zipFileName}");
                ZipManager.Compress(zipFileName, new List<ZipEntryInfo> { new ZipEntryInfo(backupFilePath) });
                if (File.Exists(backupFilePath))
                {
                    File.Delete(backupFilePath);
                }

                DebugHelper.WriteLine("本地数据库文件备份完成.");
            }
            catch (Exception ex)
            {
                // GetFrame(0) of a new StackTrace is this method, so the log reads as
                // SettingManager.Backup. The exception is swallowed, and the caller gets no sign
                // that the backup failed.
                DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
            }
        }
    }
}
