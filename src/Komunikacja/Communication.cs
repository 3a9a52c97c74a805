using System.Collections.Generic;

namespace SR300.Komunikacja
{
    /// <summary>
    /// Builds the frames sent to the panel and reads the header of the reply being received.
    /// A frame is a start packet (start id word, record-count word), then for each record a command
    /// word, a length word and the data, then an end packet (end id word, CRC word). Words go high
    /// byte first, and the CRC-CCITT covers every byte before the end packet.
    /// </summary>
    internal static class Communication
    {
        public const ushort START_ID = (ushort)Rozkaz.ROZKAZY.COM_START_TRANSMISSION;
        public const ushort END_ID = (ushort)Rozkaz.ROZKAZY.COM_END_TRANSMISSION;
        /// <summary>
        /// Start packet, one record header and end packet: the shortest frame.
        /// </summary>
        public const int FRAME_OVERHEAD = 12;

        public static Queue<byte> QueueSend = new Queue<byte>();
        public static Queue<byte> QueueReceive = new Queue<byte>();

        /// <summary>
        /// Set by CUartDriver while writing to the port fails.
        /// </summary>
        public static bool BRAK_KOMUNIKACJI = false;

        private static ushort kodRozkazu;
        private static bool commandExpected;

        /// <summary>
        /// The command of the exchange in progress: the command word of the frame sent, then, once
        /// the reply's header is in, the reply's.
        /// </summary>
        public static ushort KodRozkazu
        {
            get { return QueueReceive.Count >= 6 ? ReceivedWord(4) : kodRozkazu; }
            set { kodRozkazu = value; }
        }

        /// <summary>
        /// The record count of the reply's start packet.
        /// </summary>
        public static ushort LiczbaStruktur
        {
            get { return QueueReceive.Count >= 4 ? ReceivedWord(2) : (ushort)0; }
        }

        /// <summary>
        /// The length word of the reply's first record.
        /// </summary>
        public static ushort LiczbaBajtowStruktury
        {
            get { return QueueReceive.Count >= 8 ? ReceivedWord(6) : (ushort)0; }
        }

        /// <summary>
        /// The whole length of the reply.
        /// </summary>
        public static int LiczbaBajtow
        {
            get { return FRAME_OVERHEAD + LiczbaBajtowStruktury; }
        }

        private static ushort ReceivedWord(int index)
        {
            int i = 0;
            byte high = 0;
            foreach (byte b in QueueReceive)
            {
                if (i == index) high = b;
                if (i == index + 1) return (ushort)((high << 8) | b);
                i++;
            }
            return 0;
        }

        /// <summary>
        /// True when the whole reply is in and the panel answered that it holds no valid
        /// configuration.
        /// </summary>
        public static bool EmptyConfig()
        {
            return QueueReceive.Count >= 8 && QueueReceive.Count >= LiczbaBajtow
                && KodRozkazu == (ushort)Rozkaz.ROZKAZY.COM_DATA_INCORRECT;
        }

        /// <summary>
        /// Checks the reply's end packet: its id, and its CRC against every byte before it.
        /// </summary>
        public static bool Check_CRC()
        {
            byte[] reply = QueueReceive.ToArray();
            if (reply.Length < FRAME_OVERHEAD) return false;
            int end = reply.Length - 4;
            ushort crc = CUartTransmissionInfo.CRC_START_VALUE;
            for (int i = 0; i < end; i++)
            {
                crc = obliczCRC_CCITT(crc, reply[i]);
            }
            ushort endId = (ushort)((reply[end] << 8) | reply[end + 1]);
            ushort received = (ushort)((reply[end + 2] << 8) | reply[end + 3]);
            return endId == END_ID && received == crc;
        }

        /// <summary>
        /// CRC-CCITT: polynomial 0x1021, most significant bit first.
        /// </summary>
        public static ushort obliczCRC_CCITT(ushort crc, byte value)
        {
            crc ^= (ushort)(value << 8);
            for (int i = 0; i < 8; i++)
            {
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        public static void CRC(ref ushort crc, byte value)
        {
            crc = obliczCRC_CCITT(crc, value);
        }

        public static void CRC(ref ushort crc, ushort value)
        {
            CRC(ref crc, (byte)(value >> 8));
            CRC(ref crc, (byte)value);
        }

        public static void CRC(ref ushort crc, uint value)
        {
            CRC(ref crc, (ushort)(value >> 16));
            CRC(ref crc, (ushort)value);
        }

        /// <summary>
        /// Starts a frame in QueueSend with the start packet.
        /// </summary>
        public static void START(ref ushort crc, ushort count)
        {
            SEND(ref crc, START_ID);
            SEND(ref crc, count);
            commandExpected = true;
        }

        public static void SEND(ref ushort crc, byte value)
        {
            QueueSend.Enqueue(value);
            CRC(ref crc, value);
        }

        public static void SEND(ref ushort crc, ushort value)
        {
            if (commandExpected)
            {
                commandExpected = false;
                // The first frame built after the send queue was emptied is the one sent first.
                if (Frame.QueueFrameSend.Count == 0) kodRozkazu = value;
            }
            SEND(ref crc, (byte)(value >> 8));
            SEND(ref crc, (byte)value);
        }

        public static void SEND(ref ushort crc, uint value)
        {
            SEND(ref crc, (ushort)(value >> 16));
            SEND(ref crc, (ushort)value);
        }

        /// <summary>
        /// Ends the frame with the end packet, which carries the CRC.
        /// </summary>
        public static void STOP(ushort crc)
        {
            QueueSend.Enqueue((byte)(END_ID >> 8));
            QueueSend.Enqueue((byte)END_ID);
            QueueSend.Enqueue((byte)(crc >> 8));
            QueueSend.Enqueue((byte)crc);
        }
    }
}
