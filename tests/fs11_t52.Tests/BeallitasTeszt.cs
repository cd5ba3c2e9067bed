/*
 * UI tests for settings, the about box, the tree, the note and branch deletion. Each test runs on
 * a fresh database holding institution 1010000 with faculties 1010001 and 1010002, and with the
 * main form shown. Valaszolo answers the dialogs a menu opens with the given results or form
 * actions, and the last message shown is read back from it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace fs11_t52.Tests
{
  public class BeallitasTeszt
  {
    private static frm_Fomenu Fomenu()
    {
      Bazis.Uj();
      foreach (int a in new[] { 1010000, 1010001, 1010002 })
        AdatlapMuveletek.AdatlapBeszuras(a == 1010000 ? 1 : 2, 1010000, 1, a);
      frm_Fomenu f = new frm_Fomenu();
      f.Show();
      return f;
    }
    private static void Menu(Menu m, string szoveg)
    {
      // Clicks every item with the given text at any depth, searching recursively inside items
      // whose text differs.
      foreach (MenuItem i in m.MenuItems)
        if (i.Text == szoveg) i.PerformClick(); else Menu(i, szoveg);
    }
    private static T V<T>(Form f, string nev) where T : Control => (T)f.Controls.Find(nev, true)[0];
    /// <summary>
    /// Resets the shared static settings to a visible toolbar and the system highlight colour,
    /// because statics outlive a single test.
    /// </summary>
    private static void Alap()
    {
      PrgParameterek.Eszkoztar = true;
      PrgParameterek.Szin_GridAktSorHatter = SystemColors.Highlight;
    }
    private static string Valasz(frm_Fomenu f, string m, params object[] v)
    {
      using (Valaszolo u = new Valaszolo(v))
      {
        Menu(f.Menu, m);
        return u.Uzenetek.Last();
      }
    }
    /// <summary>
    /// The form action unchecks the toolbar box, sets a yellow preview and presses the given
    /// button, so with btn_Megse nothing may be stored.
    /// </summary>
    private static Valaszolo Param(string gomb) => new Valaszolo((Action<Form>)(f =>
    {
      V<CheckBox>(f, "chk_Eszkoztar").Checked = false;
      V<Label>(f, "lbl_Minta").BackColor = Color.Yellow;
      V<Button>(f, gomb).PerformClick();
    }));

    [Fact]
    public void BeallitasMentesUjrainditas()
    {
      frm_Fomenu f = Fomenu();
      Func<string> ment = () => Valasz(f, "Beállítások men&tése", DialogResult.Yes, DialogResult.OK);
      // Cancelling through toolbar button 13's drop-down must leave the toolbar visible; OK
      // through the menu must hide it.
      using (Param("btn_Megse"))
        Menu(f.tb_Eszkoztar.Buttons[13].DropDownMenu, "Paraméterek");
      Assert.True(f.tb_Eszkoztar.Visible);
      using (Param("btn_Ok"))
        Menu(f.Menu, "&Paraméterek");
      Assert.False(f.tb_Eszkoztar.Visible);
      frm_Lajstrom l = (frm_Lajstrom)Altalanos.UrlapAtad(f, "frm_Lajstrom");
      l.ListaFeltoltes(false);
      // A refill picks up the yellow chosen in the dialog.
      Assert.Equal(Color.Yellow, V<DataGrid>(l, "dgrd_Lajstrom").SelectionBackColor);
      Assert.Equal("A beállítások mentése befejeződött.", ment());
      f.Dispose();
      // Alap overwrites the statics before the new main form is built, so the later asserts pass
      // only if the saved settings were read back. ToArgb is compared because a loaded colour does
      // not equal the named Color.Yellow even when the values match.
      Alap();
      PrgParameterek.BazisTeszt();
      (f = new frm_Fomenu()).Show();
      Assert.False(f.tb_Eszkoztar.Visible);
      Assert.Equal(Color.Yellow.ToArgb(), PrgParameterek.Szin_GridAktSorHatter.ToArgb());
      // With the settings table gone, saving must report an error.
      new DB().VegrehajtStrSql("DROP TABLE prgparameterek");
      Assert.Equal("A beállítások mentése során hiba lépett fel.", ment());
      f.Dispose();
      Alap();
    }

    [Fact]
    public void NevjegySzerkezetMegjegyzes()
    {
      frm_Fomenu f = Fomenu();
      string s = null;
      using (new Valaszolo((Action<Form>)(d => { s = V<Label>(d, "lbl_Nevjegy").Text; V<Button>(d, "btn_Ok").PerformClick(); })))
        Menu(f.Menu, "Né&vjegy");
      Assert.Equal(Altalanos.PrgNev + "\r\n\r\nVerzió: 1.0.0.0", s);
      Menu(f.Menu, "Sze&rkezet");
      TreeNode n = V<TreeView>(Altalanos.UrlapAtad(f, "frm_FaSzerkezet"), "trv_Lapok").Nodes.Cast<TreeNode>().Single();
      // There is one root, the institution, with both faculties beneath it, and 1010002 comes
      // last.
      Assert.Equal("1010000 Alföldi Egyetem", n.Text);
      Assert.Equal(2, n.Nodes.Count);
      Assert.StartsWith("1010002", n.LastNode.Text);
      Menu(f.Menu, "&Megjegyzés");
      Form m = Altalanos.UrlapAtad(f, "frm_Megjegyzes");
      V<TextBox>(m, "txt_Megjegyzes").Text = "Próba";
      using (new Valaszolo(DialogResult.OK))
        V<Button>(m, "btn_Mentes").PerformClick();
      m.Close();
      Menu(f.Menu, "&Megjegyzés");
      Assert.Equal("Próba", V<TextBox>(Altalanos.UrlapAtad(f, "frm_Megjegyzes"), "txt_Megjegyzes").Text);
      f.Dispose();
    }

    [Fact]
    public void AgTorles()
    {
      frm_Fomenu f = Fomenu();
      // Adds an error row for l_id 2, so the count shows whether branch deletion removes errors
      // too.
      new DB().VegrehajtStrSql("INSERT INTO hibalista VALUES (1010000, 2, 'T02', 0, 'x')");
      Func<object> lapok = () => new DB().SkalarErtekStrSQL("SELECT ifnull(group_concat(l_id),'')||' '||((SELECT count(*) FROM adat)+(SELECT count(*) FROM hibalista)) FROM Lajstromunion");
      DataGrid r = V<DataGrid>(Altalanos.UrlapAtad(f, "frm_Lajstrom"), "dgrd_Lajstrom");
      r.CurrentRowIndex = 1;
      const string menu = "Intézményi &ág törlése";
      Valasz(f, menu, DialogResult.No);
      // 13 = 3 × 4 + 1, so each sheet has four adat rows plus the one error row. Deleting l_id 2
      // leaves 8, so its four data rows and its error row are gone.
      Assert.Equal("1,2,3 13", lapok());
      Valasz(f, menu, DialogResult.Yes);
      Assert.Equal("1,3 8", lapok());
      r.CurrentRowIndex = 0;
      Valasz(f, menu, DialogResult.Yes);
      // Deleting the institution removes everything: group_concat gives null, which ifnull turns
      // into an empty string, hence " 0".
      Assert.Equal(" 0", lapok());
      // With no row left, AktLid returns 0 and the command refuses.
      Assert.Equal("Jelöljön ki egy adatlapot a Lajstromon!", Valasz(f, menu, DialogResult.OK));
      f.Dispose();
    }
  }
}
