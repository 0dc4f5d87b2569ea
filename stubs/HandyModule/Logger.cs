// Stand-in for the maker's HandyModule library: a thread-safe log kept in memory and appended to a monthly file.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace HandyModule
{
    public delegate void MessageAddedEventHandler(string message);

    public class Logger
    {
        private const int MaxMemoryChars = 2 * 1024 * 1024;
        private readonly object sync = new object();
        private readonly StringBuilder memory = new StringBuilder();
        private readonly string logFolder;
        private readonly string fileNameFormat;

        /// <summary>Raised after each line with that line (timestamp included, no line break).</summary>
        public event MessageAddedEventHandler MessageAdded;

        /// <summary>A memory-only log.</summary>
        public Logger()
        {
        }

        /// <summary>A log also appended to Path.Combine(logFolder, string.Format(fileNameFormat, DateTime.Now)).</summary>
        public Logger(string logFolder, string fileNameFormat)
        {
            this.logFolder = logFolder;
            this.fileNameFormat = fileNameFormat;
        }

        /// <summary>The current log file, or null for a memory-only log.</summary>
        public string LogFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(logFolder) || string.IsNullOrEmpty(fileNameFormat))
                    return null;
                return Path.Combine(logFolder, string.Format(CultureInfo.InvariantCulture, fileNameFormat, DateTime.Now));
            }
        }

        public void WriteLine(string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " - " + message;
            lock (sync)
            {
                memory.Append(line).Append(Environment.NewLine);
                if (memory.Length > MaxMemoryChars)
                    memory.Remove(0, memory.Length - MaxMemoryChars / 2);
                string path = LogFilePath;
                if (path != null)
                {
                    try
                    {
                        Directory.CreateDirectory(logFolder);
                        File.AppendAllText(path, line + Environment.NewLine, Encoding.UTF8);
                    }
                    catch (Exception)
                    {
                        // A log that cannot be written must not break the caller.
                    }
                }
            }
            Debug.WriteLine(line);
            MessageAdded?.Invoke(line);
        }

        public void WriteLine(string format, params object[] args)
        {
            WriteLine(args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public void WriteException(string exception, string message = "Exception")
        {
            WriteLine(message + ":" + Environment.NewLine + exception);
        }

        public void WriteException(Exception e, string message = "Exception")
        {
            WriteException(e == null ? "" : e.ToString(), message);
        }

        /// <summary>The whole in-memory log.</summary>
        public override string ToString()
        {
            lock (sync)
                return memory.ToString();
        }
    }

    /// <summary>The program-wide log (file: AppDataPath/Logs/MidaRel-yyyyMM.log).</summary>
    public static class DebugHelper
    {
        private static readonly Logger logger = new Logger(Path.Combine(Helpers.AppDataPath, "Logs"), "MidaRel-{0:yyyyMM}.log");

        public static Logger Logger
        {
            get { return logger; }
        }

        public static void WriteLine(string message)
        {
            logger.WriteLine(message);
        }

        public static void WriteLine(string format, params object[] args)
        {
            logger.WriteLine(format, args);
        }

        public static void WriteException(string exception, string message = "Exception")
        {
            logger.WriteException(exception, message);
        }

        public static void WriteException(Exception e, string message = "Exception")
        {
            logger.WriteException(e, message);
        }
    }
}
