// Starts one of the host stand-ins on 127.0.0.1 for trying the program without the real line:
//   station [port] [data file] [upload folder]   the plasma station's web service (default 8090)
//   reader [port]                                the code reader: each line typed on stdin is sent as a code (default 9100)
//   plc [port]                                   the PLC: prints every command byte it receives (default 9101)
using System;
using System.IO;
using System.Threading;

namespace MidaRel.Hosts
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string mode = args.Length > 0 ? args[0].ToLowerInvariant() : "";
            int Port(int fallback) => args.Length > 1 ? int.Parse(args[1]) : fallback;
            switch (mode)
            {
                case "station":
                    string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                    string data = args.Length > 2 ? args[2] : Path.Combine(baseDir, "station-data.json");
                    string uploads = args.Length > 3 ? args[3] : Path.Combine(baseDir, "uploads");
                    StationService station = new StationService(Port(8090), data, uploads);
                    station.Start();
                    Console.WriteLine($"station web service on http://127.0.0.1:{station.Port}/ data={data} uploads={uploads}");
                    Thread.Sleep(Timeout.Infinite);
                    return 0;
                case "reader":
                    ReaderHost reader = new ReaderHost(Port(9100));
                    reader.Start();
                    Console.WriteLine($"reader on 127.0.0.1:{reader.Port}; type a code per line");
                    string line;
                    while ((line = Console.ReadLine()) != null)
                    {
                        reader.Send(line.Trim());
                        Console.WriteLine($"sent {line.Trim()} to {reader.ClientCount} client(s)");
                    }
                    Thread.Sleep(Timeout.Infinite);
                    return 0;
                case "plc":
                    PlcHost plc = new PlcHost(Port(9101));
                    plc.CommandReceived += c => Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} command 0x{c:X2}");
                    plc.Start();
                    Console.WriteLine($"plc on 127.0.0.1:{plc.Port}");
                    Thread.Sleep(Timeout.Infinite);
                    return 0;
                default:
                    Console.Error.WriteLine("usage: MidaRel.Hosts.exe station|reader|plc [port] ...");
                    return 2;
            }
        }
    }
}
