using fs11_t52.Komponensek;

namespace fs11_t52.Tablak
{
  public class frm_FixTabla : Frm_Alap
  {
    public frm_FixTabla(int l_id, string tabla)
    {
      Name = "frm_FixTabla";
    }

    public void TablaEllenorzes()
    {
    }
  }
}
