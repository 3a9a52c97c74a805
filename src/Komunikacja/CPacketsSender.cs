/*
 * Queues outgoing command/data packets and pushes them to the UART driver byte by byte across
 * repeated calls to updateWysylanieKolejki. Packets wait until one with the transmission end id is
 * queued; that enables sending and restarts the CRC. When the end packet is reached, its data is
 * replaced by the CRC of all packets sent before it. Packets queued while the last accepted
 * address was a broadcast are dropped, and the queue is emptied instead.
 */
namespace SR300.Komunikacja
{
    public class CPacketsSender
    {
        private const int MAX_ROZMIAR_PAKIETU = 4;  // typ danych oraz pole danych

        private CUartDriver m_uartDriver;
        private CUartTransmissionInfo m_uartTransmissionInfo;
        private CPacketsQueue m_packetsQueue = new CPacketsQueue();
        private byte[] m_pakietWysylany = new byte[MAX_ROZMIAR_PAKIETU];
        /// <summary>
        /// Index of the next byte to send from m_pakietWysylany, counting down from 3; -1 means no
        /// packet is in progress.
        /// </summary>
        private int m_wskaznikBajtuPakietu = -1;
        private ushort m_obliczoneCrc = CUartTransmissionInfo.CRC_START_VALUE;
        private bool m_wysylanieZalaczone;
        /// <summary>
        /// Set together with m_wysylanieZalaczone when an end packet is queued; lets an empty queue
        /// switch sending off.
        /// </summary>
        private bool m_wysylaniePoZapelnieniu;
        private bool m_bHostMode;

        // Obsługa Uart/Draiwer
        public CPacketsSender(bool bHostMode, CUartTransmissionInfo uartTransmissionInfo, CUartDriver uartDriver)
        {
            m_bHostMode = bHostMode;
            m_uartTransmissionInfo = uartTransmissionInfo;
            m_uartDriver = uartDriver;
        }

        /// <summary>
        /// Loops until it has to wait: switching the transmitter on, an empty queue, or a refused
        /// byte ends the call, and the next call resumes at the same byte. Once sending is off and
        /// the last packet is out, the transmitter is switched off unless in host mode.
        /// </summary>
        public void updateWysylanieKolejki()
        {
            bool petlaWysylajaca = true;

            if (m_uartDriver == null)
            {
                return;
            }

            while (petlaWysylajaca)
            {
                if (m_wysylanieZalaczone || m_wskaznikBajtuPakietu >= 0)
                {
                    if (!m_uartDriver.transmitterIsOn())
                    {
                        m_uartDriver.turnOnTransmitter();
                        petlaWysylajaca = false;
                    }
                    else
                    {
                        if (m_wskaznikBajtuPakietu < 0)
                        {
                            CPacketsQueue.TPacket packet = new CPacketsQueue.TPacket();
                            if (m_packetsQueue.pobierzZKolejki(ref packet))
                            {
                                // Bytes are stored in reverse and sent from index 3 down, so
                                // command 0x0102 with data 0x0304 leaves as 01 02 03 04.
                                m_wskaznikBajtuPakietu = MAX_ROZMIAR_PAKIETU - 1;
                                bool krc = true;
                                // The end packet carries the CRC in place of its own data, is not
                                // itself added to the CRC, and switches sending off. Its four
                                // bytes still go out because the byte index stays non-negative.
                                if (packet.command == m_uartTransmissionInfo.TransmissionEndId)
                                {
                                    packet.data = m_obliczoneCrc;
                                    krc = false;
                                    m_wysylanieZalaczone = false;
                                    m_wysylaniePoZapelnieniu = false;
                                }
                                m_pakietWysylany[3] = (byte)(packet.command >> 8);
                                m_pakietWysylany[2] = (byte)(packet.command);
                                m_pakietWysylany[1] = (byte)(packet.data >> 8);
                                m_pakietWysylany[0] = (byte)(packet.data);

                                if (krc)
                                {
                                    // Liczenie crc z danych wysyłanych
                                    m_obliczoneCrc = Komunikacja.Communication.obliczCRC_CCITT(m_obliczoneCrc, m_pakietWysylany[3]);
                                    m_obliczoneCrc = Komunikacja.Communication.obliczCRC_CCITT(m_obliczoneCrc, m_pakietWysylany[2]);
                                    m_obliczoneCrc = Komunikacja.Communication.obliczCRC_CCITT(m_obliczoneCrc, m_pakietWysylany[1]);
                                    m_obliczoneCrc = Komunikacja.Communication.obliczCRC_CCITT(m_obliczoneCrc, m_pakietWysylany[0]);
                                }
                            }
                            else
                            {
                                // An empty queue with the fill-then-send flag set switches sending
                                // off, so the next pass takes the else branch and may turn the
                                // transmitter off.
                                if (m_wysylaniePoZapelnieniu)
                                {
                                    m_wysylanieZalaczone = false;
                                    m_wysylaniePoZapelnieniu = false;
                                }
                                else
                                {
                                    // Sending stays switched on for packets queued later.
                                    petlaWysylajaca = false;
                                }
                            }
                        }
                        if (m_wskaznikBajtuPakietu >= 0)
                        {
                            // A refused byte keeps the index, so the same byte is retried on the
                            // next call.
                            bool bajtWyslany = m_uartDriver.sendByte(m_pakietWysylany[m_wskaznikBajtuPakietu]);
                            if (bajtWyslany)
                            {
                                m_wskaznikBajtuPakietu--;
                            }
                            else
                            {
                                petlaWysylajaca = false;
                            }
                        }
                    }
                }
                else
                {
                    if (!m_bHostMode)
                    {
                        m_uartDriver.turnOffTransmitter();
                    }
                    petlaWysylajaca = false;
                }
            }
        }

        //Tworzenie odpowiedzi , dodawnaie do kolejki i wysylanie odpowiedzi

        public void dodajDoKolejki(ushort command, ushort data)
        {
            // Stwierdzone , że program wchodził do kolejki i powodował TIMEOUT - dopisano warunek na
            // adres rozgłoszony.
            if (m_uartTransmissionInfo.getKindOfLastAcceptedAddress() != CUartTransmissionInfo.TTypeOfAddress.TOA_BROADCAST_ADDRESS)
            {
                CPacketsQueue.TPacket packet = new CPacketsQueue.TPacket();
                packet.command = command;
                packet.data = data;
                // A packet that does not fit in a full queue is dropped without notice. Queuing
                // the end packet restarts the CRC and enables sending of everything queued so far.
                if (m_packetsQueue.dodajDoKolejki(packet))
                {
                    if (packet.command == m_uartTransmissionInfo.TransmissionEndId)
                    {
                        m_obliczoneCrc = CUartTransmissionInfo.CRC_START_VALUE;  // przed rozpoczęciem naliczania
                        m_wysylaniePoZapelnieniu = true;
                        m_wysylanieZalaczone = true;
                    }
                }
            }
            else
            {
                m_packetsQueue.resetujKolejke();
            }
        }

        public bool isKolejkaPusta()
        {
            return m_packetsQueue.getBufferFillCount() == 0;
        }

        public void setWysylanieZalaczone(bool value)
        {
            m_wysylanieZalaczone = value;
        }

        public bool getWysylanieZalaczone()
        {
            return m_wysylanieZalaczone;
        }

        public void resetujKolejke()
        {
            m_packetsQueue.resetujKolejke();
            // Also restarts the running CRC, here with the literal 0xffff.
            m_obliczoneCrc = 0xffff;
        }
    }
}
