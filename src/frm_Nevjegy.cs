using System;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52
{
  public class frm_Nevjegy : Frm_Alap
  {
    public frm_Nevjegy()
    {
      Name = "frm_Nevjegy";
    }
  }
}
