/*
 * Builds a tree of all sheets from Lajstromunion, with each node keyed by its l_id and labelled
 * with its code and name, and then expands the whole tree.
 */
using System;
using System.Data;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52
{
  /// <summary>
  /// Az adatlapok fája: a karok az intézmény alatt.
  /// </summary>
  public class frm_FaSzerkezet : Frm_Alap
  {
    private TreeView trv_Lapok;

    public frm_FaSzerkezet()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.trv_Lapok = new TreeView();
      this.trv_Lapok.Dock = DockStyle.Fill;
      this.trv_Lapok.Name = "trv_Lapok";
      this.ClientSize = new System.Drawing.Size(400, 300);
      this.Controls.Add(this.trv_Lapok);
      this.Name = "frm_FaSzerkezet";
      this.Text = "Szerkezet";
      this.Load += new EventHandler(this.frm_FaSzerkezet_Load);
    }

    private void frm_FaSzerkezet_Load(object sender, EventArgs e)
    {
      foreach (DataRow sor in new DB().ListaStrSql("SELECT l_id, laptipkod, szulo_id, Azonosito, Nev FROM Lajstromunion ORDER BY laptipkod, Azonosito").Rows)
      {
        // Ordering by laptipkod adds type-1 sheets first, as roots. Other sheets look up their
        // szulo_id among the root nodes only, and a sheet whose parent is not found is added as a
        // root.
        TreeNode szulo = Altalanos.Konv_int(sor["laptipkod"]) == 1 ? null : trv_Lapok.Nodes[Altalanos.Konv_string(sor["szulo_id"])];
        (szulo == null ? trv_Lapok.Nodes : szulo.Nodes).Add(Altalanos.Konv_string(sor["l_id"]), sor["Azonosito"] + " " + sor["Nev"]);
      }
      trv_Lapok.ExpandAll();
    }
  }
}
