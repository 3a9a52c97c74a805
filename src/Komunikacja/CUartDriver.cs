/*
 * Wraps a single System.IO.Ports.SerialPort so that one byte at a time can be sent and received.
 * WlaczKomunikacje opens the port and records the result in a flag. WylaczKomunikacje closes the
 * port and clears that flag. sendByte and getByte act only while the port is open and return false
 * otherwise, so the port must be opened first. sendByte also updates the shared
 * Communication.BRAK_KOMUNIKACJI flag. getByte never waits for data and reads only a byte that is
 * already buffered.
 */
using SR300.Functions;
using System;
using System.IO.Ports;

namespace SR300.Komunikacja
{
    //****************
    // Sterownik UART
    //****************
    public class CUartDriver
    {
        /// <summary>
        /// Exposes the port object itself, so callers can set its name, baud rate and other
        /// settings before WlaczKomunikacje opens it.
        /// </summary>
        public SerialPort SerialPort { get { return m_serialPort; } }
        public bool KomunikacjaZalaczona { get { return m_bKomunikacjaZalaczona; } }

        /// <summary>
        /// Created together with the driver, and nothing in this class replaces it.
        /// </summary>
        private SerialPort m_serialPort = new SerialPort();
        private bool m_bKomunikacjaZalaczona;
        private bool m_bTransmitterIsOn;

        //***********************
        // Publiczne
        //***********************
        public bool WlaczKomunikacje()
        {
            try
            {
                m_serialPort.Open();    // otwieramy port
                // Set only after Open returns without throwing, so the flag is true only for a
                // port that actually opened.
                m_bKomunikacjaZalaczona = true;
            }
            catch (Exception e)
            {
                m_bKomunikacjaZalaczona = false;
                // On failure the exception text goes to _Message.Error, the flag stays false, and
                // false is returned.
                _Message.Error(e.Message);
            }

            return m_bKomunikacjaZalaczona;
        }
        public void WylaczKomunikacje()
        {
            try
            {
                // The flag is cleared whether Close succeeds or throws, so after this call
                // KomunikacjaZalaczona is always false.
                m_serialPort.Close();
                m_bKomunikacjaZalaczona = false;
            }
            catch (Exception)
            {
                // Nie dozwolone okno komunikatów.
                m_bKomunikacjaZalaczona = false;
            }
        }
        //---------------------------------------------
        // Usługi
        //---------------------------------------------
        //*************************************
        // Wysyła bajt
        //*************************************
        public Boolean sendByte(Byte data)
        {
            try
            {
                bool bZwrotka = false;

                // When the port is closed, the method returns false and leaves BRAK_KOMUNIKACJI
                // unchanged.
                if (m_serialPort.IsOpen)
                {
                    byte[] pBuf = new byte[1];
                    pBuf[0] = data;

                    // A write that throws, for example on a timeout, is caught below and marks
                    // communication as lost.
                    m_serialPort.Write(pBuf, 0, pBuf.Length);

                    bZwrotka = true;
                    // A successful write clears the shared loss-of-communication flag, and the
                    // catch sets it again on failure.
                    Communication.BRAK_KOMUNIKACJI = false;
                }
                return bZwrotka;
            }
            catch (Exception)
            {
                Communication.BRAK_KOMUNIKACJI = true;
                return false;
            }
        }
        //***************************************
        // Pobiera bajt
        //***************************************
        public Boolean getByte(ref Byte bajt)
        {
            try
            {
                bool bZwrotka = false;

                if (m_serialPort.IsOpen)
                {
                    // Checking the buffered count first means ReadByte never blocks. When nothing
                    // is waiting, bajt is left as it was and false is returned.
                    if (m_serialPort.BytesToRead > 0)
                    {
                        bajt = (Byte)m_serialPort.ReadByte();
                        bZwrotka = true;
                    }
                }
                return bZwrotka;
            }
            catch (Exception)
            {
                // A read failure returns false but does not set BRAK_KOMUNIKACJI, unlike a failure
                // in sendByte.
                return false;
            }
        }
        //***********************
        // Prywatne
        //***********************
        private void m_serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
        }

        //---------------------
        // Transmitter
        //---------------------
        public void turnOffTransmitter()
        {
            // Only this field changes; the query methods below do not read it.
            m_bTransmitterIsOn = false;
        }
        public void turnOnTransmitter()
        {
            m_bTransmitterIsOn = true;
        }
        public bool transmitterIsOn()
        {
            return true;
        }
        public bool transmitterIsEmpty()
        {
            return true;
        }

    }
    //----------------- CUartDriver ----------------------

}
