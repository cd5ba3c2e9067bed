/*
 * Shows one sheet. On load it reads the sheet's code, name and type from Lajstromunion by l_id,
 * then lists the tables of that type in a read-only grid. Double-clicking a row opens that table
 * in a frm_FixTabla window under the same MDI parent. The check button checks the whole sheet and
 * then refreshes the main form's list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using fs11_t52.Ellenorzes;
using fs11_t52.Komponensek;

namespace fs11_t52.Tablak
{
  /// <summary>
  /// Adatlap: az egység azonosítója, neve és a lap táblái; dupla kattintás megnyitja a táblát.
  /// </summary>
  public class Frm_StaAlap : Frm_Alap
  {
    /// <summary>
    /// Key of the sheet in Lajstromunion, set before InitializeComponent and used by every query
    /// and every window opened from here; it is protected so the type-specific subclasses share it.
    /// </summary>
    protected int l_id;
    private Label lbl_Egyseg;
    private Dgrd_Alap dgrd_Tablak;
    private Btn_Alap btn_LapVizsgalat;

    public Frm_StaAlap(int pl_id)
    {
      l_id = pl_id;
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      lbl_Egyseg = new Label();
      dgrd_Tablak = new Dgrd_Alap();
      btn_LapVizsgalat = new Btn_Alap();
      lbl_Egyseg.Dock = DockStyle.Top;
      lbl_Egyseg.Name = "lbl_Egyseg";
      dgrd_Tablak.CaptionVisible = false;
      dgrd_Tablak.DataMember = "";
      dgrd_Tablak.Dock = DockStyle.Fill;
      dgrd_Tablak.Name = "dgrd_Tablak";
      dgrd_Tablak.ReadOnly = true;
      dgrd_Tablak.DoubleClick += new EventHandler(dgrd_Tablak_DoubleClick);
      btn_LapVizsgalat.Dock = DockStyle.Bottom;
      btn_LapVizsgalat.Name = "btn_LapVizsgalat";
      btn_LapVizsgalat.Text = "Lapvizsgálat";
      btn_LapVizsgalat.Click += new EventHandler(btn_LapVizsgalat_Click);
      ClientSize = new System.Drawing.Size(480, 220);
      Controls.Add(dgrd_Tablak);
      Controls.Add(lbl_Egyseg);
      Controls.Add(btn_LapVizsgalat);
      Name = "Frm_StaAlap";
      Load += new EventHandler(Frm_StaAlap_Load);
    }

    private void Frm_StaAlap_Load(object sender, EventArgs e)
    {
      DB db = new DB();
      // The l_id must match a Lajstromunion row, because Rows[0] is read without a check.
      DataRow lap = db.ListaStrSql("SELECT Azonosito, Nev, laptipkod FROM Lajstromunion WHERE l_id = ?", l_id).Rows[0];
      Text = lbl_Egyseg.Text = lap["Azonosito"] + " " + lap["Nev"];
      DataView dv = new DataView(db.ListaStrSql("SELECT tabla, nev FROM tabla WHERE laptipkod = ? ORDER BY tabla", lap["laptipkod"]));
      dv.AllowNew = false;
      dgrd_Tablak.AdatForras(dv);
      DataGridTableStyle stilus = new DataGridTableStyle();
      // Built after AdatForras, so the style takes the DataMember the grid has after that call.
      stilus.MappingName = dgrd_Tablak.DataMember;
      stilus.ReadOnly = true;
      stilus.GridColumnStyles.Add(new ListaOszlop("tabla", "Tábla", 50));
      stilus.GridColumnStyles.Add(new ListaOszlop("nev", "Megnevezés", 360));
      dgrd_Tablak.CellaDuplaKattintas(stilus);
      dgrd_Tablak.TableStyles.Add(stilus);
    }

    private void TablaMegnyitas()
    {
      // With no current row, a double-click does nothing.
      if (dgrd_Tablak.AktSor == null)
        return;
      frm_FixTabla tabla = new frm_FixTabla(l_id, Altalanos.Konv_string(dgrd_Tablak.AktSor["tabla"]));
      tabla.MdiParent = MdiParent;
      tabla.Show();
    }

    /// <summary>
    /// Az adatlap minden táblájának vizsgálata.
    /// </summary>
    public void btn_LapVizsgalat_Click(object sender, EventArgs e)
    {
      // An empty table name checks every table of the sheet; true means no errors were found, and
      // that picks the message.
      Uzen.Info(new Vizsgalat().LapVizsgalat(l_id, "") ? "A vizsgálat nem talált hibát." : "A vizsgálat hibákat talált.");
      // The refresh runs only when the form is an MDI child, and the parent must then be
      // frm_Fomenu.
      if (MdiParent != null)
        ((frm_Fomenu)MdiParent).LajstromFrissites(false);
    }

    private void dgrd_Tablak_DoubleClick(object sender, EventArgs e)
    {
      TablaMegnyitas();
    }
  }
}
