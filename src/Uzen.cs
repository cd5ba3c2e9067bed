/*
 * Shows message boxes captioned with the program name and one OK button; the three methods differ
 * only in their icon: error, warning or information.
 */
using System.Windows.Forms;

namespace fs11_t52
{
  /// <summary>
  /// Üzenetablakok a program nevével.
  /// </summary>
  public static class Uzen
  {
    public static void Hiba(string szoveg)
    {
      MessageBox.Show(szoveg, Altalanos.PrgNev, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static void Figyelmeztet(string szoveg)
    {
      MessageBox.Show(szoveg, Altalanos.PrgNev, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public static void Info(string szoveg)
    {
      MessageBox.Show(szoveg, Altalanos.PrgNev, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
  }
}
