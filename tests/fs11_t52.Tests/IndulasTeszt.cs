/*
 * Drives the program's main window through xUnit tests of first start, a broken base file,
 * choosing and switching institutions, full deletion, and the exit and restore prompts. Each test
 * builds a fresh base, either by deleting DB.BazisFajl and calling PrgParameterek.BazisTeszt or
 * through Bazis.Uj, then opens frm_Fomenu. Every action that raises modal windows is wrapped in a
 * Valaszolo, whose queued steps answer those windows in order and whose Uzenetek list is checked
 * afterwards. Valaszt builds the step for the institution picker, Menu walks menu items by
 * caption, and Lajstrom and LajstromSorok reach the register child and count its rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace fs11_t52.Tests
{
  public class IndulasTeszt
  {
    // The picker's row with that Azonosito selected, then its "Beszúrás"; the picker is closed
    // if it stays open.
    public static Action<Form> Valaszt(int azonosito)
    {
      return f =>
      {
        // The step runs on whatever form the Valaszolo hands it, so that form must hold
        // dgrd_Intezmenyek and btn_beszur; Find searches nested controls, and [0] throws if the
        // control is absent.
        DataGrid racs = (DataGrid)f.Controls.Find("dgrd_Intezmenyek", true)[0];
        System.Data.DataView dv = (System.Data.DataView)racs.DataSource;
        // Every matching row moves the cursor, so with duplicate ids the last one wins; with no
        // match, as with Valaszt(0), the current row stays where the grid put it.
        for (int i = 0; i < dv.Count; i++)
          if (Altalanos.Konv_int(dv[i]["Azonosito"]) == azonosito) racs.CurrentRowIndex = i;
        ((Button)f.Controls.Find("btn_beszur", true)[0]).PerformClick();
        f.Close();
      };
    }

    /// <summary>
    /// Each caption goes one level deeper, matched after stripping the "&amp;" accelerator marks,
    /// so ("STA", "Lajstrom") is the Lajstrom item under STA; First throws if a caption is missing,
    /// and with no captions the final cast gets the MainMenu itself.
    /// </summary>
    public static MenuItem Menu(Form fomenu, params string[] szovegek)
    {
      Menu menu = fomenu.Menu;
      foreach (string szoveg in szovegek)
        menu = menu.MenuItems.Cast<MenuItem>().First(m => m.Text.Replace("&", "") == szoveg);
      return (MenuItem)menu;
    }

    public static frm_Lajstrom Lajstrom(Form fomenu)
    {
      return (frm_Lajstrom)Altalanos.UrlapAtad(fomenu, "frm_Lajstrom");
    }

    public static int LajstromSorok(Form fomenu)
    {
      // DataView.Count counts only the rows that pass the view's filter, that is, what the
      // register shows.
      return ((System.Data.DataView)((DataGrid)Lajstrom(fomenu).Controls.Find("dgrd_Lajstrom", true)[0]).DataSource).Count;
    }

    [Fact]
    public void ElsoInditasIntezmenytValasztEsLajstromotNyit()
    {
      // File.Delete does not throw on a missing file; removing the base makes BazisTeszt create it
      // again.
      File.Delete(DB.BazisFajl);
      Assert.True(PrgParameterek.BazisTeszt());
      Assert.True(File.Exists(DB.BazisFajl));
      frm_Fomenu fomenu = new frm_Fomenu();
      using (new Valaszolo(Valaszt(1010000)))
        fomenu.Show();
      Assert.Equal(Altalanos.PrgNev, fomenu.Text);
      Assert.Equal(1010000, fomenu.Int_id);
      Assert.Equal(2, Altalanos.Konv_int(new DB().SkalarErtekStrSQL("SELECT count(*) FROM sta2kar WHERE szulo_id = (SELECT l_id FROM sta1int)")));
      Assert.Equal(12, Altalanos.Konv_int(new DB().SkalarErtekStrSQL("SELECT count(*) FROM adat")));
      Assert.Equal(3, LajstromSorok(fomenu));
      // A second request brings the open register forward.
      Menu(fomenu, "STA", "Lajstrom").PerformClick();
      Assert.Single(fomenu.MdiChildren);
      fomenu.Dispose();
    }

    [Fact]
    public void HibasBazisnalAProgramLeall()
    {
      File.Delete(DB.BazisFajl);
      // A directory at the base file's path keeps the base from being opened or created, which
      // sends Main down its error path.
      Directory.CreateDirectory(DB.BazisFajl);
      try
      {
        using (Valaszolo v = new Valaszolo(DialogResult.OK, DialogResult.OK))
        {
          // Main is private and static, so it is reached by reflection and invoked with no target
          // and no arguments.
          typeof(frm_Fomenu).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
          Assert.Equal("A program leáll.", v.Uzenetek[1]);
        }
        Assert.Empty(Application.OpenForms);
      }
      finally
      {
        // Removing the directory lets later tests delete and recreate the base file.
        Directory.Delete(DB.BazisFajl);
      }
    }

    [Fact]
    public void UresValasztasHianyzoRekord()
    {
      Bazis.Uj();
      AdatlapMuveletek.AdatlapBeszuras(1, 1010000, 1, 1010000);
      // Emptying inttorzs leaves the sheet for 1010000 without its record, so Valaszt(0) finds no
      // row and the insert reports the missing record.
      new DB().VegrehajtStrSql("DELETE FROM inttorzs");
      using (Valaszolo v = new Valaszolo(Valaszt(0), DialogResult.OK))
      {
        new frm_IntValaszto(1, null, null).ShowDialog();
        Assert.Equal("Hiányzó rekord", v.Uzenetek[0]);
      }
      // The open institution stays.
      Assert.Equal(1, Altalanos.Konv_int(new DB().SkalarErtekStrSQL("SELECT count(*) FROM sta1int")));
    }

    [Fact]
    public void IntezmenyValtasLajstrombol()
    {
      Bazis.Uj();
      frm_Fomenu fomenu = new frm_Fomenu();
      using (new Valaszolo(Valaszt(1010000)))
        fomenu.Show();
      // A double click on a current cell: both clicks land in its edit box.
      TextBox nev = ((DataGridTextBoxColumn)((DataGrid)Lajstrom(fomenu).Controls.Find("dgrd_Lajstrom", true)[0]).TableStyles[0].GridColumnStyles[2]).TextBox;
      // Waiting one double-click interval first keeps any earlier click from pairing with the
      // first of these two presses.
      System.Threading.Thread.Sleep(SystemInformation.DoubleClickTime);
      for (int i = 0; i < 2; i++)
        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(nev, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
      Button valtas = (Button)Lajstrom(fomenu).Controls.Find("btn_IntValasztas", true)[0];
      // The picker gets 1020000, a question gets Yes, and the refusal is answered OK; the sheet
      // opened by the double click causes that refusal, so Int_id stays 1010000.
      using (Valaszolo v = new Valaszolo(Valaszt(1020000), DialogResult.Yes, DialogResult.OK))
      {
        valtas.PerformClick();
        Assert.Equal("Új intézmény választásakor csak a lajstrom lehet nyitva!", v.Uzenetek[1]);
      }
      Assert.Equal(1010000, fomenu.Int_id);
      // With the sheet gone only the register is left, so the second attempt with Yes, then No is
      // not refused.
      fomenu.MdiChildren.First(f => f.Name == "frm_sta1int").Dispose();
      using (new Valaszolo(Valaszt(1020000), DialogResult.Yes, DialogResult.No))
        valtas.PerformClick();
      Assert.Equal(1020000, fomenu.Int_id);
      Assert.Equal(3, LajstromSorok(fomenu));
      // After the switch no Lajstromunion row of the old institution 1010000 remains.
      Assert.Equal(0, Altalanos.Konv_int(new DB().SkalarErtekStrSQL("SELECT count(*) FROM Lajstromunion WHERE int_id = 1010000")));
      fomenu.Dispose();
    }

    [Fact]
    public void IntezmenyTeljesTorlese()
    {
      Bazis.Uj();
      frm_Fomenu fomenu = new frm_Fomenu();
      using (new Valaszolo(Valaszt(1010000)))
        fomenu.Show();
      // Yes, No and OK answer three modal windows in that order; the third is the completion
      // notice.
      using (Valaszolo v = new Valaszolo(DialogResult.Yes, DialogResult.No, DialogResult.OK))
      {
        Menu(fomenu, "Eszközök", "Intézmény teljes törlése").PerformClick();
        Assert.Equal("Az intézmény törlése befejeződött.", v.Uzenetek[2]);
      }
      Assert.Equal(0, fomenu.Int_id);
      Assert.Equal(0, LajstromSorok(fomenu));
      Assert.Equal(0, Altalanos.Konv_int(new DB().SkalarErtekStrSQL("SELECT count(*) FROM adat")));
      fomenu.Dispose();
    }

    [Fact]
    public void KilepesNemmelEsHelyreallitasKerdese()
    {
      Bazis.Uj();
      AdatlapMuveletek.AdatlapBeszuras(1, 1010000, 1, 1010000);
      frm_Fomenu fomenu = new frm_Fomenu();
      // No Valaszolo is active here, so showing the main form must raise no modal window.
      fomenu.Show();
      Menu(fomenu, "Ablak", "Lépcsőzetes elrendezés").PerformClick();
      // Answering No keeps the program running, which the Visible check confirms.
      using (Valaszolo v = new Valaszolo(DialogResult.No))
      {
        Menu(fomenu, "STA", "Kilépés").PerformClick();
        Assert.Equal("Biztosan kilép a programból?", v.Uzenetek[0]);
      }
      Assert.True(fomenu.Visible);
      // The closed message box does not count as an open window: the restore goes on to its
      // backup question; with a sheet open it is refused.
      MenuItem visszaallitas = Menu(fomenu, "STA", "Biztonsági mentés", "Helyreállítás biztonsági mentésből");
      // Cancel answers the backup question, so the restore stops there.
      using (Valaszolo v = new Valaszolo(DialogResult.Cancel))
      {
        visszaallitas.PerformClick();
        Assert.StartsWith("A kiválasztott művelet elött", v.Uzenetek[0]);
      }
      // Opening a sheet adds a second child window, which makes the restore refuse.
      Lajstrom(fomenu).AdatlapMegnyitas();
      using (Valaszolo v = new Valaszolo(DialogResult.OK))
      {
        visszaallitas.PerformClick();
        Assert.Equal("Biztonsági mentés visszatöltésekor csak a Lajstrom lehet nyitva!", v.Uzenetek[0]);
      }
      fomenu.Dispose();
    }
  }
}
