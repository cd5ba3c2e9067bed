using System;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52.Ellenorzes
{
  public class frm_VizsgFolyamat : Frm_Alap
  {
    public Vizsgalat Vizsgalat = new Vizsgalat();

    public frm_VizsgFolyamat(int int_id, frm_Fomenu fomenu)
    {
      Name = "frm_VizsgFolyamat";
    }
  }
}
