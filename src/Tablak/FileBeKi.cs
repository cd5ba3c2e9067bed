using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace fs11_t52.Tablak
{
  /// <summary>
  /// Biztonsági mentés, adatátadási állomány (SAV, T52, OKL) és adatcsomag (TRN) írása és olvasása.
  /// </summary>
  public class FileBeKi
  {
    private static readonly string[] Tablak = { "sta1int", "sta2kar", "adat", "hibalista" };

    /// <summary>
    /// A legutóbb kiírt állomány teljes útja ("" amíg nincs, és hiba után).
    /// </summary>
    public string BazisExportFajlNev = "";

    /// <summary>
    /// Az intézmény adatlapjai, adatai és hibái: séma a shemaNev, adat a fajlNev állományba.
    /// </summary>
    public void BazisExport(int int_id, string eleresiUt, string fajlNev, string shemaNev)
    {
      BazisExportFajlNev = "";
      try
      {
        DataSet ds = new DataSet("fs11_t52");
        DB db = new DB();
        Hozzaad(ds, "sta1int", db.ListaStrSql("SELECT * FROM sta1int WHERE int_id = ?", int_id));
        Hozzaad(ds, "sta2kar", db.ListaStrSql("SELECT * FROM sta2kar WHERE int_id = ?", int_id));
        Hozzaad(ds, "adat", db.ListaStrSql("SELECT * FROM adat WHERE l_id IN (SELECT l_id FROM Lajstromunion WHERE int_id = ?)", int_id));
        Hozzaad(ds, "hibalista", db.ListaStrSql("SELECT * FROM hibalista WHERE int_id = ?", int_id));
        ds.WriteXmlSchema(Path.Combine(eleresiUt, shemaNev));
        ds.WriteXml(Path.Combine(eleresiUt, fajlNev));
        BazisExportFajlNev = Path.Combine(eleresiUt, fajlNev);
      }
      catch (Exception ex)
      {
        Uzen.Hiba(ex.Message);
      }
    }

    /// <summary>
    /// A négy tábla sorait az állomány soraira cseréli; ha nem olvasható, üzen, és a bázis marad.
    /// </summary>
    public bool BazisImport(string eleresiUt, string fajlNev, string shemaNev)
    {
      List<Action> beszurasok = new List<Action>();
      try
      {
        DataSet ds = new DataSet();
        ds.ReadXmlSchema(Path.Combine(eleresiUt, shemaNev));
        ds.ReadXml(Path.Combine(eleresiUt, fajlNev));
        if (ds.Tables["sta1int"].Rows.Count == 0)
          throw new InvalidDataException("Az állományban nincs intézményi adatlap.");
        foreach (string tabla in Tablak)
          Elokeszit(beszurasok, ds.Tables[tabla], tabla);
      }
      catch (Exception ex)
      {
        Uzen.Hiba("Az állomány nem olvasható: " + ex.Message);
        return false;
      }
      if (!AdatlapMuveletek.IntezmenyTorles())
        return false;
      beszurasok.ForEach(b => b());
      return true;
    }

    /// <summary>
    /// Az adatlap, az alárendelt adatlapjai (Azonosito-val) és adataik egy adatcsomagba.
    /// </summary>
    public bool TrnExport(int l_id, string eleresiUt, string fajlNev)
    {
      try
      {
        DataSet ds = new DataSet("fs11_t52_trn");
        DB db = new DB();
        Hozzaad(ds, "lap", db.ListaStrSql("SELECT l_id, int_id, Azonosito, laptipkod, szulo_id FROM Lajstromunion WHERE l_id = ? OR szulo_id = ?", l_id, l_id));
        Hozzaad(ds, "adat", db.ListaStrSql("SELECT * FROM adat WHERE l_id IN (SELECT l_id FROM Lajstromunion WHERE l_id = ? OR szulo_id = ?)", l_id, l_id));
        ds.WriteXml(Path.Combine(eleresiUt, fajlNev), XmlWriteMode.WriteSchema);
        return true;
      }
      catch (Exception ex)
      {
        Uzen.Hiba(ex.Message);
        return false;
      }
    }

    /// <summary>
    /// A csomag adatlapjait Azonosito szerint a bázis adatlapjaival párosítja, és azok adatait
    /// a csomagéira cseréli. Ha egy adatlap hiányzik a bázisból: üzenet, és semmi sem változik.
    /// </summary>
    public bool TrnImport(string eleresiUt, string fajlNev)
    {
      DB db = new DB();
      Dictionary<int, int> lidek = new Dictionary<int, int>();
      List<Action> beszurasok = new List<Action>();
      try
      {
        DataSet ds = new DataSet();
        ds.ReadXml(Path.Combine(eleresiUt, fajlNev), XmlReadMode.ReadSchema);
        foreach (DataRow lap in ds.Tables["lap"].Rows)
        {
          int l_id = Altalanos.Konv_int(db.SkalarErtekStrSQL("SELECT l_id FROM Lajstromunion WHERE Azonosito = ?", lap["Azonosito"]));
          if (l_id == 0)
          {
            Uzen.Hiba("Az adatcsomag " + lap["Azonosito"] + " azonosítójú adatlapja nincs meg a bázisban, a csomag nem fogadható.");
            return false;
          }
          lidek[Altalanos.Konv_int(lap["l_id"])] = l_id;
        }
        DataTable adat = ds.Tables["adat"];
        foreach (DataRow sor in adat.Rows)
          sor["l_id"] = lidek[Altalanos.Konv_int(sor["l_id"])];
        Elokeszit(beszurasok, adat, "adat");
      }
      catch (Exception ex)
      {
        Uzen.Hiba("Az adatcsomag nem olvasható: " + ex.Message);
        return false;
      }
      foreach (int l_id in lidek.Values)
        db.VegrehajtStrSql("DELETE FROM adat WHERE l_id = ?", l_id);
      beszurasok.ForEach(b => b());
      return true;
    }

    private static void Hozzaad(DataSet ds, string nev, DataTable dt)
    {
      dt.TableName = nev;
      ds.Tables.Add(dt);
    }

    /// <summary>
    /// A forrás sorainak beszúrása a bázistábla oszlopai szerint; a hiányzó oszlop már itt kiderül.
    /// </summary>
    private static void Elokeszit(List<Action> beszurasok, DataTable forras, string tabla)
    {
      DB db = new DB();
      string[] oszlopok = db.ListaStrSql("PRAGMA table_info(" + tabla + ")").Rows.Cast<DataRow>().Select(o => (string)o["name"]).ToArray();
      string sql = "INSERT INTO " + tabla + " (" + string.Join(", ", oszlopok) + ") VALUES (" + string.Join(", ", oszlopok.Select(o => "?")) + ")";
      foreach (DataRow sor in forras.Rows)
      {
        object[] ertekek = oszlopok.Select(o => sor[o]).ToArray();
        beszurasok.Add(() => db.VegrehajtStrSql(sql, ertekek));
      }
    }
  }
}
