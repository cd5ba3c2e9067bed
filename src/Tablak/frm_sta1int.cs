namespace fs11_t52.Tablak
{
  public class frm_sta1int : Frm_StaAlap
  {
    public frm_sta1int(int pl_id) : base(pl_id)
    {
      Name = "frm_sta1int";
    }
  }
}
