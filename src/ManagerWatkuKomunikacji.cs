using System;
using System.Windows.Forms;
using SR300.Functions;
using SR300.Komunikacja;

namespace SR300
{
    /// <summary>
    /// Owns the serial port driver and runs the reply loop on a Windows Forms timer, so every reply
    /// is handled, and every message box shown, on the UI thread. Each whole reply with a good CRC
    /// goes to Frame.GetCommunication, then the next queued frame is sent; when none is left, or
    /// the exchange fails, OperationEnded tells the window.
    /// </summary>
    internal class ManagerWatkuKomunikacji
    {
        public enum Wynik { OK, BadCrc, EmptyConfig, NoReply }

        public class OperationEndedEventArgs : EventArgs
        {
            public OperationEndedEventArgs(ushort kodRozkazu, Wynik wynik) { KodRozkazu = kodRozkazu; Result = wynik; }
            public ushort KodRozkazu { get; }
            public Wynik Result { get; }
        }

        /// <summary>
        /// How long the loop waits for the next byte of a reply.
        /// </summary>
        public const int ReplyTimeoutMs = 3000;

        private readonly CUartTransmissionInfo transmissionInfo = new CUartTransmissionInfo();
        private readonly CPacketReceiver receiver;
        private readonly Timer timer = new Timer { Interval = 20 };
        private DateTime lastActivity;
        private bool busy;

        public ManagerWatkuKomunikacji()
        {
            transmissionInfo.TransmissionStartId = Communication.START_ID;
            transmissionInfo.TransmissionEndId = Communication.END_ID;
            receiver = new CPacketReceiver(true, 0, transmissionInfo, UartDriver);
            timer.Tick += (s, e) => Update();
        }

        public CUartDriver UartDriver { get; } = new CUartDriver();

        /// <summary>
        /// Where the frames sent are listed, as Frame.SHOW_ON_LIST does.
        /// </summary>
        public DevExpress.XtraEditors.ListBoxControl List { get; set; }

        public bool OperationRunning { get; private set; }

        public event EventHandler<OperationEndedEventArgs> OperationEnded;

        /// <summary>
        /// Opens the port with the values in Komunikacja.Port; the driver shows why it cannot.
        /// </summary>
        public bool Polacz()
        {
            var port = UartDriver.SerialPort;
            try
            {
                port.PortName = Port.PortName;
            }
            catch (ArgumentException e)
            {
                _Message.Error(e.Message);
                return false;
            }
            port.BaudRate = Port.BaudRate;
            port.Parity = Port.Parity;
            port.StopBits = Port.StopBits;
            port.DataBits = Port.DataBits;
            if (!UartDriver.WlaczKomunikacje()) return false;
            Communication.QueueReceive.Clear();
            receiver.clearPacketBuffer();
            timer.Start();
            return true;
        }

        public void Rozlacz()
        {
            timer.Stop();
            OperationRunning = false;
            UartDriver.WylaczKomunikacje();
        }

        /// <summary>
        /// Called before an operation's first frame is sent.
        /// </summary>
        public void Start()
        {
            Communication.QueueReceive.Clear();
            receiver.clearPacketBuffer();
            receiver.setTimeout(0);
            OperationRunning = true;
            lastActivity = DateTime.Now;
        }

        /// <summary>
        /// One pass of the reply loop.
        /// </summary>
        public void Update()
        {
            if (busy || !UartDriver.KomunikacjaZalaczona) return;
            busy = true;
            try
            {
                if (!OperationRunning)
                {
                    // Bytes that come with no operation running are dropped unread.
                    byte b = 0;
                    while (UartDriver.getByte(ref b)) { }
                    return;
                }
                int received = Communication.QueueReceive.Count;
                receiver.updatePacketCheck2();
                if (Communication.QueueReceive.Count != received) lastActivity = DateTime.Now;
                if (receiver.getPacketsReceived())
                {
                    Frame.GetCommunication();
                    ushort kod = Communication.KodRozkazu;
                    Communication.QueueReceive.Clear();
                    receiver.clearPacketBuffer();
                    if (Frame.QueueFrameSend.Count > 0)
                    {
                        byte[] next = Frame.QueueFrameSend.Peek();
                        Communication.KodRozkazu = (ushort)((next[4] << 8) | next[5]);
                        lastActivity = DateTime.Now;
                        Frame.SEND_FRAME_QUEUE(this, List);
                    }
                    else
                    {
                        End(kod, Wynik.OK);
                    }
                }
                else if (receiver.isBadCRC())
                {
                    End(Communication.KodRozkazu, Wynik.BadCrc);
                }
                else if (Communication.EmptyConfig())
                {
                    End(Communication.KodRozkazu, Wynik.EmptyConfig);
                }
                else if ((DateTime.Now - lastActivity).TotalMilliseconds > ReplyTimeoutMs)
                {
                    End(Communication.KodRozkazu, Wynik.NoReply);
                }
            }
            finally
            {
                busy = false;
            }
        }

        private void End(ushort kod, Wynik wynik)
        {
            OperationRunning = false;
            Frame.QueueFrameSend.Clear();
            Communication.QueueReceive.Clear();
            receiver.clearPacketBuffer();
            receiver.setTimeout(0);
            OperationEnded?.Invoke(this, new OperationEndedEventArgs(kod, wynik));
        }
    }
}
