using System.Windows.Forms;

namespace fs11_t52.Nyomtatas
{
  public static class NyomtatasHivasok
  {
    public static bool HibaListaNyomtas(int int_id)
    {
      return false;
    }

    public static bool RoviditesNyomtas()
    {
      return false;
    }

    public static void IntezmenyNyomtatas(Form foUrlap)
    {
    }
  }
}
