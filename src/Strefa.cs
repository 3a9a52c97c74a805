/*
 * Holds static input and output tables shared across the program; both stay null until Init
 * creates them.
 */
using System.Windows.Forms;

namespace SR300
{
  internal class Strefa
  {
    public static ds.InputDataTable tableWejscia;
    public static ds.OutputDataTable tableWyjscia;
    public static void Init()
    {
      tableWejscia = new ds.InputDataTable();
      tableWyjscia = new ds.OutputDataTable();
    }
  }
}
