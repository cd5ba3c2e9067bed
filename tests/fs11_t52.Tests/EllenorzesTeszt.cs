/*
 * Tests table editing and checks on a fresh database with institution sheet 1 (1010000) and
 * faculty sheet 2 (1010001). Helpers reach non-public members through reflection and set figures
 * directly in adat. They run an action while Valaszolo supplies the dialog answers, then assert on
 * the last message shown.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using fs11_t52.Ellenorzes;
using fs11_t52.Tablak;
using Xunit;

namespace fs11_t52.Tests
{
  public class EllenorzesTeszt
  {
    const DialogResult OK = DialogResult.OK;
    /// <summary>
    /// Flags for the non-public instance members called by reflection: private menu fields, WndProc
    /// and OnDoubleClick.
    /// </summary>
    const BindingFlags Rejtett = BindingFlags.NonPublic | BindingFlags.Instance;
    static readonly Action<Form> Semmi = f => { };
    static Action<Form> Gomb(string g) { return f => ((Button)f.Controls.Find(g, true)[0]).PerformClick(); }
    static DataView Nezet(Form f, string r) { return (DataView)((DataGrid)f.Controls.Find(r, true)[0]).DataSource; }
    static void Menu(frm_Fomenu f, string nev) { ((MenuItem)typeof(frm_Fomenu).GetField(nev, Rejtett).GetValue(f)).PerformClick(); }
    static object Sql(string sql, params object[] e) { return new DB().SkalarErtekStrSQL(sql, e); }
    /// <summary>
    /// Takes triples of sor, osszesen and ebbol_no for sheet l; for example, Ertek(2, 1, 1, 2) sets
    /// row 1 of sheet 2 to osszesen 1 and ebbol_no 2.
    /// </summary>
    static void Ertek(int l, params int[] s) { for (int i = 0; i < s.Length; i += 3) Sql("UPDATE adat SET osszesen=?, ebbol_no=? WHERE l_id=? AND sor=?", s[i + 1], s[i + 2], l, s[i]); }
    // Typed into the current cell, then Tab: its key and its character both go to the box the Tab leaves.
    static void Beir(DataGrid r, string s)
    {
      // The column's TextBox is the editor the grid shows in the current cell.
      TextBox t = ((DataGridTextBoxColumn)r.TableStyles[0].GridColumnStyles[r.CurrentCell.ColumnNumber]).TextBox;
      t.Text = s;
      foreach (int m in new[] { 0x100, 0x102 })
        typeof(Control).GetMethod("WndProc", Rejtett).Invoke(t, new object[] { Message.Create(t.Handle, m, (IntPtr)9, IntPtr.Zero) });
    }
    static object Allapot(int l) { return Sql("SELECT allapot FROM Lajstromunion WHERE l_id=?", l); }
    static string[] Hibak() { return new DB().ListaStrSql("SELECT sor||' '||hiba FROM hibalista ORDER BY sor").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray(); }

    /// <summary>
    /// The responses go to the dialogs the action opens, and only the start of the last message is
    /// compared.
    /// </summary>
    static void Uzenet(string u, Action m, params object[] l)
    {
      using (Valaszolo v = new Valaszolo(l))
      {
        m();
        Assert.StartsWith(u, v.Uzenetek.Last());
      }
    }

    static frm_Fomenu Fomenu()
    {
      Bazis.Uj();
      AdatlapMuveletek.AdatlapBeszuras(1, 1010000, 1, 1010000);
      AdatlapMuveletek.AdatlapBeszuras(2, 1010000, 1, 1010001);
      frm_Fomenu f = new frm_Fomenu();
      f.Show();
      return f;
    }

    [Fact]
    public void AdatlapEsTablaSzerkesztes()
    {
      frm_Fomenu f = Fomenu();
      ((frm_Lajstrom)Altalanos.UrlapAtad(f, "frm_Lajstrom")).AdatlapMegnyitas();
      Form lap = Altalanos.UrlapAtad(f, "frm_sta1int");
      Assert.Equal("1010000 Alföldi Egyetem", lap.Controls.Find("lbl_Egyseg", true)[0].Text);
      // Raises the grid's DoubleClick directly, which opens the table on the current row, here the
      // first one.
      Action nyit = () => typeof(Control).GetMethod("OnDoubleClick", Rejtett).Invoke(lap.Controls.Find("dgrd_Tablak", true)[0], new object[] { EventArgs.Empty });
      nyit();
      Form tabla = Altalanos.UrlapAtad(f, "frm_FixTabla");
      DataGrid racs = (DataGrid)tabla.Controls.Find("dgrd_Tabla", true)[0];
      Assert.Equal("Nappali tagozat", ((DataView)racs.DataSource)[1]["megnevezes"]);
      // DataGridCell takes the row first, then the column. Column 1 is osszesen, and after typing
      // there, Tab moves on to ebbol_no.
      racs.CurrentCell = new DataGridCell(3, 1);
      Beir(racs, "50");
      Beir(racs, "25");
      racs.CurrentCell = new DataGridCell(2, 1);
      Beir(racs, "31");
      // Grid rows here follow sor from 0. Row 2 gets 31 with ebbol_no left at 0, and row 3 gets 50
      // and 25. Each value is already in adat without any save.
      Assert.Equal("31 0 50 25", Sql("SELECT group_concat(osszesen||' '||ebbol_no, ' ') FROM adat WHERE l_id=1 AND sor>1"));
      tabla.Close();
      nyit();
      // A reopened window reads the stored 50.
      Assert.Equal(50, Nezet(Altalanos.UrlapAtad(f, "frm_FixTabla"), "dgrd_Tabla")[3]["osszesen"]);
      Uzenet("Intézmény törlése elött", () => Menu(f, "mnuIntTorles"), DialogResult.Yes, OK);
      f.Dispose();
    }

    [Fact]
    public void TablaEsLapVizsgalatMenubol()
    {
      frm_Fomenu f = Fomenu();
      // With no sheet or table window open, both checks ask for a selection.
      Uzenet("Jelöljön ki egy táblát", () => Menu(f, "mnuEllTabla"), OK);
      Uzenet("Jelöljön ki egy adatlapot", () => Menu(f, "mnuEllAdatlap"), OK);
      new frm_sta2kar(2) { MdiParent = f }.Show();
      Ertek(2, 1, 1, 2);
      // On row 1, osszesen 1 is below ebbol_no 2, which is an error and marks the sheet Hibás.
      Uzenet("A vizsgálat hibákat talált.", () => Menu(f, "mnuEllAdatlap"), OK);
      Assert.Equal("Hibás", Allapot(2));
      new frm_FixTabla(2, "T02") { MdiParent = f }.Show();
      // Rows 1 and 0 both set to 2 and 2 agree, so the check on T02 finds nothing and the state
      // turns to Hibátlan.
      Ertek(2, 1, 2, 2, 0, 2, 2);
      Uzenet("A vizsgálat nem talált hibát.", () => Menu(f, "mnuEllTabla"), OK);
      Assert.Equal("Hibátlan", Allapot(2));
      f.Dispose();
    }

    [Fact]
    public void SzabalyokEsOsszesites()
    {
      Bazis.Uj();
      AdatlapMuveletek.AdatlapBeszuras(1, 1010000, 1, 1010000);
      Vizsgalat v = new Vizsgalat();
      // Row 1 gets ebbol_no −1, while row 0 holds 2 = 1 + 1, so the only error is the negative
      // value on row 1; false means errors were found.
      Ertek(1, 1, 1, -1, 2, 1, 1, 0, 2, 0);
      Assert.False(v.LapVizsgalat(1, "T01"));
      Assert.Equal(new[] { "1 Negatív érték" }, Hibak());
      // Row 1 has ebbol_no 2 over osszesen 1, while row 0's 4 equals 1 + 3.
      Ertek(1, 1, 1, 2, 2, 3, 0, 0, 4, 2);
      v.LapVizsgalat(1, "");
      Assert.Equal(new[] { "1 Az ebből nő nagyobb az összesennél" }, Hibak());
      // Row 0's 5 differs from 3 + 4 = 7, so the error is on row 0; each run replaces the earlier
      // error list.
      Ertek(1, 1, 3, 1, 2, 4, 0, 0, 5, 1);
      v.LapVizsgalat(1, "");
      Assert.Equal(new[] { "0 Az összesen nem egyezik a sorok összegével" }, Hibak());
      // Recalculating sets row 0 to 7, after which the sheet checks clean.
      new Osszesitesek().OsszesitesBazisban(1010000, -1, "");
      Assert.Equal(7, Sql("SELECT osszesen FROM adat WHERE l_id=1 AND sor=0"));
      Assert.True(v.LapVizsgalat(1, ""));
      Assert.Equal("Hibátlan", Allapot(1));
    }

    [Fact]
    public void TeljesVizsgalatHaromKimenete()
    {
      frm_Fomenu f = Fomenu();
      // Semmi lets the progress form run to the end, while pressing btn_Megszakitas stops it.
      Uzenet("A vizsgálat nem talált hibát.", () => Menu(f, "mnuEllTeljes"), Semmi, OK);
      Uzenet("A vizsgálat megszakítva.", () => Menu(f, "mnuEllTeljes"), Gomb("btn_Megszakitas"), OK);
      Ertek(2, 1, 1, 2);
      Uzenet("A vizsgálat hibákat talált.", () => Menu(f, "mnuEllTeljes"), Semmi, OK);
      // A failed full check marks the faculty in the list and opens the error list.
      Assert.Equal("Hibás", Nezet(Altalanos.UrlapAtad(f, "frm_Lajstrom"), "dgrd_Lajstrom")[1]["allapot"]);
      Assert.NotNull(Altalanos.UrlapAtad(f, "frm_HibaLista"));
      f.Dispose();
    }

    [Fact]
    public void HibaListaEsAtadas()
    {
      frm_Fomenu f = Fomenu();
      Ertek(1, 1, 0, -1);
      new Vizsgalat().LapVizsgalat(1, "");
      f.mnuHibaLista_Click(null, null);
      Form h = Altalanos.UrlapAtad(f, "frm_HibaLista");
      Assert.Same(f, h.MdiParent);
      // Error list row 1 holds the institution code, the table, the row and the message.
      Assert.Equal(new object[] { 1010000, "T01", 1, "Negatív érték" }, Nezet(h, "dgrd_Hibak")[1].Row.ItemArray);
      Uzenet("A Hibalista csak 1", () => f.mnuHibaLista_Click(null, null), OK);
      Uzenet("Biztosan kinyomtatja", () => Gomb("btn_Nyomtatas")(h), DialogResult.No);
      h = new frm_HibaLista(FajlUtil.KiterjesztesT52, 1010000, f);
      h.Show();
      // With errors on record, the hand-over button refuses the data file.
      Uzenet("Az adatállomány hibás", () => Gomb("btn_Atadas")(h), OK);
      h.Dispose();
      f.Dispose();
    }
  }
}
