/*
 * Holds UART framing values: start and end identifiers, a broadcast address, and the kind of the
 * last accepted address. All of them are plain stored values with no checks. The class also fixes
 * the starting value for the CRC.
 */
using System;

namespace SR300.Komunikacja
{
    //-------------------------------------
    // Informacje o transmisji
    //-------------------------------------
    public class CUartTransmissionInfo
    {
        /// <summary>
        /// The three ways a received address can be classified. TOA_NO_ADDRESS comes first, so it
        /// is the enum's zero value.
        /// </summary>
        public enum TTypeOfAddress { TOA_NO_ADDRESS, TOA_MY_ADDRESS, TOA_BROADCAST_ADDRESS };
        // stałe

        public const UInt16 CRC_START_VALUE = 0xFFFF;
        //-------------------
        // Atrybuty
        //-------------------
        private UInt16 m_transmissionStartId;
        private UInt16 m_transmissionEndId;
        private UInt16 m_broadcastAddress;
        //-----------------
        // Metody
        //-----------------
        // getery
        public UInt16 TransmissionStartId { get { return m_transmissionStartId; } set { m_transmissionStartId = value; } }
        public UInt16 TransmissionEndId { get { return m_transmissionEndId; } set { m_transmissionEndId = value; } }
        public UInt16 BroadcastAddress { get { return m_broadcastAddress; } set { m_broadcastAddress = value; } }
        // setery
        public void setKindOfLastAcceptedAddress(TTypeOfAddress value) // Rodzaj ostatnio zaakceptowanego adresu
        {
            m_kindOfLastAcceptedAddress = value;
        }
        public TTypeOfAddress getKindOfLastAcceptedAddress() // Rodzaj ostatnio zaakceptowanego adresu
        {
            return m_kindOfLastAcceptedAddress;
        }
        /// <summary>
        /// Holds TOA_NO_ADDRESS, the enum's zero value, until setKindOfLastAcceptedAddress is
        /// called.
        /// </summary>
        private CUartTransmissionInfo.TTypeOfAddress m_kindOfLastAcceptedAddress;
    }
}
