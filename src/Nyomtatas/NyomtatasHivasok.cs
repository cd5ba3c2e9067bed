using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace fs11_t52.Nyomtatas
{
  /// <summary>
  /// Nyomtatások az alapértelmezett nyomtatón.
  /// </summary>
  public static class NyomtatasHivasok
  {
    private const string Oszlopok = "{2,-40}{3,10}{4,10}";

    /// <summary>
    /// Szövegsorok nyomtatása, annyi oldalon, amennyi kell; hiba esetén false.
    /// </summary>
    private static bool Nyomtat(string cim, List<string> sorok)
    {
      try
      {
        sorok.InsertRange(0, new[] { cim, "" });
        int i = 0;
        using (Font betu = new Font(FontFamily.GenericMonospace, 8))
        using (PrintDocument dok = new PrintDocument())
        {
          dok.DocumentName = cim; // a Mono nem adja át a CUPS-nak: ott "Untitled"
          dok.PrintPage += (s, e) =>
          {
            // Pontban: a Mono a szöveg helyét minden egységben pontnak veszi.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            Rectangle m = e.MarginBounds;
            float h = betu.GetHeight(72);
            for (float y = m.Top * .72f; i < sorok.Count && y + h <= m.Bottom * .72f; i++, y += h)
              e.Graphics.DrawString(sorok[i], betu, Brushes.Black, m.Left * .72f, y);
            e.HasMorePages = i < sorok.Count;
          };
          dok.Print();
        }
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// A lekérdezés sorai, oszloponként formázva.
    /// </summary>
    private static List<string> Sorok(string formatum, string sql, params object[] ertekek)
    {
      List<string> sorok = new List<string>();
      foreach (DataRow sor in new DB().ListaStrSql(sql, ertekek).Rows)
        sorok.Add(string.Format(formatum, sor.ItemArray));
      return sorok;
    }

    public static bool HibaListaNyomtas(int int_id)
    {
      return Nyomtat("Hibalista", Sorok("{0,-10} {1,-6} {2,4}  {3}",
        "SELECT l.Azonosito, h.tabla, h.sor, h.hiba FROM hibalista h LEFT JOIN Lajstromunion l ON l.l_id = h.l_id WHERE h.int_id = ? ORDER BY l.Azonosito, h.tabla, h.sor", int_id));
    }

    public static bool RoviditesNyomtas()
    {
      return Nyomtat("Rövidítések", Sorok("{0,-10} – {1}", "SELECT Rovid_Nev, Nev FROM inttorzs ORDER BY Rovid_Nev"));
    }

    /// <summary>
    /// Egy adatlap (l_id), vagy 0 esetén minden adatlap összes táblájának nyomtatása; az eredményt üzenet mondja.
    /// </summary>
    public static void AdatlapNyomtas(int l_id)
    {
      List<string> sorok = new List<string>();
      string fej = null;
      foreach (DataRow sor in new DB().ListaStrSql("SELECT l.Azonosito || ' ' || l.Nev, t.tabla || ' ' || t.nev, s.megnevezes, a.osszesen, a.ebbol_no FROM Lajstromunion l JOIN tabla t ON t.laptipkod = l.laptipkod JOIN tablasor s ON s.tabla = t.tabla LEFT JOIN adat a ON a.l_id = l.l_id AND a.tabla = s.tabla AND a.sor = s.sor WHERE ? IN (0, l.l_id) ORDER BY l.Azonosito, t.tabla, s.sor", l_id).Rows)
      {
        string lap = sor[0] + "\n" + sor[1];
        if (fej != lap)
          sorok.AddRange(("\n" + (fej = lap) + "\n" + string.Format(Oszlopok, "", "", "Megnevezés", "Összesen", "Ebből nő")).Split('\n'));
        sorok.Add(string.Format(Oszlopok, sor.ItemArray));
      }
      if (Nyomtat("Adatlapok", sorok))
        Uzen.Info("A nyomtatás befejeződött.");
      else
        Uzen.Hiba("A nyomtatás során hiba lépett fel!");
    }

    /// <summary>
    /// Az intézmény minden adatlapjának minden táblája.
    /// </summary>
    public static void IntezmenyNyomtatas(Form foUrlap)
    {
      AdatlapNyomtas(0);
    }
  }
}
