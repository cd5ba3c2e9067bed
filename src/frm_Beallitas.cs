using System;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52
{
  public class frm_Beallitas : Frm_Alap
  {
    public frm_Beallitas()
    {
      Name = "frm_Beallitas";
    }
  }
}
