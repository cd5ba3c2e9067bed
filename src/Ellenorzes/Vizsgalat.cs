/*
 * Checks one data sheet's tables against fixed rules, records each failing adat row in hibalista
 * and stamps the sheet's state; Megszakitas and Hibatlan are set by the caller running the full
 * check.
 */
namespace fs11_t52.Ellenorzes
{
  /// <summary>
  /// Az adatlapok tábláinak vizsgálata; a hibák a hibalista táblába kerülnek.
  /// </summary>
  public class Vizsgalat
  {
    public bool Hibatlan;
    public bool Megszakitas;

    /// <summary>
    /// Pairs of SQL condition and message: each even index holds a WHERE fragment over adat alias
    /// a, and the next odd index holds the text stored for every matching row.
    /// </summary>
    private static readonly string[] szabalyok = {
      "osszesen < 0 OR ebbol_no < 0", "Negatív érték",
      "ebbol_no > osszesen", "Az ebből nő nagyobb az összesennél",
      "sor = 0 AND (osszesen <> (SELECT sum(b.osszesen) FROM adat b WHERE b.l_id = a.l_id AND b.tabla = a.tabla AND b.sor > 0) "
        + "OR ebbol_no <> (SELECT sum(b.ebbol_no) FROM adat b WHERE b.l_id = a.l_id AND b.tabla = a.tabla AND b.sor > 0))",
      "Az összesen nem egyezik a sorok összegével" };

    /// <summary>
    /// Az adatlap egy táblájának (tabla "": minden táblájának) vizsgálata, az adatlap állapota
    /// ennek megfelelően; igaz, ha a vizsgált rész hibátlan.
    /// </summary>
    public bool LapVizsgalat(int l_id, string tabla)
    {
      DB db = new DB();
      // Old errors in the checked scope are removed first, so a rerun doesn't duplicate them; an
      // empty tabla clears the whole sheet.
      db.VegrehajtStrSql("DELETE FROM hibalista WHERE l_id = ? AND (? = '' OR tabla = ?)", l_id, tabla, tabla);
      for (int i = 0; i < szabalyok.Length; i += 2)
        db.VegrehajtStrSql("INSERT INTO hibalista SELECT l.int_id, a.l_id, a.tabla, a.sor, ? FROM adat a JOIN Lajstromunion l ON l.l_id = a.l_id "
          + "WHERE a.l_id = ? AND (? = '' OR a.tabla = ?) AND (" + szabalyok[i] + ")", szabalyok[i + 1], l_id, tabla, tabla);
      // The state counts errors over the whole sheet, so a sheet stays Hibás if another of its
      // tables still has errors, even when the checked table passes.
      string allapot = Altalanos.Konv_int(db.SkalarErtekStrSQL("SELECT count(*) FROM hibalista WHERE l_id = ?", l_id)) == 0 ? "Hibátlan" : "Hibás";
      foreach (string lap in new[] { "sta1int", "sta2kar" })
        db.VegrehajtStrSql("UPDATE " + lap + " SET allapot = ? WHERE l_id = ?", allapot, l_id);
      return Altalanos.Konv_int(db.SkalarErtekStrSQL("SELECT count(*) FROM hibalista WHERE l_id = ? AND (? = '' OR tabla = ?)", l_id, tabla, tabla)) == 0;
    }
  }
}
