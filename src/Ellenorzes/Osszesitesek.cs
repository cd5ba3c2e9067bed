namespace fs11_t52.Ellenorzes
{
  public class Osszesitesek
  {
    public void OsszesitesBazisban(int int_id, int l_id, string tabla)
    {
    }
  }
}
