// Stand-in for the sorting line's PLC: a TCP server on 127.0.0.1 that records every command byte clients send and can send bytes back.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MidaRel.Hosts
{
    public class PlcHost
    {
        private readonly object sync = new object();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly List<int> commands = new List<int>();
        private readonly int requestedPort;
        private TcpListener listener;
        private Thread acceptThread;
        private volatile bool running;
        private int port;

        public PlcHost(int port)
        {
            requestedPort = port;
            this.port = port;
        }

        /// <summary>The listening port (the real one after Start, also when 0 was given).</summary>
        public int Port
        {
            get { return port; }
        }

        /// <summary>Raised on a client's reading thread for each byte received, in order.</summary>
        public event Action<int> CommandReceived;

        public void Start()
        {
            if (running)
            {
                return;
            }
            listener = new TcpListener(IPAddress.Loopback, requestedPort);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "PlcHost accept" };
            acceptThread.Start();
        }

        public void Stop()
        {
            if (!running)
            {
                return;
            }
            running = false;
            try { listener.Stop(); } catch { }
            lock (sync)
            {
                foreach (var c in clients)
                {
                    CloseQuietly(c);
                }
                clients.Clear();
            }
            if (acceptThread != null && acceptThread != Thread.CurrentThread)
            {
                acceptThread.Join(1000);
            }
        }

        /// <summary>A copy of every byte received so far, in order.</summary>
        public int[] GetCommands()
        {
            lock (commands)
            {
                return commands.ToArray();
            }
        }

        /// <summary>Writes one byte (value &amp; 0xFF) to every connected client.</summary>
        public void Send(int value)
        {
            var data = new[] { (byte)(value & 0xFF) };
            lock (sync)
            {
                foreach (var c in clients.ToArray())
                {
                    try
                    {
                        var stream = c.GetStream();
                        stream.Write(data, 0, 1);
                        stream.Flush();
                    }
                    catch
                    {
                        CloseQuietly(c);
                        clients.Remove(c);
                    }
                }
            }
        }

        private void AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch
                {
                    if (!running)
                    {
                        return;
                    }
                    Thread.Sleep(50);
                    continue;
                }
                client.NoDelay = true;
                lock (sync)
                {
                    if (!running)
                    {
                        CloseQuietly(client);
                        return;
                    }
                    clients.Add(client);
                }
                var reader = new Thread(() => ReadLoop(client)) { IsBackground = true, Name = "PlcHost client" };
                reader.Start();
            }
        }

        private void ReadLoop(TcpClient client)
        {
            var buffer = new byte[256];
            try
            {
                var stream = client.GetStream();
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        int value = buffer[i];
                        lock (commands)
                        {
                            commands.Add(value);
                        }
                        var handler = CommandReceived;
                        if (handler != null)
                        {
                            try
                            {
                                handler(value);
                            }
                            catch
                            {
                                // A failing observer must not stop the PLC from reading commands.
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            lock (sync)
            {
                clients.Remove(client);
            }
            CloseQuietly(client);
        }

        private static void CloseQuietly(TcpClient c)
        {
            try { c.Client.Shutdown(SocketShutdown.Both); } catch { }
            try { c.Close(); } catch { }
        }
    }
}
