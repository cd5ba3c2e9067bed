using System.Data;
using System.Windows.Forms;
using Xunit;

namespace fs11_t52.Tests
{
  public class IndulasTeszt
  {
    [Fact]
    public void ElsoInditasIntezmenytValaszt()
    {
      Bazis.Uj();
      frm_Fomenu fomenu = new frm_Fomenu();
      using (new Valaszolo((System.Action<Form>)(f => ((Button)f.Controls.Find("btn_beszur", true)[0]).PerformClick()) ))
        fomenu.Show();
      Assert.Equal(1010000, fomenu.Int_id);
      Assert.Equal(Altalanos.PrgNev, fomenu.Text);
      DataTable lapok = new DB().ListaStrSql("SELECT Azonosito, szulo_id FROM Lajstromunion ORDER BY Azonosito");
      Assert.Equal(3, lapok.Rows.Count);
      fomenu.Dispose();
    }
  }
}
