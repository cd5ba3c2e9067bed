/*
 * Holds the program settings in static fields with defaults. It loads them from the prgparameterek
 * table at startup and writes them back on save, and until BazisTeszt has run the fields keep
 * their defaults.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;

namespace fs11_t52
{
  /// <summary>
  /// A program beállításai, a prgparameterek táblában mentve.
  /// </summary>
  public static class PrgParameterek
  {
    public static bool Eszkoztar = true;
    public static Color Szin_GridAktSorHatter = SystemColors.Highlight;
    public static Color Szin_GridAktSorFelirat = SystemColors.HighlightText;

    /// <summary>
    /// Ha hiányzik, létrehozza a bázist az adatbazis.sql-ből, majd betölti a mentett beállításokat.
    /// </summary>
    public static bool BazisTeszt()
    {
      try
      {
        DB db = new DB();
        // If the database file is missing, it is built by running the whole adatbazis.sql script
        // as a single command.
        if (!File.Exists(DB.BazisFajl))
          db.VegrehajtStrSql(File.ReadAllText(Path.Combine(Altalanos.PrgHely, "adatbazis.sql")));
        foreach (DataRow sor in db.ListaStrSql("SELECT nev, ertek FROM prgparameterek").Rows)
        {
          string ertek = Altalanos.Konv_string(sor["ertek"]);
          // Unknown names are ignored. A value that fails to parse throws, which ends the loop
          // with a message and false but keeps the settings already read.
          switch (Altalanos.Konv_string(sor["nev"]))
          {
            case "Eszkoztar": Eszkoztar = bool.Parse(ertek); break;
            // Colours are stored as the decimal ARGB integer written by Adatmentes; for example,
            // -16777216 is opaque black.
            case "Szin_GridAktSorHatter": Szin_GridAktSorHatter = Color.FromArgb(int.Parse(ertek)); break;
            case "Szin_GridAktSorFelirat": Szin_GridAktSorFelirat = Color.FromArgb(int.Parse(ertek)); break;
          }
        }
        return true;
      }
      catch (Exception ex)
      {
        Uzen.Hiba(ex.Message);
        return false;
      }
    }

    public static bool Adatmentes()
    {
      try
      {
        DB db = new DB();
        db.VegrehajtStrSql("INSERT OR REPLACE INTO prgparameterek VALUES ('Eszkoztar', ?)", Eszkoztar.ToString());
        db.VegrehajtStrSql("INSERT OR REPLACE INTO prgparameterek VALUES ('Szin_GridAktSorHatter', ?)", Szin_GridAktSorHatter.ToArgb().ToString());
        db.VegrehajtStrSql("INSERT OR REPLACE INTO prgparameterek VALUES ('Szin_GridAktSorFelirat', ?)", Szin_GridAktSorFelirat.ToArgb().ToString());
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
