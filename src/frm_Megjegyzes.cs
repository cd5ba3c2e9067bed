/*
 * Edits the note stored in the megjegyzes column of sta1int: loading reads it into the text box,
 * and Mentes writes the box back and confirms.
 */
using System;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52
{
  /// <summary>
  /// Az intézményi adatlap megjegyzése.
  /// </summary>
  public class frm_Megjegyzes : Frm_Alap
  {
    private TextBox txt_Megjegyzes;
    private Btn_Alap btn_Mentes;

    public frm_Megjegyzes()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.txt_Megjegyzes = new TextBox();
      this.btn_Mentes = new Btn_Alap();
      this.txt_Megjegyzes.Dock = DockStyle.Fill;
      this.txt_Megjegyzes.Multiline = true;
      this.txt_Megjegyzes.Name = "txt_Megjegyzes";
      this.txt_Megjegyzes.ScrollBars = ScrollBars.Vertical;
      this.btn_Mentes.Dock = DockStyle.Bottom;
      this.btn_Mentes.Name = "btn_Mentes";
      this.btn_Mentes.Text = "Mentés";
      this.btn_Mentes.Click += new EventHandler(this.btn_Mentes_Click);
      this.ClientSize = new System.Drawing.Size(400, 200);
      this.Controls.Add(this.txt_Megjegyzes);
      this.Controls.Add(this.btn_Mentes);
      this.Name = "frm_Megjegyzes";
      this.Text = "Megjegyzés";
      this.Load += new EventHandler(this.frm_Megjegyzes_Load);
    }

    private void frm_Megjegyzes_Load(object sender, EventArgs e)
    {
      txt_Megjegyzes.Text = Altalanos.Konv_string(new DB().SkalarErtekStrSQL("SELECT megjegyzes FROM sta1int"));
    }

    private void btn_Mentes_Click(object sender, EventArgs e)
    {
      // The update has no row filter, so it sets the note on every sta1int row.
      new DB().VegrehajtStrSql("UPDATE sta1int SET megjegyzes = ?", txt_Megjegyzes.Text);
      Uzen.Info("A megjegyzés mentése megtörtént.");
    }
  }
}
