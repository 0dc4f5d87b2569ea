// Stand-in for the sorting line's PLC: a TCP server on 127.0.0.1 that records every command byte clients send and can send bytes back.
using System;
using System.Collections.Generic;

namespace MidaRel.Hosts
{
    public class PlcHost : LoopbackHost
    {
        private readonly List<int> commands = new List<int>();

        public PlcHost(int port) : base(port)
        {
        }

        /// <summary>Raised on a client's reading thread for each byte received, in order.</summary>
        public event Action<int> CommandReceived;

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
            Broadcast(new[] { (byte)(value & 0xFF) });
        }

        protected override void OnReceived(byte[] buffer, int count)
        {
            for (int i = 0; i < count; i++)
            {
                lock (commands)
                {
                    commands.Add(buffer[i]);
                }
                try
                {
                    CommandReceived?.Invoke(buffer[i]);
                }
                catch
                {
                    // A failing observer must not stop the PLC from reading commands.
                }
            }
        }
    }
}
