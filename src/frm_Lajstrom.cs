/*
 * Lists every sheet of Lajstromunion in a read-only grid and acts on the selected row: it opens
 * the sheet's window, deletes its branch or writes it to a TRN package. ListaFeltoltes rebuilds
 * the grid on load, after a deletion and after an institution is chosen. AktLid turns the selected
 * row into an l_id, with 0 meaning no selection, and the delete and export commands check for 0
 * first.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using fs11_t52.Komponensek;
using fs11_t52.Tablak;

namespace fs11_t52
{
  /// <summary>
  /// Lajstrom: az intézmény adatlapjainak listája.
  /// </summary>
  public class frm_Lajstrom : Frm_Alap
  {
    private Dgrd_Alap dgrd_Lajstrom;
    private Btn_Alap btn_IntValasztas;

    public frm_Lajstrom()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.dgrd_Lajstrom = new Dgrd_Alap();
      this.btn_IntValasztas = new Btn_Alap();
      ((System.ComponentModel.ISupportInitialize)(this.dgrd_Lajstrom)).BeginInit();
      this.SuspendLayout();
      this.dgrd_Lajstrom.CaptionVisible = false;
      this.dgrd_Lajstrom.DataMember = "";
      this.dgrd_Lajstrom.Dock = DockStyle.Fill;
      this.dgrd_Lajstrom.Name = "dgrd_Lajstrom";
      this.dgrd_Lajstrom.ReadOnly = true;
      this.dgrd_Lajstrom.DoubleClick += new EventHandler(this.dgrd_Lajstrom_DoubleClick);
      this.btn_IntValasztas.Dock = DockStyle.Bottom;
      this.btn_IntValasztas.Name = "btn_IntValasztas";
      this.btn_IntValasztas.Text = "Intézményválasztás";
      this.btn_IntValasztas.Click += new EventHandler(this.btn_IntValasztas_Click);
      this.ClientSize = new System.Drawing.Size(620, 260);
      this.Controls.Add(this.dgrd_Lajstrom);
      this.Controls.Add(this.btn_IntValasztas);
      this.Name = "frm_Lajstrom";
      this.Text = "Lajstrom";
      this.Load += new EventHandler(this.frm_Lajstrom_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dgrd_Lajstrom)).EndInit();
      this.ResumeLayout(false);
    }

    private void frm_Lajstrom_Load(object sender, EventArgs e)
    {
      ListaFeltoltes(false);
    }

    /// <summary>
    /// Lista feltöltése; intValasztas esetén előbb az intézményválasztó nyílik meg.
    /// </summary>
    public void ListaFeltoltes(bool intValasztas)
    {
      // The selector is modal, so the list is reread only after it closes.
      if (intValasztas)
      {
        frm_IntValaszto intValaszto = new frm_IntValaszto(1, this, (frm_Fomenu)MdiParent);
        intValaszto.ShowDialog(MdiParent);
      }
      // The list is reread from the database on every fill, so changes made elsewhere show after a
      // refill.
      DataView dv = new DataView(new DB().ListaStrSql("SELECT l_id, int_id, Azonosito, Rovid_Nev, Nev, laptipkod, allapot FROM Lajstromunion ORDER BY Azonosito"));
      dv.AllowNew = false;
      dv.AllowDelete = false;
      dv.AllowEdit = false;
      dgrd_Lajstrom.AdatForras(dv);
      DataGridTableStyle stilus = new DataGridTableStyle();
      stilus.MappingName = dgrd_Lajstrom.DataMember;
      stilus.ReadOnly = true;
      // The colours are read from PrgParameterek on each fill, so new settings show at the next
      // refill.
      dgrd_Lajstrom.SelectionBackColor = PrgParameterek.Szin_GridAktSorHatter;
      dgrd_Lajstrom.SelectionForeColor = PrgParameterek.Szin_GridAktSorFelirat;
      stilus.GridColumnStyles.Add(new ListaOszlop("Azonosito", "Azonosító", 70));
      stilus.GridColumnStyles.Add(new ListaOszlop("Rovid_Nev", "Rövid név", 80));
      stilus.GridColumnStyles.Add(new ListaOszlop("Nev", "Név", 280));
      stilus.GridColumnStyles.Add(new ListaOszlop("laptipkod", "Lap", 40, HorizontalAlignment.Center));
      stilus.GridColumnStyles.Add(new ListaOszlop("allapot", "Állapot", 80));
      dgrd_Lajstrom.CellaDuplaKattintas(stilus);
      // This method runs many times on the same grid; clearing first leaves exactly one style for
      // the mapping instead of piling them up.
      dgrd_Lajstrom.TableStyles.Clear();
      dgrd_Lajstrom.TableStyles.Add(stilus);
    }

    private int AktLid()
    {
      DataRow sor = dgrd_Lajstrom.AktSor;
      // Returns 0 when no row is selected, and callers treat 0 as nothing chosen.
      return sor == null ? 0 : Altalanos.Konv_int(sor["l_id"]);
    }

    /// <summary>
    /// A kiválasztott adatlap ablakának megnyitása.
    /// </summary>
    public void AdatlapMegnyitas()
    {
      DataRow sor = dgrd_Lajstrom.AktSor;
      if (sor == null)
        return;
      Form adatlap;
      // Type 1 opens the institution form and any other type opens the faculty form; both get the
      // same l_id.
      if (Altalanos.Konv_int(sor["laptipkod"]) == 1)
        adatlap = new frm_sta1int(AktLid());
      else
        adatlap = new frm_sta2kar(AktLid());
      adatlap.MdiParent = MdiParent;
      adatlap.Show();
    }

    /// <summary>
    /// A kiválasztott adatlap és alárendelt adatlapjai törlése.
    /// </summary>
    public void AgTorles()
    {
      int l_id = AktLid();
      if (l_id == 0)
      {
        Uzen.Hiba("Jelöljön ki egy adatlapot a Lajstromon!");
        return;
      }
      // Only Yes deletes, and the list is then refilled so the deleted rows disappear.
      if (MessageBox.Show("Biztosan törli a kijelölt adatlapot és minden alárendelt adatlapját?", "Figyelemeztetés", MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        AdatlapMuveletek.AgTorles(l_id);
        ListaFeltoltes(false);
      }
    }

    /// <summary>
    /// A kiválasztott adatlap ágának kiírása adatcsomagba (TRN).
    /// </summary>
    public void TrnKuldes()
    {
      int l_id = AktLid();
      if (l_id == 0)
      {
        Uzen.Hiba("Jelöljön ki egy adatlapot a Lajstromon!");
        return;
      }
      // The chooser gets the TRN extension and the selected row's int_id. An empty FajlNev means
      // no file was chosen, and the message appears only when TrnExport reports success.
      FajlAdatok fajlAdatok = FajlUtil.FajlValaszto_SAVE(FajlUtil.KiterjesztesTrn, Altalanos.Konv_int(dgrd_Lajstrom.AktSor["int_id"]));
      if (fajlAdatok.FajlNev != string.Empty && new FileBeKi().TrnExport(l_id, fajlAdatok.EleresiUt, fajlAdatok.FajlNev))
        Uzen.Info("Az adatcsomag az alábbi elérési úton található: " + '\r' + Path.Combine(fajlAdatok.EleresiUt, fajlAdatok.FajlNev));
    }

    private void dgrd_Lajstrom_DoubleClick(object sender, EventArgs e)
    {
      AdatlapMegnyitas();
    }

    private void btn_IntValasztas_Click(object sender, EventArgs e)
    {
      ListaFeltoltes(true);
    }
  }
}
