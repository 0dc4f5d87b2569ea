// Stand-in for the maker's device library: the client of the sorting line's PLC (one command byte per request).
using System;

namespace HandyProcess
{
    /// <summary>
    /// Sends one-byte commands to the PLC and reports each byte the PLC sends through
    /// <see cref="OnRequestEvent"/> (on the reading thread, only while the job runs).
    /// </summary>
    public class PLClinkClient
    {
        private readonly LinkManager links;
        private volatile bool running;

        /// <param name="autoReconnect">When true, a lost link is re-opened every ~2 s until it succeeds or CloseConnect is called.</param>
        public PLClinkClient(bool autoReconnect)
        {
            links = new LinkManager("PLC", autoReconnect, CreateReceiver, RaiseMessage);
        }

        public event EventHandler<int> OnRequestEvent;

        public event EventHandler<ErrorMessagedEventArgs> OnMessagedEvent;

        public bool Connected
        {
            get { return links.Connected; }
        }

        /// <summary>Connects to the PLC over TCP (timeout ~2 s). False on failure.</summary>
        public bool OpenConnect(string ip, int port)
        {
            return links.Open(() => DeviceLink.OpenTcp(ip, port), ip + ":" + port);
        }

        /// <summary>Opens the PLC's serial port. False on failure.</summary>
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

        /// <summary>
        /// Writes one byte (command &amp; 0xFF). False, with an OnMessagedEvent, when not connected or when the
        /// write fails. Never throws.
        /// </summary>
        public bool SetCommand(int command)
        {
            int value = command & 0xFF;
            Exception error;
            try
            {
                error = links.Write(new[] { (byte)value });
            }
            catch (Exception ex)
            {
                error = ex;
            }
            if (error != null)
            {
                RaiseMessage("PLC指令0x" + value.ToString("X2") + "发送失败", error);
                return false;
            }
            return true;
        }

        private Action<byte[], int> CreateReceiver()
        {
            return (buffer, count) =>
            {
                for (int i = 0; i < count; i++)
                {
                    if (running)
                    {
                        RaiseRequest(buffer[i]);
                    }
                }
            };
        }

        private void RaiseRequest(int value)
        {
            var handler = OnRequestEvent;
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(this, value);
            }
            catch (Exception ex)
            {
                RaiseMessage("处理PLC请求0x" + value.ToString("X2") + "时出错", ex);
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
                // A failing message handler must not end the reading thread or reach SetCommand's caller.
            }
        }
    }
}
