/*
 * Keeps one process-wide set of serial port settings (name, baud rate, parity, stop bits, data
 * bits) in static properties, so any code can set them once and read them back later; the class
 * neither checks the values nor opens a port.
 */
using System.IO.Ports;

namespace SR300.Komunikacja
{
    class Port
    {
        private static string _PortName; 
        private static int _BaudRate;
        private static Parity _Parity;
        private static StopBits _StopBits;
        private static int _DataBits; 

        public static string PortName
        {
            set { _PortName = value; }
            get { return _PortName; }
        }
        public static int BaudRate
        {
            set { _BaudRate = value; }
            get { return _BaudRate; }
        }
        public static Parity Parity
        {
            set { _Parity = value; }
            get { return _Parity; }
        }
        public static StopBits StopBits
        {
            set { _StopBits = value; }
            get { return _StopBits; }
        }
        public static int DataBits
        {
            set { _DataBits = value; }
            get { return _DataBits; }
        }
    }
}
