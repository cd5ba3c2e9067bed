using System.Windows.Forms;

namespace fs11_t52.Komponensek
{
  /// <summary>
  /// A program ablakainak közös alaposztálya.
  /// </summary>
  public class Frm_Alap : Form
  {
  }
}
