/*
 * Formats a message, writes it with its level to the debug log and raises DataDisplayEvent for the
 * main screen's log list; the three public helpers differ only in level.
 */
using System;
using HandyModule;

namespace MidaRel
{
    /// <summary>
    /// 运行记录：每条记录写入调试日志，并通过 DataDisplayEvent 显示到主界面的日志列表。
    /// </summary>
    public static class RecordManager
    {
        /// <summary>
        /// 记录级别，数值与日志列表的颜色对应。
        /// </summary>
        public enum LogLevel
        {
            Trace = 0,
            Debug = 1,
            Information = 2,
            Warning = 3,
            Error = 4,
            Critical = 5,
            None = 6
        }

        public delegate void DataDisplayEventHandler(string description, LogLevel level);

        /// <summary>
        /// 新记录显示事件。
        /// </summary>
        public static event DataDisplayEventHandler DataDisplayEvent;

        public static void LogInformation(string format, params object[] args) => Log(LogLevel.Information, format, args);

        public static void LogWarning(string format, params object[] args) => Log(LogLevel.Warning, format, args);

        public static void LogError(string format, params object[] args) => Log(LogLevel.Error, format, args);

        private static void Log(LogLevel level, string format, object[] args)
        {
            // Formatting is skipped when there are no arguments, so text with literal braces
            // passes unchanged; with arguments, a malformed format makes string.Format throw.
            string description = args == null || args.Length == 0 ? format : string.Format(format, args);
            DebugHelper.WriteLine($"[{level}] {description}");
            // Handlers run on the logging thread, and nothing is raised when there are no
            // subscribers.
            DataDisplayEvent?.Invoke(description, level);
        }
    }
}
