using System;

namespace fs11_t52
{
  /// <summary>
  /// Adatlapok beszúrása és törlése.
  /// </summary>
  public static class AdatlapMuveletek
  {
    /// <summary>
    /// Igaz, ha az egységnek még nincs ilyen típusú adatlapja.
    /// </summary>
    public static bool AdatlapBeszurhato(int lapTipKod, int intid, int id_tipus, int azonosito)
    {
      return Altalanos.Konv_int(new DB().SkalarErtekStrSQL("SELECT count(*) FROM Lajstromunion WHERE Azonosito=? AND laptipkod=?", azonosito, lapTipKod)) == 0;
    }

    /// <summary>
    /// Új adatlap (1: sta1int, 2: sta2kar) az id_tipus szülővel, és a lap tábláinak nullás sorai.
    /// </summary>
    public static void AdatlapBeszuras(int lapTipKod, int intid, int id_tipus, int azonosito)
    {
      DB db = new DB();
      int l_id = Altalanos.Konv_int(db.SkalarErtekStrSQL("SELECT max(l_id) FROM Lajstromunion")) + 1;
      if (lapTipKod == 1)
        db.VegrehajtStrSql("INSERT INTO sta1int VALUES (?, ?, ?, ?, ?, 'Új', '')", l_id, intid, azonosito, lapTipKod, id_tipus);
      else
        db.VegrehajtStrSql("INSERT INTO sta2kar VALUES (?, ?, ?, ?, ?, 'Új')", l_id, intid, azonosito, lapTipKod, id_tipus);
      db.VegrehajtStrSql("INSERT INTO adat SELECT ?, t.tabla, s.sor, 0, 0 FROM tabla t JOIN tablasor s ON s.tabla = t.tabla WHERE t.laptipkod = ?", l_id, lapTipKod);
    }

    public static bool IntezmenyTorles()
    {
      try
      {
        new DB().VegrehajtStrSql("DELETE FROM sta1int; DELETE FROM sta2kar; DELETE FROM adat; DELETE FROM hibalista;");
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Az adatlap, az alárendelt adatlapjai és ezek adat- és hibasorai.
    /// </summary>
    public static void AgTorles(int l_id)
    {
      DB db = new DB();
      db.VegrehajtStrSql("DELETE FROM adat WHERE l_id IN (SELECT l_id FROM Lajstromunion WHERE l_id = ? OR szulo_id = ?)", l_id, l_id);
      db.VegrehajtStrSql("DELETE FROM hibalista WHERE l_id IN (SELECT l_id FROM Lajstromunion WHERE l_id = ? OR szulo_id = ?)", l_id, l_id);
      db.VegrehajtStrSql("DELETE FROM sta2kar WHERE l_id = ? OR szulo_id = ?", l_id, l_id);
      db.VegrehajtStrSql("DELETE FROM sta1int WHERE l_id = ? OR szulo_id = ?", l_id, l_id);
    }
  }
}
