/*
 * Fixed-capacity circular FIFO of command/data packets. The receiver uses it to buffer one frame,
 * and the sender uses it to hold packets waiting to go out. Adding writes at an advancing tail
 * index and fails while 40 packets are held. Taking reads at an advancing head index, and both
 * indices wrap from 39 back to 0.
 */
namespace SR300.Komunikacja
{
    public class CPacketsQueue
    {
        private const int ROZMIAR_KOLEJKI_ROZKAZOW = 40;

        private TPacket[] m_rozkazyKolejki = new TPacket[ROZMIAR_KOLEJKI_ROZKAZOW];

        private int m_wskaznikRozkazuKolejki;
        private int m_wskaznikKoncaKolejki;
        private int m_bufferFillCount;

        /// <summary>
        /// Both indices start at -1, so the first add and the first take land on slot 0.
        /// </summary>
        public CPacketsQueue()
        {
            m_wskaznikRozkazuKolejki = -1;
            m_wskaznikKoncaKolejki = -1;
            m_bufferFillCount = 0;
        }

        /// <summary>
        /// Returns false and stores nothing when full; the caller decides what happens to the
        /// packet.
        /// </summary>
        public bool dodajDoKolejki(TPacket packet)
        {
            bool dodano = false;
            if (m_bufferFillCount < ROZMIAR_KOLEJKI_ROZKAZOW)
            {
                if (m_wskaznikKoncaKolejki < (ROZMIAR_KOLEJKI_ROZKAZOW - 1))
                {
                    m_wskaznikKoncaKolejki++;
                }
                else
                {
                    m_wskaznikKoncaKolejki = 0;
                }
                m_rozkazyKolejki[m_wskaznikKoncaKolejki] = packet;
                m_bufferFillCount++;
                dodano = true;
            }
            return dodano;
        }

        /// <summary>
        /// A take from an empty queue after earlier takes resets both indices, so the next add
        /// starts again at slot 0. Example: add 2, take 2, and a third take returns false and
        /// resets.
        /// </summary>
        public bool pobierzZKolejki(ref TPacket packet)
        {
            bool pobrano = false;
            if (m_bufferFillCount > 0)
            {
                pobrano = true;
                m_bufferFillCount--;
                if (m_wskaznikRozkazuKolejki < (ROZMIAR_KOLEJKI_ROZKAZOW - 1))
                {
                    m_wskaznikRozkazuKolejki++;
                }
                else
                {
                    m_wskaznikRozkazuKolejki = 0;
                }
                packet = m_rozkazyKolejki[m_wskaznikRozkazuKolejki];
            }
            else
            {
                if (m_wskaznikRozkazuKolejki >= 0)
                {
                    resetujKolejke();
                }
            }
            return pobrano;
        }

        public int getBufferFillCount()
        {
            return m_bufferFillCount;
        }

        public bool kolejkaPelna()
        {
            return (m_bufferFillCount == ROZMIAR_KOLEJKI_ROZKAZOW);
        }

        public void resetujKolejke()
        {
            m_wskaznikRozkazuKolejki = -1;
            m_wskaznikKoncaKolejki = -1;
            m_bufferFillCount = 0;
        }

        /// <summary>
        /// Reference type: a queue slot holds the instance passed in, not a copy of it.
        /// </summary>
        public class TPacket
        {
            public ushort m_command;
            public ushort m_data;

            public ushort command
            {
                get
                {
                    return m_command;
                }
                set
                {
                    m_command = value;
                }
            }

            public ushort data
            {
                get
                {
                    return m_data;
                }
                set
                {
                    m_data = value;
                }
            }

            public TPacket()
            {
            }

            public TPacket(ushort command, ushort data)
            {
                m_command = command;
                m_data = data;
            }
        }
    }
}
