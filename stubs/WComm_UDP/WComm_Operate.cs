// Stand-in for the gate controllers' UDP library WComm_UDP.WComm_Operate (a vendor DLL that is not
// available here). Written from the program's calls only: it builds command frames, sends them by
// UDP, waits for the reply and decodes swipe records. The frame layout is this stand-in's own, and
// stubs/GateController answers it.
//
// A frame, as a hex string: "7E", device number (4 bytes), command (2 bytes, e.g. 8110), data,
// checksum (low byte of the sum of the bytes from the device number to the end of the data), "0D".
// Numbers are little-endian; dates are BCD "YYMMDD", times BCD "HHMMSS".
// A reply to 8110 (run info) or 8D10 (read record) carries as data: record index (4 bytes),
// card (4 bytes), status (1 byte), date, time; card 0 means there is no record at that index.
//
// Where the program passes "" as the address, the address is taken from WCOMM_UDP_HOST (default
// 127.0.0.1). WCOMM_UDP_PORT, when set, replaces the port the program passes; WCOMM_UDP_WAIT is the
// wait for a reply in milliseconds (default 1000).
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace WComm_UDP
{
    public class WComm_Operate
    {
        public string CreateBstrCommand(long deviceNo, string hexCommand)
        {
            string body = NumToStrHex(deviceNo, 4) + hexCommand;
            int sum = 0;
            foreach (byte b in HexToBytes(body))
            {
                sum += b;
            }
            return "7E" + body + NumToStrHex(sum & 0xFF, 1) + "0D";
        }

        // Clock command 8B10: date and time of this PC.
        public string CreateBstrCommandOfAdjustClockByPCTime(long deviceNo)
        {
            DateTime now = DateTime.Now;
            return CreateBstrCommand(deviceNo, "8B10" + now.ToString("yyMMdd") + now.ToString("HHmmss"));
        }

        public string udp_comm(string command, string address, int port)
        {
            string host = address;
            if (host == "")
            {
                host = Environment.GetEnvironmentVariable("WCOMM_UDP_HOST");
                if (String.IsNullOrEmpty(host))
                {
                    host = "127.0.0.1";
                }
            }
            string setting = Environment.GetEnvironmentVariable("WCOMM_UDP_PORT");
            if (!String.IsNullOrEmpty(setting))
            {
                port = Convert.ToInt32(setting);
            }
            int wait = 1000;
            setting = Environment.GetEnvironmentVariable("WCOMM_UDP_WAIT");
            if (!String.IsNullOrEmpty(setting))
            {
                wait = Convert.ToInt32(setting);
            }

            byte[] sent = HexToBytes(command);
            using (UdpClient client = new UdpClient(host, port))
            {
                client.Client.ReceiveTimeout = wait;
                client.Send(sent, sent.Length);
                DateTime end = DateTime.Now.AddMilliseconds(wait);
                try
                {
                    while (DateTime.Now < end)
                    {
                        IPEndPoint from = null;
                        byte[] reply = client.Receive(ref from);
                        // The reply names the same device and command as the frame sent.
                        if (reply.Length >= 9 && SameHead(sent, reply))
                        {
                            return BytesToHex(reply);
                        }
                    }
                }
                catch (SocketException)
                {
                    // Timed out, or nothing listens at the address.
                }
            }
            return "";
        }

        // Decodes the swipe record in a reply to 8110 or 8D10. Returns the swipe time as
        // "yyyy-MM-dd HH:mm:ss", or "" when the reply holds no record.
        public string GetSwipeDateFromRunInfo(string reply, ref long cardNo, ref long status)
        {
            cardNo = 0;
            status = 0;
            // 7E, device, command, index, card, status, date, time, checksum, 0D
            if (reply == null || reply.Length != (1 + 4 + 2 + 4 + 4 + 1 + 3 + 3 + 1 + 1) * 2)
            {
                return "";
            }
            byte[] b = HexToBytes(reply);
            long card = BitConverter.ToUInt32(b, 11);
            if (card == 0)
            {
                return "";
            }
            cardNo = card;
            status = b[15];
            string date = reply.Substring(32, 12);
            return "20" + date.Substring(0, 2) + "-" + date.Substring(2, 2) + "-" + date.Substring(4, 2) + " "
                + date.Substring(6, 2) + ":" + date.Substring(8, 2) + ":" + date.Substring(10, 2);
        }

        public string NumToStrHex(long num, int bytes)
        {
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < bytes; i++)
            {
                hex.Append(((num >> (8 * i)) & 0xFF).ToString("X2"));
            }
            return hex.ToString();
        }

        public string CardToStrHex(long card)
        {
            return NumToStrHex(card, 4);
        }

        public string MSDateYmdToWCDateYmd(string date)
        {
            return DateTime.Parse(date, CultureInfo.InvariantCulture).ToString("yyMMdd");
        }

        public string MSDateHmsToWCDateHms(string time)
        {
            return DateTime.Parse(time, CultureInfo.InvariantCulture).ToString("HHmmss");
        }

        private static bool SameHead(byte[] sent, byte[] reply)
        {
            for (int i = 0; i < 7; i++)
            {
                if (sent[i] != reply[i])
                {
                    return false;
                }
            }
            return true;
        }

        internal static byte[] HexToBytes(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        internal static string BytesToHex(byte[] bytes)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in bytes)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }
    }
}
