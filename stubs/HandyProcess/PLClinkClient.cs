// Stand-in for the maker's device library: the client of the sorting line's PLC (one command byte per request).
using System;

namespace HandyProcess
{
    /// <summary>
    /// Sends one-byte commands to the PLC and reports each byte the PLC sends through
    /// <see cref="OnRequestEvent"/> (on the reading thread, only while the job runs).
    /// </summary>
    public class PLClinkClient : DeviceClient
    {
        /// <param name="autoReconnect">When true, a lost link is re-opened every ~2 s until it succeeds or CloseConnect is called.</param>
        public PLClinkClient(bool autoReconnect) : base("PLC", autoReconnect)
        {
        }

        public event EventHandler<int> OnRequestEvent;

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
                error = Links.Write(new[] { (byte)value });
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

        protected override Action<byte[], int> CreateReceiver()
        {
            return (buffer, count) =>
            {
                for (int i = 0; i < count; i++)
                {
                    if (Running)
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
    }
}
