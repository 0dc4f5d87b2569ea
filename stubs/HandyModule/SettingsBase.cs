// Stand-in for the maker's HandyModule library: settings persisted as JSON with backups.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace HandyModule
{
    /// <summary>Base of a settings class stored as indented JSON (public fields and properties).</summary>
    public abstract class SettingsBase<T> where T : SettingsBase<T>, new()
    {
        private static readonly Encoding FileEncoding = new UTF8Encoding(false);
        private readonly object saveLock = new object();
        private string backupFolder;

        /// <summary>Raised with the exception when <see cref="Save"/> fails.</summary>
        public event Action<Exception> SettingsSaveFailed;

        [JsonIgnore, Browsable(false)]
        public string FilePath { get; set; }

        /// <summary>True when no file could be read by <see cref="Load"/>.</summary>
        [JsonIgnore, Browsable(false)]
        public bool IsFirstTimeRun { get; set; }

        /// <summary>Copy the previous file to "file.bak" before overwriting it.</summary>
        [JsonIgnore, Browsable(false)]
        public bool CreateBackup { get; set; }

        /// <summary>Keep one copy per week in the backup folder given to <see cref="Load"/>.</summary>
        [JsonIgnore, Browsable(false)]
        public bool CreateWeeklyBackup { get; set; }

        private static JsonSerializerSettings SerializerSettings
        {
            get
            {
                return new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    Formatting = Formatting.Indented,
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                    Culture = CultureInfo.InvariantCulture
                };
            }
        }

        /// <summary>
        /// Reads the file; on a read or parse failure tries "file.bak", then the backups in backupFolder (newest first).
        /// With fallbackSupport a missing file is treated like a failure too. When nothing can be read, returns new T().
        /// </summary>
        public static T Load(string filePath, string backupFolder = null, bool fallbackSupport = false)
        {
            T settings = null;
            if (!string.IsNullOrEmpty(filePath))
            {
                bool exists = File.Exists(filePath);
                if (exists)
                    settings = TryRead(filePath);
                if (settings == null && (exists || fallbackSupport))
                {
                    settings = TryRead(filePath + ".bak");
                    if (settings == null && !string.IsNullOrEmpty(backupFolder) && Directory.Exists(backupFolder))
                    {
                        string pattern = Path.GetFileNameWithoutExtension(filePath) + "-*" + Path.GetExtension(filePath);
                        foreach (string backup in Directory.GetFiles(backupFolder, pattern).OrderByDescending(File.GetLastWriteTimeUtc))
                        {
                            settings = TryRead(backup);
                            if (settings != null)
                                break;
                        }
                    }
                }
            }

            bool firstTime = settings == null;
            if (settings == null)
                settings = new T();
            settings.FilePath = filePath;
            settings.IsFirstTimeRun = firstTime;
            settings.backupFolder = backupFolder;
            return settings;
        }

        private static T TryRead(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return null;
                string json = File.ReadAllText(path, Encoding.UTF8);
                if (string.IsNullOrWhiteSpace(json))
                    return null;
                return JsonConvert.DeserializeObject<T>(json, SerializerSettings);
            }
            catch (Exception e)
            {
                DebugHelper.WriteException(e, "读取配置失败: " + path);
                return null;
            }
        }

        private string Serialize()
        {
            return JsonConvert.SerializeObject(this, typeof(T), SerializerSettings);
        }

        /// <summary>Writes the JSON through "file.temp"; returns false (and raises SettingsSaveFailed) on any error.</summary>
        public bool Save(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return false;
            lock (saveLock)
            {
                try
                {
                    string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
                    if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                        Directory.CreateDirectory(directory);

                    string tempPath = filePath + ".temp";
                    File.WriteAllText(tempPath, Serialize(), FileEncoding);

                    if (File.Exists(filePath))
                    {
                        if (CreateBackup && new FileInfo(filePath).Length > 0)
                            File.Copy(filePath, filePath + ".bak", true);
                        File.Delete(filePath);
                    }
                    File.Move(tempPath, filePath);
                    FilePath = filePath;

                    if (CreateWeeklyBackup && !string.IsNullOrEmpty(backupFolder))
                    {
                        DateTime now = DateTime.Now;
                        int week = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(now, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                        string name = string.Format(CultureInfo.InvariantCulture, "{0}-{1:yyyy}-{1:MM}-W{2:00}{3}",
                            Path.GetFileNameWithoutExtension(filePath), now, week, Path.GetExtension(filePath));
                        string weeklyPath = Path.Combine(backupFolder, name);
                        if (!File.Exists(weeklyPath))
                        {
                            Directory.CreateDirectory(backupFolder);
                            File.Copy(filePath, weeklyPath, false);
                        }
                    }
                    return true;
                }
                catch (Exception e)
                {
                    DebugHelper.WriteException(e, "保存配置失败: " + filePath);
                    SettingsSaveFailed?.Invoke(e);
                    return false;
                }
            }
        }

        /// <summary>Saves on a worker thread (saves of one instance never overlap).</summary>
        public void SaveAsync(string filePath)
        {
            Task.Run(() => Save(filePath));
        }

        /// <summary>The JSON in a new stream positioned at 0.</summary>
        public MemoryStream SaveToMemoryStream()
        {
            string json;
            lock (saveLock)
                json = Serialize();
            var stream = new MemoryStream();
            byte[] bytes = FileEncoding.GetBytes(json);
            stream.Write(bytes, 0, bytes.Length);
            stream.Position = 0;
            return stream;
        }
    }
}
