using System;
using System.Windows.Forms;

namespace SR300
{
    /// <summary>
    /// The main window.
    /// </summary>
    internal class MainForm : Form
    {
        public MainForm()
        {
            Text = _Program.NAZWA_PROGRAMU;
            Strefa.Init();
            ActualStates.Init();
            DataOwner.Init();
            ConfigParameters.Init();
            Output.Init();
            Input.Init();
            LOG._log.Init();
            Harmonogram.Init();
        }

        public static void WprowadzWejsciaWyjscia()
        {
        }
    }
}
