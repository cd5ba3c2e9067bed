using System;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52
{
  public class frm_Megjegyzes : Frm_Alap
  {
    public frm_Megjegyzes()
    {
      Name = "frm_Megjegyzes";
    }
  }
}
