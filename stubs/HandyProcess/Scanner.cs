// Stand-in for the maker's device library: the client of the conveyor's code reader (TCP or serial, one code per line).
using System;
using System.Text;

namespace HandyProcess
{
    /// <summary>
    /// Reads lines from the code reader. Each non-empty trimmed line is raised through
    /// <see cref="OnReceivedEvent"/> on the reading thread, but only while the job runs
    /// (between <see cref="StartJob"/> and <see cref="StopJob"/>); lines completed while stopped are dropped.
    /// </summary>
    public class Scanner : DeviceClient
    {
        private const int MaxLineLength = 64 * 1024;

        public Scanner() : base("阅读器", false)
        {
        }

        public event EventHandler<string> OnReceivedEvent;

        protected override Action<byte[], int> CreateReceiver()
        {
            var decoder = Encoding.UTF8.GetDecoder();
            var pending = new StringBuilder();
            var chars = new char[Encoding.UTF8.GetMaxCharCount(4096)];
            return (buffer, count) =>
            {
                if (chars.Length < Encoding.UTF8.GetMaxCharCount(count))
                {
                    chars = new char[Encoding.UTF8.GetMaxCharCount(count)];
                }
                int n = decoder.GetChars(buffer, 0, count, chars, 0);
                for (int i = 0; i < n; i++)
                {
                    char c = chars[i];
                    if (c == '\r' || c == '\n')
                    {
                        if (pending.Length > 0)
                        {
                            string line = pending.ToString().Trim();
                            pending.Clear();
                            if (line.Length > 0 && Running)
                            {
                                RaiseReceived(line);
                            }
                        }
                    }
                    else if (pending.Length < MaxLineLength)
                    {
                        pending.Append(c);
                    }
                }
            };
        }

        private void RaiseReceived(string line)
        {
            var handler = OnReceivedEvent;
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(this, line);
            }
            catch (Exception ex)
            {
                RaiseMessage("处理条码时出错:" + line, ex);
            }
        }
    }
}
