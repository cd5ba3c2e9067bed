/*
 * Tests full backup, T52 export and TRN package export and import through FileBeKi by comparing
 * database snapshots taken before and after. Intezmeny builds a fresh database whose values encode
 * both sheet and row, so a value written to the wrong sheet changes the snapshot.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fs11_t52.Tablak;
using Xunit;

namespace fs11_t52.Tests
{
  public class FileBeKiTeszt
  {
    private static readonly string Mappa = Path.GetTempPath();

    /// <summary>
    /// Egy intézmény két karral, kitöltött értékekkel és egy hibával.
    /// </summary>
    private static void Intezmeny(int azonosito, params int[] karok)
    {
      Bazis.Uj();
      AdatlapMuveletek.AdatlapBeszuras(1, azonosito, 1, azonosito);
      int l_id = Altalanos.Konv_int(new DB().SkalarErtekStrSQL("SELECT l_id FROM sta1int"));
      foreach (int kar in karok)
        AdatlapMuveletek.AdatlapBeszuras(2, azonosito, l_id, kar);
      // For example, sheet l_id 2, row 3 gets osszesen 23 and ebbol_no 3.
      new DB().VegrehajtStrSql("UPDATE adat SET osszesen = l_id * 10 + sor, ebbol_no = sor");
      new DB().VegrehajtStrSql("INSERT INTO hibalista VALUES (?, ?, 'T01', 0, 'Hibás összeg')", azonosito, l_id);
    }

    private static string Tartalom()
    {
      // Dumps four tables in key order as one string, so equal strings mean identical content.
      return string.Join("\n", new[] { "sta1int", "sta2kar", "adat", "hibalista" }.SelectMany(t =>
        new DB().ListaStrSql("SELECT * FROM " + t + " ORDER BY 1, 2, 3").Rows.Cast<System.Data.DataRow>().Select(r => t + ":" + string.Join(",", r.ItemArray))));
    }

    private static string Adat()
    {
      // Keyed by Azonosito rather than l_id, so it can compare data across databases where the
      // same sheets got different l_ids.
      return string.Join(";", new DB().ListaStrSql("SELECT u.Azonosito, a.tabla, a.sor, a.osszesen, a.ebbol_no FROM adat a JOIN Lajstromunion u ON u.l_id = a.l_id ORDER BY 1, 2, 3").Rows.Cast<System.Data.DataRow>().Select(r => string.Join(",", r.ItemArray)));
    }

    private static string Export(string kiterjesztes)
    {
      FileBeKi fbk = new FileBeKi();
      // Writes the data file and a schema file beside it into the temporary folder.
      fbk.BazisExport(1010000, Mappa, "teszt." + kiterjesztes, "teszt.xsd");
      Assert.Equal(Path.Combine(Mappa, "teszt." + kiterjesztes), fbk.BazisExportFajlNev);
      Assert.True(File.Exists(Path.Combine(Mappa, "teszt.xsd")));
      return Tartalom();
    }

    [Fact]
    public void BiztonsagiMentesVisszaallitjaAMegvaltozottBazist()
    {
      Intezmeny(1010000, 1010001, 1010002);
      string eredeti = Export(FajlUtil.KiterjesztesSav);
      new DB().VegrehajtStrSql("UPDATE adat SET osszesen = 999");
      AdatlapMuveletek.AgTorles(2);
      // The restore must undo both the value change and the branch deletion above.
      Assert.True(new FileBeKi().BazisImport(Mappa, "teszt.SAV", "teszt.xsd"));
      Assert.Equal(eredeti, Tartalom());
    }

    [Fact]
    public void T52AllomanyMasikIntezmenyUtanVisszatoltheto()
    {
      Intezmeny(1010000, 1010001);
      string eredeti = Export(FajlUtil.KiterjesztesT52);
      Intezmeny(1020000, 1020002);
      // Restores the first institution over a different one; the main form then reads that
      // institution's code back.
      Assert.True(new FileBeKi().BazisImport(Mappa, "teszt.T52", "teszt.xsd"));
      Assert.Equal(eredeti, Tartalom());
      frm_Fomenu fomenu = new frm_Fomenu();
      fomenu.IntKodBeallit();
      Assert.Equal(1010000, fomenu.Int_id);
      fomenu.Dispose();
    }

    [Fact]
    public void AdatcsomagAzonositoSzerintCsereliAzErtekeket()
    {
      Intezmeny(1010000, 1010001, 1010002);
      Assert.True(new FileBeKi().TrnExport(1, Mappa, "teszt.TRN"));
      string adat = Adat();
      // Más sorrendben beszúrt karok: más l_id, ugyanaz az Azonosito.
      Intezmeny(1010000, 1010002, 1010001);
      // In the new base, 1010002 holds the l_id that 1010001 had at export. If import matched on
      // l_id, 1010002 would receive 1010001's 20 + sor figures, and Adat would differ.
      new DB().VegrehajtStrSql("UPDATE adat SET osszesen = 0");
      Assert.True(new FileBeKi().TrnImport(Mappa, "teszt.TRN"));
      Assert.Equal(adat, Adat());
    }

    [Fact]
    public void HianyzoAdatlapuCsomagotElutasit()
    {
      Intezmeny(1010000, 1010001, 1010002);
      Assert.True(new FileBeKi().TrnExport(1, Mappa, "teszt.TRN"));
      Intezmeny(1010000, 1010001);
      string elotte = Tartalom();
      using (Valaszolo v = new Valaszolo(DialogResult.OK))
      {
        // The package refers to 1010002, which is absent here, so the import returns false after
        // one message naming it and changes nothing.
        Assert.False(new FileBeKi().TrnImport(Mappa, "teszt.TRN"));
        Assert.Contains("1010002", v.Uzenetek.Single());
      }
      Assert.Equal(elotte, Tartalom());
    }

    [Fact]
    public void OlvashatatlanAllomanyNemValtoztat()
    {
      Intezmeny(1010000, 1010001);
      string elotte = Export(FajlUtil.KiterjesztesSav);
      // Overwrites the backup with text that is not XML; both imports must fail with one message
      // each and leave the database as it was.
      File.WriteAllText(Path.Combine(Mappa, "teszt.SAV"), "nem xml");
      using (new Valaszolo(DialogResult.OK, DialogResult.OK))
      {
        Assert.False(new FileBeKi().BazisImport(Mappa, "teszt.SAV", "teszt.xsd"));
        Assert.False(new FileBeKi().TrnImport(Mappa, "teszt.SAV"));
      }
      Assert.Equal(elotte, Tartalom());
    }
  }
}
