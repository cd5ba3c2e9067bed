using System.Windows.Forms;

namespace fs11_t52.Komponensek
{
  /// <summary>
  /// A program gombjainak közös alaposztálya.
  /// </summary>
  public class Btn_Alap : Button
  {
  }
}
