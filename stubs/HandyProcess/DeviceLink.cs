// Stand-in for the maker's device library: the byte link (TCP socket or serial port) shared by the reader and PLC clients.
using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace HandyProcess
{
    /// <summary>
    /// One open connection to a device. A background thread reads bytes and hands them to
    /// <see cref="DataReceived"/>; when the link drops (not by <see cref="Close"/>) it raises
    /// <see cref="Lost"/> once. A closed link is never reopened; the clients create a new one.
    /// </summary>
    internal sealed class DeviceLink
    {
        internal const int ConnectTimeoutMs = 2000;

        private readonly object writeSync = new object();
        private TcpClient tcp;
        private Stream stream;
        private SerialPort serial;
        private Thread reader;
        private volatile bool closing;
        private volatile bool connected;
        private int lostRaised;

        private DeviceLink()
        {
        }

        /// <summary>Called on the reading thread with the received bytes.</summary>
        public Action<byte[], int> DataReceived;

        /// <summary>Called once, on the reading thread, when the link drops unexpectedly.</summary>
        public Action<Exception> Lost;

        public bool Connected
        {
            get { return connected && !closing; }
        }

        public string Description { get; private set; }

        /// <summary>Connects to ip:port within ~2 s. Throws on failure.</summary>
        public static DeviceLink OpenTcp(string ip, int port)
        {
            if (string.IsNullOrWhiteSpace(ip))
            {
                throw new ArgumentException("IP地址为空");
            }
            if (port <= 0 || port > 65535)
            {
                throw new ArgumentOutOfRangeException("port", port, "端口号无效");
            }
            var client = new TcpClient();
            try
            {
                IAsyncResult ar;
                IPAddress address;
                if (IPAddress.TryParse(ip.Trim(), out address))
                {
                    ar = client.BeginConnect(address, port, null, null);
                }
                else
                {
                    ar = client.BeginConnect(ip.Trim(), port, null, null);
                }
                if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeoutMs))
                {
                    throw new TimeoutException("连接 " + ip + ":" + port + " 超时");
                }
                client.EndConnect(ar);
                client.NoDelay = true;
                client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                var link = new DeviceLink
                {
                    tcp = client,
                    stream = client.GetStream(),
                    Description = ip + ":" + port
                };
                return link;
            }
            catch
            {
                try { client.Close(); } catch { }
                throw;
            }
        }

        /// <summary>Opens the serial port (no parity, one stop bit). Throws on failure.</summary>
        public static DeviceLink OpenSerial(string comPort, int baudRate, int dataBits)
        {
            if (string.IsNullOrWhiteSpace(comPort))
            {
                throw new ArgumentException("串口名为空");
            }
            var port = new SerialPort(comPort.Trim(), baudRate, Parity.None, dataBits, StopBits.One)
            {
                ReadTimeout = 200,
                WriteTimeout = 1000,
                Handshake = Handshake.None
            };
            try
            {
                port.Open();
                return new DeviceLink { serial = port, Description = comPort };
            }
            catch
            {
                try { port.Dispose(); } catch { }
                throw;
            }
        }

        /// <summary>Starts the reading thread; call after the handlers are set.</summary>
        public void Start(string threadName)
        {
            connected = true;
            reader = new Thread(ReadLoop) { IsBackground = true, Name = threadName };
            reader.Start();
        }

        private void ReadLoop()
        {
            var buffer = new byte[4096];
            Exception error = null;
            try
            {
                while (!closing)
                {
                    int n;
                    if (serial != null)
                    {
                        try
                        {
                            n = serial.Read(buffer, 0, buffer.Length);
                        }
                        catch (TimeoutException)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        n = stream.Read(buffer, 0, buffer.Length);
                        if (n <= 0)
                        {
                            error = new IOException("对方已关闭连接");
                            break;
                        }
                    }
                    if (n > 0 && !closing)
                    {
                        var handler = DataReceived;
                        if (handler != null)
                        {
                            handler(buffer, n);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            connected = false;
            if (!closing)
            {
                RaiseLost(error ?? new IOException("连接已断开"));
            }
        }

        private void RaiseLost(Exception error)
        {
            if (Interlocked.Exchange(ref lostRaised, 1) != 0)
            {
                return;
            }
            var handler = Lost;
            if (handler != null)
            {
                handler(error);
            }
        }

        /// <summary>Writes the bytes; returns the error, or null on success. A write error drops the link.</summary>
        public Exception Write(byte[] data)
        {
            if (!Connected)
            {
                return new IOException("未连接");
            }
            try
            {
                lock (writeSync)
                {
                    if (serial != null)
                    {
                        serial.Write(data, 0, data.Length);
                    }
                    else
                    {
                        stream.Write(data, 0, data.Length);
                        stream.Flush();
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                if (!closing)
                {
                    connected = false;
                    ShutdownQuietly();
                }
                return ex;
            }
        }

        /// <summary>Closes the link and waits briefly for the reading thread to end. Never throws.</summary>
        public void Close()
        {
            closing = true;
            connected = false;
            ShutdownQuietly();
            var t = reader;
            if (t != null && t != Thread.CurrentThread)
            {
                try { t.Join(1000); } catch { }
            }
        }

        private void ShutdownQuietly()
        {
            try
            {
                if (tcp != null)
                {
                    try { tcp.Client.Shutdown(SocketShutdown.Both); } catch { }
                    try { stream.Close(); } catch { }
                    tcp.Close();
                }
            }
            catch
            {
            }
            try
            {
                if (serial != null)
                {
                    serial.Close();
                }
            }
            catch
            {
            }
        }
    }
}
