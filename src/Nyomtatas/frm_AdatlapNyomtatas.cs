/*
 * Lists every data sheet and prints the one whose row is current when the button is pressed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52.Nyomtatas
{
  /// <summary>
  /// Egy adatlap nyomtatása: az adatlapok listája és a nyomtatás gomb.
  /// </summary>
  public class frm_AdatlapNyomtatas : Frm_Alap
  {
    private Dgrd_Alap dgrd_Adatlapok;
    private Btn_Alap btn_Nyomtatas;

    public frm_AdatlapNyomtatas()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      dgrd_Adatlapok = new Dgrd_Alap();
      btn_Nyomtatas = new Btn_Alap();
      dgrd_Adatlapok.CaptionVisible = false;
      dgrd_Adatlapok.Dock = DockStyle.Fill;
      dgrd_Adatlapok.Name = "dgrd_Adatlapok";
      dgrd_Adatlapok.ReadOnly = true;
      DataView dv = new DataView(new DB().ListaStrSql("SELECT l_id, Azonosito, Rovid_Nev, Nev FROM Lajstromunion ORDER BY Azonosito"));
      dv.AllowNew = false;
      dgrd_Adatlapok.AdatForras(dv);
      DataGridTableStyle stilus = new DataGridTableStyle();
      stilus.MappingName = "";
      stilus.GridColumnStyles.Add(new ListaOszlop("Azonosito", "Azonosító", 70));
      stilus.GridColumnStyles.Add(new ListaOszlop("Rovid_Nev", "Rövid név", 80));
      stilus.GridColumnStyles.Add(new ListaOszlop("Nev", "Név", 280));
      dgrd_Adatlapok.TableStyles.Add(stilus);
      btn_Nyomtatas.Dock = DockStyle.Bottom;
      btn_Nyomtatas.Name = "btn_Nyomtatas";
      btn_Nyomtatas.Text = "Nyomtatás";
      btn_Nyomtatas.Click += new EventHandler(btn_Nyomtatas_Click);
      ClientSize = new System.Drawing.Size(480, 220);
      Controls.Add(dgrd_Adatlapok);
      Controls.Add(btn_Nyomtatas);
      Name = "frm_AdatlapNyomtatas";
      Text = "Adatlap nyomtatása";
    }

    private void btn_Nyomtatas_Click(object sender, EventArgs e)
    {
      DataRow sor = dgrd_Adatlapok.AktSor;
      // With no current row nothing is printed. Passing 0 instead would make AdatlapNyomtas print
      // every sheet.
      if (sor != null)
        NyomtatasHivasok.AdatlapNyomtas(Altalanos.Konv_int(sor["l_id"]));
    }
  }
}
