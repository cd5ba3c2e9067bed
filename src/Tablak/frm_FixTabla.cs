/*
 * Edits the figures of one table of one sheet. The constructor loads the adat rows joined with
 * their names from tablasor, ordered by row number. It hooks ColumnChanged so that each committed
 * cell edit is written straight back to adat with an UPDATE, and there is no separate save step.
 * TablaEllenorzes commits the cell still being edited and then checks this table alone.
 */
using System.Data;
using System.Windows.Forms;
using fs11_t52.Ellenorzes;
using fs11_t52.Komponensek;

namespace fs11_t52.Tablak
{
  /// <summary>
  /// Egy adatlap egy táblája: a sorok számai szerkeszthetők, az adat táblába íródnak.
  /// </summary>
  public class frm_FixTabla : Frm_Alap
  {
    private int l_id;
    private string tabla;
    private Dgrd_Alap dgrd_Tabla;

    public frm_FixTabla(int pl_id, string ptabla)
    {
      l_id = pl_id;
      tabla = ptabla;
      InitializeComponent();
      DB db = new DB();
      // The title is the sheet code, the table code and the table name, joined with spaces by the
      // SQL || operator.
      Text = Altalanos.Konv_string(db.SkalarErtekStrSQL("SELECT l.Azonosito || ' ' || t.tabla || ' ' || t.nev FROM Lajstromunion l, tabla t WHERE l.l_id = ? AND t.tabla = ?", l_id, tabla));
      DataTable dt = db.ListaStrSql("SELECT a.sor, s.megnevezes, a.osszesen, a.ebbol_no FROM adat a JOIN tablasor s ON s.tabla = a.tabla AND s.sor = a.sor WHERE a.l_id = ? AND a.tabla = ? ORDER BY a.sor", l_id, tabla);
      // Hooked on the DataTable rather than the view, so it fires for every column change the grid
      // commits to these rows.
      dt.ColumnChanged += new DataColumnChangeEventHandler(Adat_ColumnChanged);
      DataView dv = new DataView(dt);
      // The rows are fixed by the table's definition, so the grid may change values but may not
      // add or delete rows.
      dv.AllowNew = false;
      dv.AllowDelete = false;
      dgrd_Tabla.AdatForras(dv);
      DataGridTableStyle stilus = new DataGridTableStyle();
      stilus.MappingName = dgrd_Tabla.DataMember;
      stilus.GridColumnStyles.Add(new ListaOszlop("megnevezes", "Megnevezés", 220));
      stilus.GridColumnStyles.Add(new ListaOszlop("osszesen", "Összesen", 80, HorizontalAlignment.Right));
      stilus.GridColumnStyles.Add(new ListaOszlop("ebbol_no", "Ebből nő", 80, HorizontalAlignment.Right));
      // Row names come from tablasor and are for display only; only the two number columns can be
      // edited, and sor is kept but not shown.
      stilus.GridColumnStyles[0].ReadOnly = true;
      dgrd_Tabla.TableStyles.Add(stilus);
    }

    private void InitializeComponent()
    {
      dgrd_Tabla = new Dgrd_Alap();
      dgrd_Tabla.CaptionVisible = false;
      dgrd_Tabla.DataMember = "";
      dgrd_Tabla.Dock = DockStyle.Fill;
      dgrd_Tabla.Name = "dgrd_Tabla";
      ClientSize = new System.Drawing.Size(440, 160);
      Controls.Add(dgrd_Tabla);
      Name = "frm_FixTabla";
    }

    private void Adat_ColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
      // The column name comes from the changed DataColumn, so through the grid only osszesen or
      // ebbol_no reach here. The row is found by sheet, table and its sor value.
      new DB().VegrehajtStrSql("UPDATE adat SET " + e.Column.ColumnName + " = ? WHERE l_id = ? AND tabla = ? AND sor = ?", e.ProposedValue, l_id, tabla, e.Row["sor"]);
    }

    /// <summary>
    /// A függő szerkesztés beírása, majd a tábla vizsgálata.
    /// </summary>
    public void TablaEllenorzes()
    {
      DataGridCell cella = dgrd_Tabla.CurrentCell;
      // Ending the edit with abort set to false commits the pending cell, which fires
      // Adat_ColumnChanged, so the check sees the value just typed.
      dgrd_Tabla.EndEdit(dgrd_Tabla.TableStyles[0].GridColumnStyles[cella.ColumnNumber], cella.RowNumber, false);
      Uzen.Info(new Vizsgalat().LapVizsgalat(l_id, tabla) ? "A vizsgálat nem talált hibát." : "A vizsgálat hibákat talált.");
    }
  }
}
