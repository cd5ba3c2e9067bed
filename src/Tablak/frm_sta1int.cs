namespace fs11_t52.Tablak
{
  /// <summary>
  /// Intézményi adatlap (1. laptípus).
  /// </summary>
  public class frm_sta1int : Frm_StaAlap
  {
    public frm_sta1int(int pl_id) : base(pl_id)
    {
      Name = "frm_sta1int";
    }
  }
}
