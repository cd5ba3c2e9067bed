using System;
using System.Data;
using System.Windows.Forms;

namespace fs11_t52.Komponensek
{
  /// <summary>
  /// A program listáinak rácsa: DataView forrás, az aktuális sor lekérdezése.
  /// </summary>
  public class Dgrd_Alap : DataGrid
  {
    public bool VanToolTip { get; set; }
    private DateTime egerLenyomas = DateTime.Now;

    public Dgrd_Alap()
    {
      // Mono draws the selected row in the grid's own colours, not in those of the table style.
      SelectionBackColor = PrgParameterek.Szin_GridAktSorHatter;
      SelectionForeColor = PrgParameterek.Szin_GridAktSorFelirat;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      egerLenyomas = DateTime.Now;
      base.OnMouseDown(e);
    }

    /// <summary>
    /// A dupla kattintás második kattintását (a már aktuális cellán mindkettőt) a cella szövegmezője
    /// kapja: az is DoubleClick a rácson.
    /// </summary>
    public void CellaDuplaKattintas(DataGridTableStyle stilus)
    {
      foreach (DataGridTextBoxColumn oszlop in stilus.GridColumnStyles)
        oszlop.TextBox.MouseDown += (s, e) =>
        {
          bool dupla = DateTime.Now < egerLenyomas.AddMilliseconds(SystemInformation.DoubleClickTime);
          egerLenyomas = dupla ? DateTime.MinValue : DateTime.Now;
          if (dupla)
            OnDoubleClick(EventArgs.Empty);
        };
    }

    public void AdatForras(DataView adatNezet)
    {
      DataSource = adatNezet;
    }

    /// <summary>
    /// A kötött nézet aktuális sora; null, ha nincs.
    /// </summary>
    public DataRow AktSor
    {
      get
      {
        DataView adatNezet = DataSource as DataView;
        if (adatNezet == null || CurrentRowIndex < 0 || CurrentRowIndex >= adatNezet.Count)
          return null;
        return adatNezet[CurrentRowIndex].Row;
      }
    }
  }
}
