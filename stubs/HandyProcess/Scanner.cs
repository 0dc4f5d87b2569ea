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
    public class Scanner
    {
        private const int MaxLineLength = 64 * 1024;

        private readonly LinkManager links;
        private volatile bool running;

        public Scanner()
        {
            links = new LinkManager("阅读器", false, CreateReceiver, RaiseMessage);
        }

        public event EventHandler<string> OnReceivedEvent;

        public event EventHandler<ErrorMessagedEventArgs> OnMessagedEvent;

        public bool Connected
        {
            get { return links.Connected; }
        }

        /// <summary>Connects to the reader over TCP (timeout ~2 s). False on failure.</summary>
        public bool OpenConnect(string ip, int port)
        {
            return links.Open(() => DeviceLink.OpenTcp(ip, port), ip + ":" + port);
        }

        /// <summary>Opens the reader's serial port. False on failure.</summary>
        public bool OpenConnect(string comPort, int baudRate, int dataBits)
        {
            return links.Open(() => DeviceLink.OpenSerial(comPort, baudRate, dataBits), comPort + "," + baudRate + "," + dataBits);
        }

        public void StartJob()
        {
            running = true;
        }

        public void StopJob()
        {
            running = false;
        }

        public void CloseConnect()
        {
            links.Close();
        }

        private Action<byte[], int> CreateReceiver()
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
                            if (line.Length > 0 && running)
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

        private void RaiseMessage(string message, Exception exception)
        {
            var handler = OnMessagedEvent;
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(this, new ErrorMessagedEventArgs(message, exception));
            }
            catch
            {
                // A failing message handler must not end the reading thread.
            }
        }
    }
}
