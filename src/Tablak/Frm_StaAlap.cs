using System;
using fs11_t52.Komponensek;

namespace fs11_t52.Tablak
{
  public class Frm_StaAlap : Frm_Alap
  {
    protected int l_id;

    public Frm_StaAlap()
    {
    }

    public Frm_StaAlap(int pl_id)
    {
      l_id = pl_id;
      Text = "Adatlap " + l_id;
    }

    public void btn_LapVizsgalat_Click(object sender, EventArgs e)
    {
    }
  }
}
