// Stand-in for Microsoft's Winsock control (MSWINSCK.OCX, AxMSWinsockLib.AxWinsock), which cannot
// be hosted here. A plain Control, not an ActiveX host: it binds LocalPort for UDP with
// System.Net.Sockets, raises DataArrival for each datagram (on the control's thread when it has a
// handle) and serves GetData and RemoteHostIP for that datagram. Only UDP is served.
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace MSWinsockLib
{
    public enum ProtocolConstants
    {
        sckTCPProtocol = 0,
        sckUDPProtocol = 1
    }
}

namespace AxMSWinsockLib
{
    public class DMSWinsockControlEvents_DataArrivalEvent
    {
        public int bytesTotal;

        public DMSWinsockControlEvents_DataArrivalEvent(int bytesTotal)
        {
            this.bytesTotal = bytesTotal;
        }
    }

    public delegate void DMSWinsockControlEvents_DataArrivalEventHandler(object sender, DMSWinsockControlEvents_DataArrivalEvent e);

    public class AxWinsock : Control, ISupportInitialize
    {
        private int localPort;
        private bool initializing;
        private UdpClient socket;
        private byte[] datagram;
        private string remoteHostIP = "";

        public event DMSWinsockControlEvents_DataArrivalEventHandler DataArrival;

        public MSWinsockLib.ProtocolConstants Protocol { get; set; }

        public int LocalPort
        {
            get { return localPort; }
            set
            {
                localPort = value;
                if (!initializing)
                {
                    Bind();
                }
            }
        }

        public string RemoteHostIP
        {
            get { return remoteHostIP; }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            Bind();
        }

        // Hands over the datagram that raised DataArrival; 8209 (vbArray + vbByte) gives a byte[]
        // of at most maxLen bytes.
        public void GetData(ref object data, int type, int maxLen)
        {
            byte[] d = datagram ?? new byte[0];
            if (d.Length > maxLen)
            {
                Array.Resize(ref d, maxLen);
            }
            data = d;
        }

        private void Bind()
        {
            Close();
            if (localPort == 0)
            {
                return;
            }
            UdpClient s;
            try
            {
                s = new UdpClient(new IPEndPoint(IPAddress.Any, localPort));
            }
            catch (SocketException)
            {
                // The port is taken: Winsock reports that through its Error event, which the
                // program does not handle; the control stays unbound.
                return;
            }
            socket = s;
            Thread receiver = new Thread(() => Receive(s));
            receiver.IsBackground = true;
            receiver.Start();
        }

        private void Receive(UdpClient s)
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] d = s.Receive(ref from);
                    MethodInvoker arrive = delegate
                    {
                        datagram = d;
                        remoteHostIP = from.Address.ToString();
                        if (DataArrival != null)
                        {
                            DataArrival(this, new DMSWinsockControlEvents_DataArrivalEvent(d.Length));
                        }
                    };
                    if (IsHandleCreated)
                    {
                        BeginInvoke(arrive);
                    }
                    else
                    {
                        arrive();
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // The socket was closed by Close or Dispose.
            }
            catch (SocketException)
            {
            }
            catch (InvalidOperationException)
            {
                // The control's handle is gone.
            }
        }

        private void Close()
        {
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }
    }
}
