/*
 * Settings dialog for toolbar visibility and for the colours of the selected row in lists. The
 * preview label holds the colours being chosen. Only OK copies them, with the check box, into
 * PrgParameterek and shows or hides the owner's toolbar; Cancel leaves everything unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52
{
  /// <summary>
  /// Beállítások: az eszköztár és a listák kijelölt sorának színei.
  /// </summary>
  public class frm_Beallitas : Frm_Alap
  {
    private CheckBox chk_Eszkoztar;
    private Label lbl_Minta;
    private Btn_Alap btn_Hatter;
    private Btn_Alap btn_Felirat;
    private Btn_Alap btn_Ok;
    private Btn_Alap btn_Megse;

    public frm_Beallitas()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.chk_Eszkoztar = new CheckBox();
      this.lbl_Minta = new Label();
      this.btn_Hatter = new Btn_Alap();
      this.btn_Felirat = new Btn_Alap();
      this.btn_Ok = new Btn_Alap();
      this.btn_Megse = new Btn_Alap();
      this.chk_Eszkoztar.Dock = DockStyle.Top;
      this.chk_Eszkoztar.Name = "chk_Eszkoztar";
      this.chk_Eszkoztar.Text = "Eszköztár";
      this.chk_Eszkoztar.Checked = PrgParameterek.Eszkoztar;
      this.lbl_Minta.Dock = DockStyle.Top;
      this.lbl_Minta.Name = "lbl_Minta";
      this.lbl_Minta.Text = "Kijelölt sor";
      this.lbl_Minta.TextAlign = ContentAlignment.MiddleCenter;
      this.lbl_Minta.BackColor = PrgParameterek.Szin_GridAktSorHatter;
      this.lbl_Minta.ForeColor = PrgParameterek.Szin_GridAktSorFelirat;
      this.btn_Hatter.Dock = DockStyle.Top;
      this.btn_Hatter.Name = "btn_Hatter";
      this.btn_Hatter.Text = "Háttérszín...";
      this.btn_Hatter.Click += new EventHandler(this.Szin_Click);
      this.btn_Felirat.Dock = DockStyle.Top;
      this.btn_Felirat.Name = "btn_Felirat";
      this.btn_Felirat.Text = "Betűszín...";
      this.btn_Felirat.Click += new EventHandler(this.Szin_Click);
      this.btn_Ok.DialogResult = DialogResult.OK;
      this.btn_Ok.Location = new Point(40, 110);
      this.btn_Ok.Name = "btn_Ok";
      this.btn_Ok.Text = "OK";
      this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
      this.btn_Megse.DialogResult = DialogResult.Cancel;
      this.btn_Megse.Location = new Point(130, 110);
      this.btn_Megse.Name = "btn_Megse";
      this.btn_Megse.Text = "Mégse";
      this.AcceptButton = this.btn_Ok;
      this.CancelButton = this.btn_Megse;
      this.ClientSize = new Size(250, 145);
      this.Controls.AddRange(new Control[] { this.btn_Felirat, this.btn_Hatter, this.lbl_Minta, this.chk_Eszkoztar, this.btn_Ok, this.btn_Megse });
      this.ActiveControl = this.chk_Eszkoztar;
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frm_Beallitas";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Paraméterek";
    }

    private void Szin_Click(object sender, EventArgs e)
    {
      // One handler serves both colour buttons: the sender decides which preview colour is edited,
      // and a cancelled colour dialog keeps the old colour.
      bool hatter = sender == btn_Hatter;
      using (ColorDialog dlg = new ColorDialog())
      {
        dlg.Color = hatter ? lbl_Minta.BackColor : lbl_Minta.ForeColor;
        if (dlg.ShowDialog(this) != DialogResult.OK)
          return;
        if (hatter)
          lbl_Minta.BackColor = dlg.Color;
        else
          lbl_Minta.ForeColor = dlg.Color;
      }
    }

    private void btn_Ok_Click(object sender, EventArgs e)
    {
      // Runs before the OK DialogResult closes the form; the owner must be frm_Fomenu.
      PrgParameterek.Eszkoztar = chk_Eszkoztar.Checked;
      PrgParameterek.Szin_GridAktSorHatter = lbl_Minta.BackColor;
      PrgParameterek.Szin_GridAktSorFelirat = lbl_Minta.ForeColor;
      ((frm_Fomenu)Owner).tb_Eszkoztar.Visible = PrgParameterek.Eszkoztar;
    }
  }
}
