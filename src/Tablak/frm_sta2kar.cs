namespace fs11_t52.Tablak
{
  /// <summary>
  /// Kari adatlap (2. laptípus).
  /// </summary>
  public class frm_sta2kar : Frm_StaAlap
  {
    public frm_sta2kar(int pl_id) : base(pl_id)
    {
      Name = "frm_sta2kar";
    }
  }
}
