/*
 * Runs the check over all of an institution's data sheets while showing progress. A short timer
 * starts the loop after the window is shown, each sheet goes through LapVizsgalat, and the result
 * is left in Vizsgalat for the code that opened the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52.Ellenorzes
{
  /// <summary>
  /// A teljes vizsgálat folyamata: az intézmény adatlapjai egyenként, megszakíthatóan.
  /// </summary>
  public class frm_VizsgFolyamat : Frm_Alap
  {
    public Vizsgalat Vizsgalat = new Vizsgalat();
    private int int_id;
    private ProgressBar pgb_Folyamat;
    private Btn_Alap btn_Megszakitas;
    private Timer tmr_Indito;

    public frm_VizsgFolyamat(int pint_id, frm_Fomenu fomenu)
    {
      int_id = pint_id;
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      pgb_Folyamat = new ProgressBar();
      btn_Megszakitas = new Btn_Alap();
      tmr_Indito = new Timer();
      pgb_Folyamat.Dock = DockStyle.Top;
      btn_Megszakitas.Dock = DockStyle.Bottom;
      btn_Megszakitas.Name = "btn_Megszakitas";
      btn_Megszakitas.Text = "Megszakítás";
      btn_Megszakitas.Click += new EventHandler(btn_Megszakitas_Click);
      // Az ablak előbb megjelenik, a vizsgálat utána indul.
      tmr_Indito.Interval = 100;
      tmr_Indito.Tick += new EventHandler(tmr_Indito_Tick);
      ClientSize = new System.Drawing.Size(320, 60);
      Controls.Add(pgb_Folyamat);
      Controls.Add(btn_Megszakitas);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      Name = "frm_VizsgFolyamat";
      Text = "Vizsgálat";
      Shown += new EventHandler(frm_VizsgFolyamat_Shown);
    }

    private void frm_VizsgFolyamat_Shown(object sender, EventArgs e)
    {
      tmr_Indito.Start();
    }

    private void tmr_Indito_Tick(object sender, EventArgs e)
    {
      tmr_Indito.Stop();
      DataTable lapok = new DB().ListaStrSql("SELECT l_id FROM Lajstromunion WHERE int_id = ? ORDER BY l_id", int_id);
      pgb_Folyamat.Maximum = lapok.Rows.Count;
      bool hibatlan = true;
      foreach (DataRow lap in lapok.Rows)
      {
        // Pending messages are processed so a click on the cancel button can set Megszakitas
        // between sheets; a sheet whose check has begun still finishes.
        Application.DoEvents();
        if (Vizsgalat.Megszakitas)
          break;
        hibatlan &= Vizsgalat.LapVizsgalat(Altalanos.Konv_int(lap["l_id"]), "");
        pgb_Folyamat.Value++;
      }
      // A cancelled run never counts as error-free, even if every sheet checked so far passed.
      Vizsgalat.Hibatlan = hibatlan && !Vizsgalat.Megszakitas;
      Close();
    }

    private void btn_Megszakitas_Click(object sender, EventArgs e)
    {
      Vizsgalat.Megszakitas = true;
    }
  }
}
