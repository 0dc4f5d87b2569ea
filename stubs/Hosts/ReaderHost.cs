// Stand-in for the conveyor's code reader: a TCP server on 127.0.0.1 that sends each code as one line to every connected client.
using System.Text;

namespace MidaRel.Hosts
{
    public class ReaderHost : LoopbackHost
    {
        public ReaderHost(int port) : base(port)
        {
        }

        /// <summary>Sends code + "\r\n" to every connected client.</summary>
        public void Send(string code)
        {
            Broadcast(Encoding.UTF8.GetBytes((code ?? "") + "\r\n"));
        }
    }
}
