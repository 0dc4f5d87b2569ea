// Stand-in for the FSLib.App.SimpleUpdater update checker (no registry serves it): downloads an update description (http or file URL) and compares versions.
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FSLib.App.SimpleUpdater
{
    /// <summary>The version data read from the update description file.</summary>
    public class UpdateInfo
    {
        public string AppVersion { get; set; }
        public string RequiredMinVersion { get; set; }
    }

    /// <summary>State of the last check.</summary>
    public class UpdateContext
    {
        public Exception Exception { get; set; }
        public UpdateInfo UpdateInfo { get; set; }
        public Version CurrentVersion { get; set; }
        public string UpdateUrl { get; set; }
    }

    /// <summary>Checks an update description and reports the outcome through its events.</summary>
    public class Updater
    {
        private static Updater instance;
        private readonly object checkLock = new object();

        /// <summary>The instance created last.</summary>
        public static Updater Instance { get { return instance; } }

        public event EventHandler Error;
        public event EventHandler UpdatesFound;
        public event EventHandler NoUpdatesFound;
        public event EventHandler MinmumVersionRequired;

        public UpdateContext Context { get; private set; }

        protected Updater(string updateUrl)
        {
            Assembly entry = Assembly.GetEntryAssembly();
            Context = new UpdateContext
            {
                UpdateUrl = updateUrl,
                CurrentVersion = entry != null ? entry.GetName().Version : new Version(0, 0, 0, 0)
            };
        }

        /// <summary>Creates the updater for the URL string.Format(updateUrlTemplate, infoFileName) and makes it <see cref="Instance"/>.</summary>
        public static Updater CreateUpdaterInstance(string updateUrlTemplate, string infoFileName)
        {
            string url = string.IsNullOrEmpty(updateUrlTemplate) ? null : string.Format(updateUrlTemplate, infoFileName);
            var updater = new Updater(url);
            instance = updater;
            return updater;
        }

        /// <summary>Starts the check on a background thread; exactly one of the four events is raised there.</summary>
        public void BeginCheckUpdateInProcess()
        {
            // This stub ends with one of the four events: it only compares the version numbers,
            // and it has no step that downloads or installs an update package, which the library's
            // updater exists to do.
            var thread = new Thread(CheckUpdate) { IsBackground = true, Name = "UpdateCheck" };
            thread.Start();
        }

        private void CheckUpdate()
        {
            EventHandler handler;
            lock (checkLock)
            {
                try
                {
                    Context.Exception = null;
                    if (string.IsNullOrEmpty(Context.UpdateUrl))
                        throw new InvalidOperationException("未设置更新地址。");

                    string xml;
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                        xml = client.DownloadString(Context.UpdateUrl);

                    var info = Parse(xml);
                    Context.UpdateInfo = info;

                    Version current = Context.CurrentVersion ?? new Version(0, 0, 0, 0);
                    Version latest = Version.Parse(info.AppVersion.Trim());
                    if (latest > current)
                    {
                        Version minimum = string.IsNullOrWhiteSpace(info.RequiredMinVersion) ? null : Version.Parse(info.RequiredMinVersion.Trim());
                        handler = minimum != null && current < minimum ? MinmumVersionRequired : UpdatesFound;
                    }
                    else
                    {
                        handler = NoUpdatesFound;
                    }
                }
                catch (Exception ex)
                {
                    Context.Exception = ex;
                    handler = Error;
                }
            }
            handler?.Invoke(this, EventArgs.Empty);
        }

        private static UpdateInfo Parse(string xml)
        {
            XDocument doc = XDocument.Parse(xml.TrimStart('\uFEFF', ' ', '\r', '\n', '\t'));
            Func<string, string> read = name =>
            {
                XElement element = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
                return element == null ? null : element.Value;
            };
            string appVersion = read("AppVersion");
            if (string.IsNullOrWhiteSpace(appVersion))
                throw new FormatException("更新信息中缺少 AppVersion。");
            // Only AppVersion and RequiredMinVersion are kept, taken from the first elements with
            // those local names anywhere in the document; every other field of the description is
            // ignored here.
            return new UpdateInfo { AppVersion = appVersion.Trim(), RequiredMinVersion = read("RequiredMinVersion") };
        }
    }
}
