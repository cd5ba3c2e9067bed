using System;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52.Ellenorzes
{
  public class frm_HibaLista : Frm_Alap
  {
    public frm_HibaLista(string kiterjesztes, int int_id, frm_Fomenu fomenu)
    {
      Name = "frm_HibaLista";
    }
  }
}
