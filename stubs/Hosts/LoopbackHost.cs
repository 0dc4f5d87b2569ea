// The TCP server on 127.0.0.1 that the reader and PLC stand-ins share: accepts clients, hands on what they send, writes to all of them.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MidaRel.Hosts
{
    public abstract class LoopbackHost
    {
        private readonly object sync = new object();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly int requestedPort;
        private TcpListener listener;
        private Thread acceptThread;
        private volatile bool running;
        private int port;

        protected LoopbackHost(int port)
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
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = GetType().Name + " accept" };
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

        /// <summary>Writes the data to every connected client; clients that fail are dropped.</summary>
        protected void Broadcast(byte[] data)
        {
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
                // A reading thread hands on what the client sends and notices when it leaves.
                var watcher = new Thread(() => ReadLoop(client)) { IsBackground = true, Name = GetType().Name + " client" };
                watcher.Start();
            }
        }

        /// <summary>Called on a client's reading thread with each chunk it sends.</summary>
        protected virtual void OnReceived(byte[] buffer, int count)
        {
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
                    OnReceived(buffer, n);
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
