/*
 * Each test seeds a base through Intezmeny or Bazis.Uj, then triggers one print: the error list
 * from the menu or directly, a long list, the whole institution, the abbreviations, or one chosen
 * sheet. Pdf takes a snapshot of the PDF folder, runs the print, and polls for a file missing from
 * that snapshot. Once lpstat -o reports an empty queue, it converts that file with pdftotext
 * -layout. The assertions match regular expressions against that text and check the messages
 * gathered by a Valaszolo.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using fs11_t52.Nyomtatas;
using Xunit;

namespace fs11_t52.Tests
{
  /// <summary>
  /// A nyomtatások a cups-pdf nyomtatón: a ~/PDF-be került új fájl szövege.
  /// </summary>
  public class NyomtatasTeszt
  {
    private static string Futtat(string prg, string arg)
    {
      // Standard output is read to its end before WaitForExit, so a child that fills the pipe
      // cannot stall both processes; the output is decoded as UTF-8.
      Process p = Process.Start(new ProcessStartInfo(prg, arg) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
      string s = p.StandardOutput.ReadToEnd();
      p.WaitForExit();
      return s;
    }

    /// <summary>
    /// A nyomtatás után legfeljebb 60 s-ig várja az új PDF-et, és visszaadja a szövegét.
    /// </summary>
    private static string Pdf(Action nyomtatas)
    {
      string mappa = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF")).FullName;
      string[] regi = Directory.GetFiles(mappa);
      nyomtatas();
      // 600 rounds of 100 ms give the 60 s limit; the sleep runs after each check, so the first
      // check comes at once.
      for (int i = 0; i < 600; i++, Thread.Sleep(100))
      {
        string uj = Directory.GetFiles(mappa).Except(regi).FirstOrDefault();
        // An empty lpstat -o output means no job is left in the queue, so the new PDF is read only
        // after printing has finished.
        if (uj != null && Futtat("lpstat", "-o") == "")
          return Futtat("pdftotext", "-layout " + uj + " -");
      }
      throw new TimeoutException("Nincs új PDF: " + mappa);
    }

    private static void Intezmeny()
    {
      Bazis.Uj();
      AdatlapMuveletek.AdatlapBeszuras(1, 1010000, 1, 1010000);
      // Two sheets, for 1010000 and 1010001, give the printouts two units to list.
      AdatlapMuveletek.AdatlapBeszuras(2, 1010000, 1, 1010001);
    }

    [Fact]
    public void HibalistaMenubol()
    {
      Intezmeny();
      new DB().VegrehajtStrSql("INSERT INTO hibalista VALUES (1010000, 2, 'T02', 3, 'Az ebből nő nagyobb az összesennél')");
      // Setting Int_id directly skips the picker; the click handler is called with null sender and
      // arguments.
      frm_Fomenu fomenu = new frm_Fomenu { Int_id = 1010000 };
      using (Valaszolo v = new Valaszolo(DialogResult.Yes, DialogResult.OK))
      {
        Assert.Matches(@"1010001\s+T02\s+3\s+Az ebből nő nagyobb az összesennél", Pdf(() => fomenu.mnuNyomtatHibaLista_Click(null, null)));
        Assert.Equal("A hibalista nyomtatása befejeződött.", v.Uzenetek[1]);
      }
      fomenu.Dispose();
    }

    [Fact]
    public void HosszuListaTobbOldalon()
    {
      Intezmeny();
      // The recursive CTE yields i from 1 to 150, inserting the rows Hiba1 to Hiba150 for one
      // sheet.
      new DB().VegrehajtStrSql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 150) INSERT INTO hibalista SELECT 1010000, 1, 'T01', i, 'Hiba' || i FROM n");
      string szoveg = Pdf(() => Assert.True(NyomtatasHivasok.HibaListaNyomtas(1010000)));
      // pdftotext ends each page with a form feed, so more than one means the list ran over at
      // least two pages.
      Assert.True(szoveg.Count(c => c == '\f') > 1);
      // Distinct counts each different name once, so all 150 rows must appear, whatever headers
      // repeat on each page.
      Assert.Equal(150, Regex.Matches(szoveg, @"Hiba\d+").Cast<Match>().Select(m => m.Value).Distinct().Count());
    }

    [Fact]
    public void TeljesIntezmeny()
    {
      Intezmeny();
      // Row 1 of the sheet with l_id 2 gets 12 and 5, which the pattern below expects beside
      // "Egyetemi tanár".
      new DB().VegrehajtStrSql("UPDATE adat SET osszesen = 12, ebbol_no = 5 WHERE l_id = 2 AND sor = 1");
      using (Valaszolo v = new Valaszolo(DialogResult.OK))
      {
        string szoveg = Pdf(() => NyomtatasHivasok.IntezmenyNyomtatas(null));
        Assert.Matches(@"1010000 Alföldi Egyetem\s+T01 Az intézmény hallgatói létszáma", szoveg);
        Assert.Matches(@"1010001 Alföldi Egyetem Bölcsészettudományi Kar\s+T02 A kar oktatói létszáma\s+Megnevezés\s+Összesen\s+Ebből nő\s+Összesen\s+0\s+0\s+Egyetemi tanár\s+12\s+5", szoveg);
        Assert.Equal("A nyomtatás befejeződött.", v.Uzenetek[0]);
      }
    }

    [Fact]
    public void Roviditesek()
    {
      Bazis.Uj();
      Assert.Matches(@"AE-BTK\s+– Alföldi Egyetem Bölcsészettudományi Kar", Pdf(() => Assert.True(NyomtatasHivasok.RoviditesNyomtas())));
    }

    [Fact]
    public void EgyAdatlap()
    {
      Intezmeny();
      frm_AdatlapNyomtatas f = new frm_AdatlapNyomtatas();
      f.Show();
      ((DataGrid)f.Controls.Find("dgrd_Adatlapok", true)[0]).CurrentRowIndex = 1;
      using (new Valaszolo(DialogResult.OK))
      {
        string szoveg = Pdf(() => ((Button)f.Controls.Find("btn_Nyomtatas", true)[0]).PerformClick());
        Assert.Contains("1010001", szoveg);
        Assert.DoesNotContain("1010000", szoveg);
      }
      f.Dispose();
    }
  }
}
