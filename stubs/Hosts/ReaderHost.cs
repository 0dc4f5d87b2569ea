// Stand-in for the conveyor's code reader: a TCP server on 127.0.0.1 that sends each code as one line to every connected client.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MidaRel.Hosts
{
    public class ReaderHost
    {
        private readonly object sync = new object();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly int requestedPort;
        private TcpListener listener;
        private Thread acceptThread;
        private volatile bool running;
        private int port;

        public ReaderHost(int port)
        {
            requestedPort = port;
            this.port = port;
        }

        /// <summary>The listening port (the real one after Start, also when 0 was given).</summary>
        public int Port
        {
            get { return port; }
        }

        /// <summary>Clients currently connected (ones that have gone away are removed on the next Send).</summary>
        public int ClientCount
        {
            get
            {
                lock (sync)
                {
                    clients.RemoveAll(IsGone);
                    return clients.Count;
                }
            }
        }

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
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "ReaderHost accept" };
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

        /// <summary>Sends code + "\r\n" to every connected client; clients that fail are dropped.</summary>
        public void Send(string code)
        {
            byte[] data = Encoding.UTF8.GetBytes((code ?? "") + "\r\n");
            lock (sync)
            {
                foreach (var c in clients.ToArray())
                {
                    try
                    {
                        var stream = c.GetStream();
                        stream.Write(data, 0, data.Length);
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
                // The reader ignores what clients send, but a reading thread notices when they leave.
                var watcher = new Thread(() => Drain(client)) { IsBackground = true, Name = "ReaderHost client" };
                watcher.Start();
            }
        }

        private void Drain(TcpClient client)
        {
            var buffer = new byte[256];
            try
            {
                var stream = client.GetStream();
                while (stream.Read(buffer, 0, buffer.Length) > 0)
                {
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

        private static bool IsGone(TcpClient c)
        {
            try
            {
                return c.Client == null || !c.Connected;
            }
            catch
            {
                return true;
            }
        }

        private static void CloseQuietly(TcpClient c)
        {
            try { c.Client.Shutdown(SocketShutdown.Both); } catch { }
            try { c.Close(); } catch { }
        }
    }
}
