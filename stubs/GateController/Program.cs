// Stand-in for the UDP gate controller (a device) that the program drives through WComm_UDP.
// It listens on 127.0.0.1 only and answers the frames of stubs/WComm_UDP from its own state, one
// state per device number it has; a frame for any other device number gets no answer.
//
//   GateController <port> <swipes-file> <devno>[,<devno>...]
//
// The swipes file holds one swipe per line: card number (as the reader reports it), status
// (door), date and time, e.g. "3456789012 1 2024-05-06 07:45:10". Each device starts with these
// swipes as its records 1, 2, ...
//
// Commands: 8110 run info (answers the record at the index given, none for index 0),
// 8D10 read record, 8E10 n clear records 1..n (the rest move up), 9310 clear privileges,
// 9B10 write privilege (slot, card ...), 9710 write time segment, 8F10 door parameter,
// 8B10 set clock. Each command received is printed on one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using WComm_UDP;

namespace GateController
{
    class Device
    {
        public List<string> Records = new List<string>();          // hex: card, status, date, time
        public Dictionary<long, string> Privileges = new Dictionary<long, string>();
        public Dictionary<long, string> TimeSegments = new Dictionary<long, string>();
        public Dictionary<string, string> DoorParameters = new Dictionary<string, string>();
        public TimeSpan ClockOffset = TimeSpan.Zero;
    }

    class Program
    {
        static WComm_Operate wpo = new WComm_Operate();

        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: GateController <port> <swipes-file> <devno>[,<devno>...]");
                return 2;
            }
            List<string> swipes = new List<string>();
            foreach (string line in File.ReadAllLines(args[1]))
            {
                string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0)
                {
                    continue;
                }
                DateTime time = DateTime.ParseExact(f[2] + " " + f[3], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                swipes.Add(wpo.CardToStrHex(Convert.ToInt64(f[0])) + wpo.NumToStrHex(Convert.ToInt64(f[1]), 1) + time.ToString("yyMMddHHmmss"));
            }
            Dictionary<long, Device> devices = new Dictionary<long, Device>();
            foreach (string no in args[2].Split(','))
            {
                Device d = new Device();
                d.Records.AddRange(swipes);
                devices[Convert.ToInt64(no)] = d;
            }

            UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, Convert.ToInt32(args[0])));
            Console.WriteLine("listening on 127.0.0.1:" + args[0] + ", devices " + args[2] + ", " + swipes.Count + " swipes");
            while (true)
            {
                IPEndPoint from = null;
                byte[] frame = server.Receive(ref from);
                string hex = BitConverter.ToString(frame).Replace("-", "");
                if (hex.Length < 18 || !hex.StartsWith("7E") || !hex.EndsWith("0D"))
                {
                    continue;
                }
                long deviceNo = Num(hex.Substring(2, 8));
                string command = hex.Substring(10, 4);
                string data = hex.Substring(14, hex.Length - 18);
                // The frame must carry its own checksum.
                if (wpo.CreateBstrCommand(deviceNo, command + data) != hex)
                {
                    continue;
                }
                Device device;
                if (!devices.TryGetValue(deviceNo, out device))
                {
                    Console.WriteLine(deviceNo + " " + command + " " + data + ": no such device");
                    continue;
                }
                string answer = Answer(device, command, data);
                Console.WriteLine(deviceNo + " " + command + " " + data + (answer == null ? ": not answered" : " -> " + answer));
                if (answer != null)
                {
                    byte[] reply = Bytes(wpo.CreateBstrCommand(deviceNo, command + answer));
                    server.Send(reply, reply.Length, from);
                }
            }
        }

        // The data of the reply, or null for a command this device does not know.
        static string Answer(Device device, string command, string data)
        {
            switch (command)
            {
                case "8110":
                case "8D10":
                    long index = Num(data);
                    string record = "00000000" + "00" + "000000000000";
                    if (index >= 1 && index <= device.Records.Count)
                    {
                        record = device.Records[(int)index - 1];
                    }
                    return wpo.NumToStrHex(index, 4) + record;
                case "8E10":
                    device.Records.RemoveRange(0, (int)Math.Min(Num(data), device.Records.Count));
                    return "";
                case "9310":
                    device.Privileges.Clear();
                    return "";
                case "9B10":
                    device.Privileges[Num(data.Substring(0, 4))] = data.Substring(4);
                    return "";
                case "9710":
                    device.TimeSegments[Num(data.Substring(0, 4))] = data.Substring(4);
                    return "";
                case "8F10":
                    device.DoorParameters[data.Substring(0, 2)] = data.Substring(2);
                    return "";
                case "8B10":
                    DateTime clock = DateTime.ParseExact(data, "yyMMddHHmmss", CultureInfo.InvariantCulture);
                    device.ClockOffset = clock - DateTime.Now;
                    return "";
            }
            return null;
        }

        // Little-endian hex number.
        static long Num(string hex)
        {
            long n = 0;
            for (int i = hex.Length - 2; i >= 0; i -= 2)
            {
                n = (n << 8) | Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return n;
        }

        static byte[] Bytes(string hex)
        {
            byte[] b = new byte[hex.Length / 2];
            for (int i = 0; i < b.Length; i++)
            {
                b[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return b;
        }
    }
}
