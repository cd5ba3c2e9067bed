/*
 * Shows an institution's recorded errors in a read-only grid and offers printing through the main
 * menu. When an extension is given, it also exports the data once the list is empty. The list is
 * loaded once on Load, so the export check sees the errors as they stood when the window opened.
 */
using System;
using System.Data;
using System.Windows.Forms;
using fs11_t52.Komponensek;
using fs11_t52.Tablak;

namespace fs11_t52.Ellenorzes
{
  /// <summary>
  /// Hibalista; kiterjesztéssel (adatátadás) az "Átadás" gomb a hibátlan adatállományt kiírja.
  /// </summary>
  public class frm_HibaLista : Frm_Alap
  {
    private string kiterjesztes;
    private int int_id;
    private frm_Fomenu fomenu;
    private Dgrd_Alap dgrd_Hibak;
    private Btn_Alap btn_Nyomtatas;
    private Btn_Alap btn_Atadas;

    public frm_HibaLista(string pkiterjesztes, int pint_id, frm_Fomenu pfomenu)
    {
      kiterjesztes = pkiterjesztes;
      int_id = pint_id;
      fomenu = pfomenu;
      // kiterjesztes must be set before this call because it decides whether the Átadás button is
      // visible.
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      dgrd_Hibak = new Dgrd_Alap();
      btn_Nyomtatas = new Btn_Alap();
      btn_Atadas = new Btn_Alap();
      dgrd_Hibak.CaptionVisible = false;
      dgrd_Hibak.DataMember = "";
      dgrd_Hibak.Dock = DockStyle.Fill;
      dgrd_Hibak.Name = "dgrd_Hibak";
      dgrd_Hibak.ReadOnly = true;
      btn_Nyomtatas.Dock = DockStyle.Bottom;
      btn_Nyomtatas.Name = "btn_Nyomtatas";
      btn_Nyomtatas.Text = "Nyomtatás";
      btn_Nyomtatas.Click += new EventHandler(btn_Nyomtatas_Click);
      btn_Atadas.Dock = DockStyle.Bottom;
      btn_Atadas.Name = "btn_Atadas";
      btn_Atadas.Text = "Átadás";
      btn_Atadas.Visible = kiterjesztes != "";
      btn_Atadas.Click += new EventHandler(btn_Atadas_Click);
      ClientSize = new System.Drawing.Size(620, 260);
      Controls.Add(dgrd_Hibak);
      Controls.Add(btn_Nyomtatas);
      Controls.Add(btn_Atadas);
      Name = "frm_HibaLista";
      Text = "Hibalista";
      Load += new EventHandler(frm_HibaLista_Load);
    }

    private void frm_HibaLista_Load(object sender, EventArgs e)
    {
      DataView dv = new DataView(new DB().ListaStrSql("SELECT l.Azonosito, h.tabla, h.sor, h.hiba FROM hibalista h JOIN Lajstromunion l ON l.l_id = h.l_id WHERE h.int_id = ? ORDER BY l.Azonosito, h.tabla, h.sor", int_id));
      dv.AllowNew = false;
      dgrd_Hibak.AdatForras(dv);
      DataGridTableStyle stilus = new DataGridTableStyle();
      // DataMember is "" here, which matches the empty TableName that ListaStrSql gives the table.
      stilus.MappingName = dgrd_Hibak.DataMember;
      stilus.ReadOnly = true;
      stilus.GridColumnStyles.Add(new ListaOszlop("Azonosito", "Azonosító", 70));
      stilus.GridColumnStyles.Add(new ListaOszlop("tabla", "Tábla", 50));
      stilus.GridColumnStyles.Add(new ListaOszlop("sor", "Sor", 40, HorizontalAlignment.Center));
      stilus.GridColumnStyles.Add(new ListaOszlop("hiba", "Hiba", 380));
      dgrd_Hibak.TableStyles.Add(stilus);
    }

    private void btn_Nyomtatas_Click(object sender, EventArgs e)
    {
      fomenu.mnuNyomtatHibaLista_Click(sender, e);
    }

    private void btn_Atadas_Click(object sender, EventArgs e)
    {
      // Any row in the bound view blocks the export, and the view holds every hibalista row for
      // the institution.
      if (((DataView)dgrd_Hibak.DataSource).Count > 0)
      {
        Uzen.Hiba("Az adatállomány hibás, ezért nem adható át. Javítsa a hibákat, és vizsgálja meg újra!");
        return;
      }
      FajlAdatok fajlAdatok = FajlUtil.FajlValaszto_SAVE(kiterjesztes, int_id);
      // An empty name means the dialog was cancelled.
      if (fajlAdatok.FajlNev == string.Empty)
        return;
      FileBeKi fileBeKi = new FileBeKi();
      fileBeKi.BazisExport(int_id, fajlAdatok.EleresiUt, fajlAdatok.FajlNev, fajlAdatok.ShemaNev);
      // BazisExport leaves the name empty after a failure and shows its own message, so the window
      // stays open.
      if (fileBeKi.BazisExportFajlNev != string.Empty)
      {
        Uzen.Info("Az adatállomány az alábbi elérési úton található: " + '\r' + fileBeKi.BazisExportFajlNev);
        Close();
      }
    }
  }
}
