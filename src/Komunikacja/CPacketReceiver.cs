/*
 * Assembles four-byte packets from a UART driver into framed transmissions and hands the buffered
 * packets to a caller. Each packet is a 16-bit command and 16-bit data, high byte first, and a
 * transmission runs from a start packet to an end packet carrying a CRC. A periodic caller is
 * expected to call updateCounter for timeout ticks and updatePacketCheck to pull bytes, then drain
 * a finished frame with getPacket until it returns false. setTimeout arms a response wait and
 * clears the timeout and bad-CRC flags, which otherwise stay set. updatePacketCheck2 is a separate
 * path that feeds bytes into Communication.QueueReceive and validates whole frames through
 * Communication and Frame.
 */
using SR300.Functions;
using SR300.Properties;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using static SR300.Komunikacja.Frame;
using static SR300.Komunikacja.Rozkaz;

namespace SR300.Komunikacja
{
    public class CPacketReceiver
    {
        /// <summary>
        /// Only stored and returned by its setter and getter; nothing in this class reads it
        /// otherwise.
        /// </summary>
        private int m_updateCounterSpeed = 100;
        /// <summary>
        /// Caps how many bytes updatePacketCheck takes per call; the default 4 is exactly one
        /// packet, and 0 removes the cap.
        /// </summary>
        private int m_maxReceivedBytesInOneLoop = 4;
        private const int PACKET_SIZE = 4;  // 2 bajty rozkazu, 2 bajty danych
        private CUartTransmissionInfo m_uartTransmissionInfo;
        private CUartDriver m_uartDriver;
        /// <summary>
        /// Tick countdown driven by updateCounter: -1 means stopped, a positive value counts down,
        /// and reaching 0 raises m_bTimeout once.
        /// </summary>
        private int m_timeoutCounter = -1;
        private int m_receiveAutomaticTimeout = 10;
        /// <summary>
        /// Sliding window of the most recent received bytes; m_wskaznikBajtuPakietu is the index of
        /// the newest byte, or -1 when the window is empty.
        /// </summary>
        private byte[] m_arrayPacketBytesPreview = new byte[PACKET_SIZE];
        private int m_wskaznikBajtuPakietu = -1;
        private bool m_bHostMode;
        private bool m_bIsInTransmission;
        private ushort m_moduleAddress;
        /// <summary>
        /// Running CRC over the packets of the current transmission, compared with the data field
        /// of the end packet.
        /// </summary>
        private ushort m_obliczoneCrc = CUartTransmissionInfo.CRC_START_VALUE;
        /// <summary>
        /// Set when a complete frame passed its CRC check; while it is set, updatePacketCheck stops
        /// decoding new packets until getPacket drains the queue or the flag is cleared.
        /// </summary>
        private bool m_daneGotowe;
        private CPacketsQueue m_packetsQueue = new CPacketsQueue();
        private bool m_ignoreCRC;
        /// <summary>
        /// m_bTimeout is raised by updateCounter and consumed by updatePacketCheck, which turns it
        /// into the sticky m_isTimeout that isTimeout reports.
        /// </summary>
        private bool m_bTimeout;
        private bool m_isTimeout;
        private bool m_badCrc;

        // Funkcja d zgłaszania błędu paczki
        public class DaneNiezrozumiale
        {
            private DateTime m_date;
            public DateTime Date
            {
                get
                {
                    return m_date;
                }
            }

            /// <summary>
            /// Records the given time; ListaBajtow starts as an empty list.
            /// </summary>
            public DaneNiezrozumiale(DateTime date)
            {
                m_date = date;
            }

            public List<byte> ListaBajtow
            {
                get
                {
                    return m_listaBajtow;
                }
            }
            private List<byte> m_listaBajtow = new List<byte>();
        };
        private DaneNiezrozumiale m_aktualneNiezrozumialeDane;
        /// <summary>
        /// Entries leave through GetDaneNiezrozumiale, which uses m_operacjeNaKolejce as a busy
        /// flag around the dequeue.
        /// </summary>
        private Queue<DaneNiezrozumiale> m_kolejkaDaneNiezrozumiale = new Queue<DaneNiezrozumiale>();
        private bool m_operacjeNaKolejce = false;

        /// <summary>
        /// Returns the oldest queued entry, or null when the queue is empty. Before dequeuing it
        /// spins until m_operacjeNaKolejce is false, then holds that flag set for the duration of
        /// the Dequeue.
        /// </summary>
        public DaneNiezrozumiale GetDaneNiezrozumiale()
        {
            DaneNiezrozumiale ZwroconaWartosc = null;

            if (m_kolejkaDaneNiezrozumiale.Count > 0)
            {
                while (m_operacjeNaKolejce == true)
                    ;

                m_operacjeNaKolejce = true;

                ZwroconaWartosc = m_kolejkaDaneNiezrozumiale.Dequeue();

                m_operacjeNaKolejce = false;
            }

            return ZwroconaWartosc;
        }

        /// <summary>
        /// Set by setTimeout with a positive value; cleared by setTimeout otherwise, by a timeout
        /// in updatePacketCheck, by an end packet, and when getPacket finds the queue drained.
        /// </summary>
        public bool WaitForResponse = false;

        /// <summary>
        /// In host mode every start packet is accepted whatever address it carries; otherwise the
        /// address must equal moduleAddress or the broadcast address.
        /// </summary>
        public CPacketReceiver(bool bHostMode, ushort moduleAddress, CUartTransmissionInfo uartTransmissionInfo, CUartDriver uartDriver)
        {
            m_bHostMode = bHostMode;
            m_uartTransmissionInfo = uartTransmissionInfo;
            m_uartDriver = uartDriver;
            m_moduleAddress = moduleAddress;
        }

        /// <summary>
        /// Called once per tick. Example: after setTimeout(3) the counter goes 2, 1, 0 over three
        /// calls, the fourth call raises m_bTimeout and sets -1, and later calls do nothing.
        /// </summary>
        public void updateCounter()
        {
            if (m_timeoutCounter > 0)
            {
                m_timeoutCounter--;
            }
            else if (m_timeoutCounter == 0)
            {
                m_bTimeout = true;
                m_timeoutCounter--;
            }
        }

        /// <summary>
        /// Every available byte is appended to Communication.QueueReceive, and once at least 8
        /// bytes are queued the frame is checked against the row of Frame.commandTable whose code
        /// is Communication.KodRozkazu. The first CRC check turns DataAnalize off, so further bytes
        /// read in the same call are only queued.
        /// </summary>
        public void updatePacketCheck2()
        {
            var CounterRX = 0;
            bool DataAnalize = true;

            try
            {
                byte dana = 0;

                while (m_uartDriver.getByte(ref dana))
                {
                    Communication.QueueReceive.Enqueue(dana);
                    CounterRX = Communication.QueueReceive.Count;

                    if (CounterRX >= 8 && DataAnalize)
                    {
                        if (!Communication.EmptyConfig())
                        {
                            dsKomunikacja.CommandRow command = Frame.commandTable.Where(x => x.Code == Communication.KodRozkazu).FirstOrDefault();

                            if (command != null)
                            {
                                if (command.Type == (int)Typ.ACTUAL_STATE)
                                {
                                    Frame.inputOK = true;
                                }

                                // Sprawdzam rozkazy tylko do pisania i czytania zestawów danych
                                if (command.Type == (int)Typ.GET || command.Type == (int)Typ.SET || command.Type == (int)Typ.CLEAR || command.Type == (int)Typ.DATA || command.Type == (int)Typ.REINITIALIZATION_LOGIC || command.Type == (int)Typ.DATA_INCORRECT || command.Type == (int)Typ.ZERO_LOG || command.Type == (int)Typ.ACTUAL_STATE || command.Type == (int)Typ.VERSION || command.Type == (int)Typ.CLEAR_CONFIGURATION || command.Type == (int)Typ.LOG)
                                {
                                    // For the structure-setting replies the matching Frame flag
                                    // becomes true only when Communication reports a structure
                                    // byte count of zero.
                                    if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_INPUT)
                                    {
                                        Frame.inputOK = Communication.LiczbaBajtowStruktury == 0;
                                    }


                                    if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_OUTPUT)
                                    {
                                        Frame.outputOK = Communication.LiczbaBajtowStruktury == 0;
                                    }


                                    if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_CONFIG)
                                    {
                                        Frame.configOK = Communication.LiczbaBajtowStruktury == 0;
                                    }

                                    // Expected frame length: replies without a payload are just
                                    // FRAME_OVERHEAD, the others add the structure byte count. The
                                    // CRC is checked only when the queued count equals this
                                    // exactly, so a shorter frame waits for more bytes.
                                    int NoData = 0;

                                    // Odpowiedź cała, bez danych.
                                    if (command.Type == (int)Typ.REINITIALIZATION_LOGIC || command.Type == (int)Typ.SET || command.Type == (int)Typ.CLEAR_CONFIGURATION || command.Type == (int)Typ.ZERO_LOG)
                                    {
                                        NoData = Communication.FRAME_OVERHEAD;
                                    }
                                    else
                                    {
                                        NoData = Communication.FRAME_OVERHEAD + Communication.LiczbaBajtowStruktury;
                                    }

                                    // Test zgodności rozkazu odpowiedzi.
                                    if (NoData == CounterRX)
                                    {
                                        // With more than one data set, the next set is requested
                                        // through GET_FRAME with index 1 once this one has been
                                        // checked.
                                        if (Communication.LiczbaStruktur == 1)
                                        {
                                            // Zbadaj CRC
                                            DataAnalize = ZbadajCRC(DataAnalize);
                                        }
                                        else
                                        {
                                            // Zbadaj CRC
                                            DataAnalize = ZbadajCRC(DataAnalize);

                                            // Pobranie kolejnego zestawu danych z rozkazu.
                                            GET_FRAME(Communication.KodRozkazu, 1, true);
                                        }
                                    }
                                }
                            }
                            else {
                                // A command missing from the table is judged by
                                // Communication.LiczbaBajtow instead of a table-derived length.
                                if (Communication.LiczbaBajtow == CounterRX)
                                {
                                    // Zbadaj CRC
                                    DataAnalize = ZbadajCRC(DataAnalize);
                                }
                            }
                        } else if (Communication.EmptyConfig() == true)
                        {
                            // With an empty configuration the user is shown a message and analysis
                            // stops for the rest of this call.
                            _Message.Show(translations.EMPTY_CONFIGURATION_IN_PANEL_CREATE_AND_SAVE_CONFIGURATION_FIRST);
                            DataAnalize = false;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception from the driver or the Communication calls ends this call and is
                // reported through _Message.Error.
                _Message.Error(ex);
            }
        }

        /// <summary>
        /// Ignores its argument and always returns false, which stops further analysis in
        /// updatePacketCheck2. A failed Communication.Check_CRC sets m_badCrc, and a passed one
        /// sets m_daneGotowe so getPacketsReceived reports the frame.
        /// </summary>
        private bool ZbadajCRC(bool DataAnalize)
        {
            DataAnalize = false;

            if (!Communication.Check_CRC())
            {
                //ERROR CRC
                m_badCrc = true;
            }
            else
            {
                m_daneGotowe = true;
            }

            return DataAnalize;
        }


        // Obsługa Uart bez wykorzystania protokołu STX, ETX
        public void updatePacketCheck()
        {
            // Each call first handles a pending timeout tick, then reads bytes. Outside a
            // transmission the window slides one byte at a time, so a start packet is found at any
            // byte offset. Inside a transmission each accepted packet empties the window, so the
            // next four bytes form the next packet.
            try
            {
                byte b = 0;
                CPacketsQueue.TPacket packet = new CPacketsQueue.TPacket();
                int loopCounter = 0;

                // A timeout ends the transmission and discards partial data. It also sets the
                // sticky m_isTimeout, which stays set until setTimeout clears it.
                if (m_bTimeout)
                {
                    m_bTimeout = false;
                    m_isTimeout = true;
                    m_bIsInTransmission = false;
                    clearPacketBuffer();
                    WaitForResponse = false;
                }

                // The cap is tested before reading, so no byte is taken from the driver beyond it.
                while ((m_maxReceivedBytesInOneLoop == 0 || loopCounter < m_maxReceivedBytesInOneLoop) && m_uartDriver.getByte(ref b))
                {
                    loopCounter++;

                    // When the window is full the oldest byte is dropped by shifting left.
                    // Example: window 01 02 03 04 with new byte 05 becomes 02 03 04 05.
                    if (m_wskaznikBajtuPakietu == PACKET_SIZE - 1)
                    {
                        for (int i = 1; i < PACKET_SIZE; i++)
                            m_arrayPacketBytesPreview[i - 1] = m_arrayPacketBytesPreview[i];
                    }
                    else
                    {
                        m_wskaznikBajtuPakietu++;
                    }
                    m_arrayPacketBytesPreview[m_wskaznikBajtuPakietu] = b;

                    // Packets are decoded only once four bytes are held and no finished frame is
                    // still waiting to be read.
                    if (!m_daneGotowe && m_wskaznikBajtuPakietu == PACKET_SIZE - 1)
                    {
                        bool lastPacket = false;
                        // Big-endian: window 12 34 56 78 gives command 0x1234 and data 0x5678.
                        packet.command = (ushort)((m_arrayPacketBytesPreview[0] << 8) + m_arrayPacketBytesPreview[1]);
                        packet.data = (ushort)((m_arrayPacketBytesPreview[2] << 8) + m_arrayPacketBytesPreview[3]);

                        bool timeoutIsOn = false;

                        if (!m_bIsInTransmission)
                        {
                            if (packet.command == m_uartTransmissionInfo.TransmissionStartId)
                            {
                                bool validAddress = true;

                                // The start packet's data field is the target address; the kind of
                                // address accepted is recorded in m_uartTransmissionInfo for later
                                // queries.
                                if (m_bHostMode || packet.data == m_moduleAddress)
                                {
                                    m_uartTransmissionInfo.setKindOfLastAcceptedAddress(CUartTransmissionInfo.TTypeOfAddress.TOA_MY_ADDRESS);
                                }
                                else
                                {
                                    if (packet.data == m_uartTransmissionInfo.BroadcastAddress)
                                    {
                                        m_uartTransmissionInfo.setKindOfLastAcceptedAddress(CUartTransmissionInfo.TTypeOfAddress.TOA_BROADCAST_ADDRESS);
                                    }
                                    else
                                    {
                                        m_uartTransmissionInfo.setKindOfLastAcceptedAddress(CUartTransmissionInfo.TTypeOfAddress.TOA_NO_ADDRESS);
                                        validAddress = false;
                                    }
                                }

                                // A valid start opens a transmission with an empty queue and a
                                // fresh CRC; the start packet itself is queued and added to the
                                // CRC below.
                                if (validAddress)
                                {
                                    m_bIsInTransmission = true;
                                    timeoutIsOn = true;
                                    m_packetsQueue.resetujKolejke();
                                    m_obliczoneCrc = CUartTransmissionInfo.CRC_START_VALUE;
                                }
                            }
                        }
                        else
                        {
                            // Every packet inside a transmission is queued; the end packet closes
                            // it, and its data is the CRC to compare.
                            timeoutIsOn = true;
                            if (packet.command == m_uartTransmissionInfo.TransmissionEndId)
                            {
                                m_bIsInTransmission = false;
                                lastPacket = true;
                            }
                        }

                        // Packets outside a transmission are never queued, and the window keeps
                        // sliding.
                        if (timeoutIsOn)
                        {
                            m_wskaznikBajtuPakietu = -1;
                            // The first packet of a frame restarts the CRC and starts a fixed
                            // 10-tick timeout.
                            if (m_packetsQueue.getBufferFillCount() == 0)
                            {
                                m_obliczoneCrc = CUartTransmissionInfo.CRC_START_VALUE;
                                m_timeoutCounter = 10;
                            }
                            // If a frame has more packets than the queue holds, the frame is
                            // discarded and reported as a timeout.
                            if (!m_packetsQueue.dodajDoKolejki(packet))
                            {
                                clearPacketBuffer();
                                m_isTimeout = true;
                            }
                            else
                            {
                                if (lastPacket)
                                {
                                    // The CRC covers every packet before the end packet, fed as
                                    // command high, command low, data high, data low, the same
                                    // order CPacketsSender uses.
                                    if (m_ignoreCRC || m_obliczoneCrc == packet.data)
                                    {
                                        m_daneGotowe = true;
                                    }
                                    else
                                    {
                                        clearPacketBuffer();
                                        m_badCrc = true;
                                        // A CRC mismatch is also flagged as a timeout only when a
                                        // timeout countdown was still running.
                                        if (m_timeoutCounter >= 0)
                                        {
                                            m_isTimeout = true;
                                        }
                                    }
                                    // The frame is finished either way, so the countdown stops and
                                    // no response is awaited.
                                    m_timeoutCounter = -1;
                                    WaitForResponse = false;
                                }
                                else
                                {
                                    m_obliczoneCrc = Komunikacja.Communication.obliczCRC_CCITT(m_obliczoneCrc, (byte)(packet.command >> 8));
                                    m_obliczoneCrc = Komunikacja.Communication.obliczCRC_CCITT(m_obliczoneCrc, (byte)(packet.command));
                                    m_obliczoneCrc = Komunikacja.Communication.obliczCRC_CCITT(m_obliczoneCrc, (byte)(packet.data >> 8));
                                    m_obliczoneCrc = Komunikacja.Communication.obliczCRC_CCITT(m_obliczoneCrc, (byte)(packet.data));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _Message.Error(ex);
            }
        }

        /// <summary>
        /// Call repeatedly once a frame is ready: each true return yields the next queued packet,
        /// from the start packet through the end packet. When the queue runs empty the buffer is
        /// cleared and false is returned, which ends the loop. Before any frame is ready it returns
        /// false and leaves packet untouched.
        /// </summary>
        public bool getPacket(ref CPacketsQueue.TPacket packet)
        {
            if (m_daneGotowe && !m_packetsQueue.pobierzZKolejki(ref packet))
            {
                clearPacketBuffer();
                m_timeoutCounter = -1;
                WaitForResponse = false;
            }
            return m_daneGotowe;
        }

        public bool getIsInTransmission()
        {
            return m_bIsInTransmission;
        }

        /// <summary>
        /// Drops queued packets, the partial window and the ready flag, and restarts the CRC; the
        /// transmission flag and timeout state are left unchanged.
        /// </summary>
        public void clearPacketBuffer()
        {
            m_packetsQueue.resetujKolejke();
            m_wskaznikBajtuPakietu = -1;
            m_daneGotowe = false;
            m_obliczoneCrc = CUartTransmissionInfo.CRC_START_VALUE;
        }

        public bool isTimeout()
        {
            return m_isTimeout;
        }

        public bool isBadCRC()
        {
            return m_badCrc;
        }

        /// <summary>
        /// Setting false lets updatePacketCheck decode packets again without draining the queue.
        /// </summary>
        public void setPacketsRecived(bool value)
        {
            m_daneGotowe = value;
        }

        /// <summary>
        /// When set, an end packet completes a frame whatever CRC it carries.
        /// </summary>
        public void setIgnoreCRC(bool value)
        {
            m_ignoreCRC = value;
        }

        public bool getIgnoreCRC()
        {
            return m_ignoreCRC;
        }

        public void setUpdateCounterSpeed(int value)
        {
            m_updateCounterSpeed = value;
        }

        public int getUpdateCounterSpeed()
        {
            return m_updateCounterSpeed;
        }

        public void setMaxReceivedBytesInOneLoop(int value)
        {
            m_maxReceivedBytesInOneLoop = value;
        }

        public int getMaxReceivedBytesInOneLoop()
        {
            return m_maxReceivedBytesInOneLoop;
        }

        public bool getPacketsReceived()
        {
            return m_daneGotowe;
        }
        public bool getWaitForResponse()
        {
            return WaitForResponse;
        }

        /// <summary>
        /// Arms the response wait in ticks of updateCounter; the ushort cast keeps only the low 16
        /// bits of larger values. It always clears the timeout and bad-CRC flags, so it belongs
        /// before each request whose outcome is read through isTimeout and isBadCRC.
        /// </summary>
        public void setTimeout(int value)
        {
            if (value > 0)
            {
                WaitForResponse = true;
                m_timeoutCounter = (ushort)value;
            }
            else
            {
                WaitForResponse = false;
                m_timeoutCounter = -1;
            }
            m_isTimeout = false;
            m_badCrc = false;
        }
    }
}
