/*
 * About box showing the program name and the assembly version; OK is both the accept and the
 * cancel button, so Enter and Esc both close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using fs11_t52.Komponensek;

namespace fs11_t52
{
  /// <summary>
  /// Névjegy: a program neve és verziója.
  /// </summary>
  public class frm_Nevjegy : Frm_Alap
  {
    private Label lbl_Nevjegy;
    private Btn_Alap btn_Ok;

    public frm_Nevjegy()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.lbl_Nevjegy = new Label();
      this.btn_Ok = new Btn_Alap();
      this.lbl_Nevjegy.Dock = DockStyle.Fill;
      this.lbl_Nevjegy.Name = "lbl_Nevjegy";
      this.lbl_Nevjegy.Text = Altalanos.PrgNev + "\r\n\r\nVerzió: " + typeof(frm_Nevjegy).Assembly.GetName().Version;
      this.lbl_Nevjegy.TextAlign = ContentAlignment.MiddleCenter;
      this.btn_Ok.DialogResult = DialogResult.OK;
      this.btn_Ok.Dock = DockStyle.Bottom;
      this.btn_Ok.Name = "btn_Ok";
      this.btn_Ok.Text = "OK";
      this.AcceptButton = this.btn_Ok;
      this.CancelButton = this.btn_Ok;
      this.ClientSize = new Size(320, 120);
      this.Controls.Add(this.lbl_Nevjegy);
      this.Controls.Add(this.btn_Ok);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frm_Nevjegy";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Névjegy";
    }
  }
}
