using System.Windows.Forms;

namespace SR300
{
    /// <summary>
    /// Program settings window.
    /// </summary>
    internal class UstawieniaForm : Form
    {
        public static bool GetBit(byte value, int bit)
        {
            return (value & (1 << bit)) != 0;
        }

        public static void SetBit(ref byte value, int bit, bool set)
        {
            value = set ? (byte)(value | (1 << bit)) : (byte)(value & ~(1 << bit));
        }

        /// <summary>
        /// Puts the values last kept in the window into ConfigParameters.table[0].
        /// </summary>
        public static void UstawUstawienia()
        {
        }
    }
}
