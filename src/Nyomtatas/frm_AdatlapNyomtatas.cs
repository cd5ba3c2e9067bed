using System;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52.Nyomtatas
{
  public class frm_AdatlapNyomtatas : Frm_Alap
  {
    public frm_AdatlapNyomtatas()
    {
      Name = "frm_AdatlapNyomtatas";
    }
  }
}
