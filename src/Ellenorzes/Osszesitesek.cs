namespace fs11_t52.Ellenorzes
{
  /// <summary>
  /// Összesítések: a táblák 0. sora a többi sor összege.
  /// </summary>
  public class Osszesitesek
  {
    /// <summary>
    /// l_id -1: az intézmény minden adatlapja; tabla "": minden tábla.
    /// </summary>
    public void OsszesitesBazisban(int int_id, int l_id, string tabla)
    {
      new DB().VegrehajtStrSql("UPDATE adat SET osszesen = (SELECT ifnull(sum(b.osszesen), 0) FROM adat b WHERE b.l_id = adat.l_id AND b.tabla = adat.tabla AND b.sor > 0), "
        + "ebbol_no = (SELECT ifnull(sum(b.ebbol_no), 0) FROM adat b WHERE b.l_id = adat.l_id AND b.tabla = adat.tabla AND b.sor > 0) "
        + "WHERE sor = 0 AND l_id IN (SELECT l_id FROM Lajstromunion WHERE int_id = ? AND (? = -1 OR l_id = ?)) AND (? = '' OR tabla = ?)",
        int_id, l_id, l_id, tabla, tabla);
    }
  }
}
