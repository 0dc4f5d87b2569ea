// Stand-in for the maker's device library: opening, closing and (optionally) re-opening a device link for a client.
using System;
using System.Threading;

namespace HandyProcess
{
    /// <summary>
    /// Owns the current <see cref="DeviceLink"/> of a client. Each open gets a fresh receiver (so line or
    /// byte parsing state never leaks between connections). Reports through the message callback.
    /// </summary>
    internal sealed class LinkManager
    {
        private const int ReconnectIntervalMs = 2000;

        private readonly object sync = new object();
        private readonly string deviceName;
        private readonly bool autoReconnect;
        private readonly Action<string, Exception> message;
        private readonly Func<Action<byte[], int>> makeReceiver;
        private DeviceLink link;
        private Func<DeviceLink> lastFactory;
        private int generation;

        public LinkManager(string deviceName, bool autoReconnect, Func<Action<byte[], int>> makeReceiver, Action<string, Exception> message)
        {
            this.deviceName = deviceName;
            this.autoReconnect = autoReconnect;
            this.makeReceiver = makeReceiver;
            this.message = message;
        }

        public bool Connected
        {
            get
            {
                var l = link;
                return l != null && l.Connected;
            }
        }

        /// <summary>Closes any current link, then opens a new one. False (and a message) on failure.</summary>
        public bool Open(Func<DeviceLink> factory, string target)
        {
            int gen;
            DeviceLink old;
            lock (sync)
            {
                old = link;
                link = null;
                gen = ++generation;
                lastFactory = factory;
            }
            CloseQuietly(old);
            DeviceLink l;
            try
            {
                l = factory();
            }
            catch (Exception ex)
            {
                message(deviceName + "连接失败(" + target + ")", ex);
                return false;
            }
            lock (sync)
            {
                if (gen != generation)
                {
                    // Closed or re-opened by another thread meanwhile.
                    l.Close();
                    return false;
                }
                Install(l, gen);
            }
            return true;
        }

        private void Install(DeviceLink l, int gen)
        {
            l.DataReceived = makeReceiver();
            l.Lost = ex => OnLost(l, gen, ex);
            link = l;
            l.Start(deviceName + " link reader");
        }

        private void OnLost(DeviceLink l, int gen, Exception ex)
        {
            message(deviceName + "连接断开(" + l.Description + ")", ex);
            if (!autoReconnect)
            {
                return;
            }
            Func<DeviceLink> factory;
            lock (sync)
            {
                if (gen != generation)
                {
                    return;
                }
                factory = lastFactory;
            }
            var t = new Thread(() => ReconnectLoop(factory, gen)) { IsBackground = true, Name = deviceName + " reconnect" };
            t.Start();
        }

        private void ReconnectLoop(Func<DeviceLink> factory, int gen)
        {
            while (true)
            {
                Thread.Sleep(ReconnectIntervalMs);
                lock (sync)
                {
                    if (gen != generation)
                    {
                        return;
                    }
                }
                DeviceLink l;
                try
                {
                    l = factory();
                }
                catch
                {
                    continue;
                }
                DeviceLink old;
                lock (sync)
                {
                    if (gen != generation)
                    {
                        old = l;
                        l = null;
                    }
                    else
                    {
                        old = link;
                        Install(l, gen);
                    }
                }
                CloseQuietly(old);
                if (l == null)
                {
                    return;
                }
                message(deviceName + "已重新连接(" + l.Description + ")", null);
                return;
            }
        }

        /// <summary>Closes the current link and stops any reconnecting. Never throws.</summary>
        public void Close()
        {
            DeviceLink old;
            lock (sync)
            {
                generation++;
                old = link;
                link = null;
            }
            CloseQuietly(old);
        }

        private static void CloseQuietly(DeviceLink l)
        {
            if (l != null)
            {
                try { l.Close(); } catch { }
            }
        }

        /// <summary>Writes to the current link; returns the error, or null on success.</summary>
        public Exception Write(byte[] data)
        {
            var l = link;
            if (l == null || !l.Connected)
            {
                return new InvalidOperationException(deviceName + "未连接");
            }
            return l.Write(data);
        }
    }
}
