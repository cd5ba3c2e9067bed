/*
 * A dialog that lists the institutions that can be inserted and loads the chosen one into the
 * database, along with every faculty row that belongs to it. A double-click on the grid or on a
 * cell, or the insert button, all lead to btn_beszur_Click. If an institution is already stored,
 * that handler first asks for confirmation, offers a backup and deletes the stored institution. It
 * then calls BeszurInt, which inserts the institution's datasheet, refreshes the main menu and the
 * register, closes the form and runs BeszurKar for the faculties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using fs11_t52.Komponensek;

namespace fs11_t52
{
	/// <summary>
	/// Summary description for Frm_IntValaszto.
	/// </summary>
	public class frm_IntValaszto : Frm_Alap
  {
    /// <summary>
    /// Register form to refresh after an insert; it stays null when the single-argument constructor
    /// is used, and the refresh is then skipped.
    /// </summary>
    private frm_Lajstrom lajstrom = null;
    /// <summary>
    /// Time of the last mouse-down on the grid itself. TextBoxMouseDownHandler compares against it
    /// to recognise a double-click that lands on a cell's text box.
    /// </summary>
    DateTime gridMouseDownTime = DateTime.Now;
    private frm_Fomenu fomenu;
    private Btn_Alap btn_beszur;
    private Dgrd_Alap dgrd_Intezmenyek;
    private Label label1;
    private Btn_Alap btn_bezar;
    /// <summary>
    /// Datasheet type code passed to every AdatlapMuveletek call. It stays -1 unless the
    /// three-argument constructor sets it, and BeszurKar overwrites it with 2.
    /// </summary>
    int lapTipKod = -1;
    private System.ComponentModel.Container components = null;

    public frm_IntValaszto(frm_Fomenu pfomenu)
    {
      fomenu = pfomenu;
      InitializeComponent();
    }

    public frm_IntValaszto(int pLapTipKod, frm_Lajstrom plajstrom, frm_Fomenu pfomenu)
    {
      lapTipKod = pLapTipKod;
      fomenu = pfomenu;
      lajstrom = plajstrom;
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frm_IntValaszto));
      this.btn_beszur = new fs11_t52.Komponensek.Btn_Alap();
      this.dgrd_Intezmenyek = new fs11_t52.Komponensek.Dgrd_Alap();
      this.btn_bezar = new fs11_t52.Komponensek.Btn_Alap();
      this.label1 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.dgrd_Intezmenyek)).BeginInit();
      this.SuspendLayout();
      // 
      // btn_beszur
      // 
      this.btn_beszur.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.btn_beszur.Location = new System.Drawing.Point(464, 280);
      this.btn_beszur.Name = "btn_beszur";
      this.btn_beszur.Size = new System.Drawing.Size(120, 24);
      this.btn_beszur.TabIndex = 5;
      this.btn_beszur.Text = "Beszúrás";
      this.btn_beszur.Click += new System.EventHandler(this.btn_beszur_Click);
      // 
      // dgrd_Intezmenyek
      // 
      this.dgrd_Intezmenyek.AllowSorting = false;
      this.dgrd_Intezmenyek.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgrd_Intezmenyek.CaptionVisible = false;
      this.dgrd_Intezmenyek.DataMember = "";
      this.dgrd_Intezmenyek.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgrd_Intezmenyek.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dgrd_Intezmenyek.Location = new System.Drawing.Point(5, 40);
      this.dgrd_Intezmenyek.Name = "dgrd_Intezmenyek";
      this.dgrd_Intezmenyek.Size = new System.Drawing.Size(710, 230);
      this.dgrd_Intezmenyek.TabIndex = 10;
      this.dgrd_Intezmenyek.VanToolTip = false;
      this.dgrd_Intezmenyek.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgrd_Intezmenyek_MouseDown);
      this.dgrd_Intezmenyek.DoubleClick += new System.EventHandler(this.dgrd_Intezmenyek_DoubleClick);
      this.dgrd_Intezmenyek.CurrentCellChanged += new System.EventHandler(this.dgrd_Intezmenyek_CurrentCellChanged);
      // 
      // btn_bezar
      // 
      this.btn_bezar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.btn_bezar.Location = new System.Drawing.Point(592, 280);
      this.btn_bezar.Name = "btn_bezar";
      this.btn_bezar.Size = new System.Drawing.Size(120, 24);
      this.btn_bezar.TabIndex = 11;
      this.btn_bezar.Text = "Bezárás";
      this.btn_bezar.Click += new System.EventHandler(this.btn_bezar_Click);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(192, 24);
      this.label1.TabIndex = 12;
      this.label1.Text = "Kérem válasszon ki egy intézményt";
      // 
      // frm_IntValaszto
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(720, 310);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btn_bezar);
      this.Controls.Add(this.btn_beszur);
      this.Controls.Add(this.dgrd_Intezmenyek);
      this.DockPadding.Bottom = 40;
      this.DockPadding.Left = 5;
      this.DockPadding.Right = 5;
      this.DockPadding.Top = 40;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimizeBox = false;
      this.Name = "frm_IntValaszto";
      this.Text = "Intézménytörzs";
      this.Load += new System.EventHandler(this.frm_IntValaszto_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dgrd_Intezmenyek)).EndInit();
      this.ResumeLayout(false);

    }
		#endregion

    private void frm_IntValaszto_Load(object sender, System.EventArgs e)
    {
      string extrawhereparameters = "";
      if (lapTipKod != 1)
        extrawhereparameters += " AND laptipkod>1";
      if (lapTipKod > 0)
        extrawhereparameters += " AND laptipkod=" + lapTipKod;
      DB db = new DB();
      int quantity = Altalanos.Konv_int(db.SkalarErtekStrSQL("SELECT Count(int_id) FROM sta1int"));

      ListaFeltoltes();
    }

    /// <summary>
    /// Lista feltöltése
    /// </summary>
    public void ListaFeltoltes()
    {
      // Rebuilds the grid from the insertable-institution view. New and delete are switched off on
      // the view so the grid cannot add or remove rows; GridFormazas then applies the column
      // layout.
      DB db = new DB();
      DataTable Dt_minta;
      string strSql = "SELECT Azonosito, Azonosito_OM, Szint, Rovid_Nev, Nev FROM ne_BeszurhatoSTA1";
      Dt_minta = db.ListaStrSql(strSql);
      DataView Dv_minta = new DataView(Dt_minta);
      Dv_minta.AllowNew = false;
      Dv_minta.AllowDelete = false;
      dgrd_Intezmenyek.AdatForras(Dv_minta);
      GridFormazas();
    }

    private void GridFormazas()
    {
      // Builds one read-only table style keyed to the grid's DataMember, with five fixed-width
      // columns (70+70+30+100+384 = 654 pixels).
      DataGridTableStyle dgridTableStyle = new DataGridTableStyle();
      dgridTableStyle.MappingName = dgrd_Intezmenyek.DataMember;
      dgridTableStyle.AllowSorting = false;
      dgridTableStyle.ReadOnly = true;
      dgridTableStyle.RowHeadersVisible = true;
      dgridTableStyle.SelectionBackColor = PrgParameterek.Szin_GridAktSorHatter;
      dgridTableStyle.SelectionForeColor = PrgParameterek.Szin_GridAktSorFelirat;

      dgridTableStyle.GridColumnStyles.Add(new ListaOszlop("Azonosito", "Azonosito",70));
      dgridTableStyle.GridColumnStyles.Add(new ListaOszlop("Azonosito_OM", "Azonosito_OM", 70,HorizontalAlignment.Left));
      dgridTableStyle.GridColumnStyles.Add(new ListaOszlop("Szint", "Szint",30,HorizontalAlignment.Center));
      dgridTableStyle.GridColumnStyles.Add(new ListaOszlop("Rovid_nev", "Rövid név",100));
      dgridTableStyle.GridColumnStyles.Add(new ListaOszlop("Nev", "Név",384));
      // A cell's text box takes the second click of a double click, so its handlers are the ones
      // that see it.
      foreach (ListaOszlop oszlop in dgridTableStyle.GridColumnStyles)
      {
        oszlop.TextBox.MouseDown += new MouseEventHandler(TextBoxMouseDownHandler);
        oszlop.TextBox.DoubleClick += new EventHandler(TextBoxDoubleClickHandler);
      }
      // Clearing first keeps a single style even when ListaFeltoltes runs again.
      dgrd_Intezmenyek.TableStyles.Clear();
      dgrd_Intezmenyek.TableStyles.Add(dgridTableStyle);
      dgrd_Intezmenyek.BorderStyle = BorderStyle.Fixed3D;
    }

    #region Szűrő eseménykezelő

    #region Szűrőmezők Eseménykezelő
    private void TextBoxMouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Treats a text-box click within the system double-click time of the grid mouse-down as a
      // double-click. For example, with a 500 ms setting, a grid press at t and a cell press at
      // t+300 ms triggers the insert.
      if (DateTime.Now < gridMouseDownTime.AddMilliseconds(SystemInformation.DoubleClickTime))
      {
        GridDuplaKatt();
      }
    }

    private void TextBoxDoubleClickHandler(object sender, System.EventArgs e)
    {
      GridDuplaKatt();
    }
    #endregion

    /// <summary>
    /// Passes null sender and args; btn_beszur_Click reads neither.
    /// </summary>
    private void GridDuplaKatt()
    {
      btn_beszur_Click(null, null);
    }
    #endregion

    private void BeszurInt()
    {
      try
      {
        if (dgrd_Intezmenyek.AktSor == null)
        {
          Uzen.Hiba("Hiányzó rekord");
          return;
        }

        DB db = new DB();        
        int azonosito;
        int intid;
        int id_tipus = -1;
        string strSql = "";
        // Only one institution may be stored, so sta1int must be empty. When reached from
        // btn_beszur_Click after a deletion, it should be.
        strSql = "select count (*) from sta1int";
        if (Altalanos.Konv_int(db.SkalarErtekStrSQL(strSql)) != 0)
        {
          Uzen.Hiba("Már van intézmény beszúrva!");
          return;
        }  
      
        azonosito =  Altalanos.Konv_int(dgrd_Intezmenyek.AktSor.ItemArray[0]);
        // Replaces the last four digits of the selected ID with zeros, e.g. 123456 gives "12" +
        // "0000" = 120000. An ID with fewer than four digits makes Substring throw, and the catch
        // block shows that error.
        intid = Altalanos.Konv_int(Altalanos.Konv_string(azonosito).Substring(0, (Altalanos.Konv_string(azonosito).Length - 4)) + "0000");

        /*id_tipus 1-int. 2-kar. */
        id_tipus = 1;
        //Megnézzük, hogy a kiválsztott intézmény már eleve benne van e az adatbázisban.
        strSql = "SELECT count(Azonosito) FROM Lajstromunion WHERE Azonosito= " + azonosito;
        // A nonzero count means this ID is already in the register, so nothing is inserted.
        if (Altalanos.Konv_int(db.SkalarErtekStrSQL(strSql)) != 0)
        {
          Uzen.Figyelmeztet("A kiválasztott intézmény már szerepel az adatbázisban!");
          return;
        }
        // The datasheet is written only if AdatlapBeszurhato accepts this type, parent and ID
        // combination.
        if (AdatlapMuveletek.AdatlapBeszurhato(lapTipKod, intid, id_tipus, azonosito))
        {
          AdatlapMuveletek.AdatlapBeszuras(lapTipKod, intid, id_tipus, azonosito);
        }
        else
        {
          Uzen.Figyelmeztet("A kiválasztott adatlap már létezik.");
          return;
        }
        // The main menu and register are refreshed before closing. BeszurKar runs after Close and
        // reuses the same fields.
        fomenu.IntKodBeallit();
        if (lajstrom != null)
        {
          lajstrom.ListaFeltoltes(false);         
        }
        this.Close();
        this.BeszurKar();
      }
      catch (Exception ex)
      {
        Uzen.Hiba(ex.Message);
      }
    }

    private void BeszurKar()
    {
      string strSql;
      DB db = new DB();
      // Faculty datasheets are inserted with type code 2 from here on.
      lapTipKod = 2;
      try
      {
        strSql = "SELECT Azonosito, Azonosito_OM, Szint, Rovid_Nev, Nev FROM ne_BeszurhatoSTA2";
        DataTable Dt_minta = db.ListaStrSql(strSql);
        // An empty faculty view is reported as a missing record and inserts nothing.
        if (Dt_minta.Rows.Count == 0)
        {
          Uzen.Hiba("Hiányzó rekord");
          return;
        }

        int azonosito;
        int intid;
        int id_tipus = -1;
        strSql = "";
        foreach (DataRow Dr_minta in Dt_minta.Rows)
        {
          azonosito = Altalanos.Konv_int(Dr_minta[0].ToString());
          intid = Altalanos.Konv_int(Altalanos.Konv_string(azonosito).Substring(0, (Altalanos.Konv_string(azonosito).Length - 4)) + "0000");
          strSql = "SELECT l_id FROM Lajstromunion WHERE Azonosito=" + intid;
          // Looks up the register entry of the parent institution (ID with its last four digits
          // zeroed). A result of 0 means no parent was found, and processing stops for this and
          // every later row.
          id_tipus = Altalanos.Konv_int(db.SkalarErtekStrSQL(strSql));
          if (id_tipus == 0)
          {
            Uzen.Hiba("A kiválasztott kar nem kapcsolható az aktuális intézményhez!");
            return;
          }
          //Megnézzük, hogy a kiválsztott intézmény már eleve benne van e az adatbázisban.
          strSql = "SELECT count(Azonosito) FROM Lajstromunion WHERE Azonosito= " + azonosito;
          if (Altalanos.Konv_int(db.SkalarErtekStrSQL(strSql)) != 0)
          {
            Uzen.Figyelmeztet("A kiválasztott intézmény már szerepel az adatbázisban!");
            return;
          }
          if (AdatlapMuveletek.AdatlapBeszurhato(lapTipKod, intid, id_tipus, azonosito))
          {
            AdatlapMuveletek.AdatlapBeszuras(lapTipKod, intid, id_tipus, azonosito);
          }
          else
          {
            Uzen.Figyelmeztet("A kiválasztott adatlap már létezik.");
            return;
          }
          fomenu.IntKodBeallit();
          if (lajstrom != null)
          {
            lajstrom.ListaFeltoltes(false);
          }
          // Close is called for each inserted row. Any return inside the loop leaves the remaining
          // faculties uninserted.
          this.Close();
        }
      }
      catch (Exception ex)
      {
        Uzen.Hiba(ex.Message);
      }
    }

    private void BiztMentKeszites(int int_id)
    {
      /* Intézmény biztonsági mentési állomány készítése végén azonosító hozzáadva az export mappa stb kinézéséhez */
        fs11_t52.Tablak.FileBeKi fbk = new fs11_t52.Tablak.FileBeKi();
        // Asks for a save location for a backup tied to int_id; an empty file name skips the
        // export.
        fs11_t52.Tablak.FajlAdatok fajlAdatok = fs11_t52.Tablak.FajlUtil.FajlValaszto_SAVE(fs11_t52.Tablak.FajlUtil.KiterjesztesSav, int_id); 

        if (fajlAdatok.FajlNev != string.Empty)
        {
            // After exporting, the resulting path is shown only when BazisExportFajlNev is not
            // empty, with character 13 separating it from the message.
            fbk.BazisExport( int_id,fajlAdatok.EleresiUt, fajlAdatok.FajlNev,fajlAdatok.ShemaNev);
            if (fbk.BazisExportFajlNev != string.Empty)                
                Uzen.Info(@"Az adatállomány az alábbi elérési úton található: " + Convert.ToChar(13)+ fbk.BazisExportFajlNev);  
        }
    }

    #region eseménykezelők
    private void btn_beszur_Click(object sender, System.EventArgs e)
    {
      DB db = new DB();
      // Reads the stored institution's int_id; a result of 0 is taken to mean nothing is stored
      // yet.
      int intid = Altalanos.Konv_int(db.SkalarErtekStrSQL("Select int_id from sta1int group by int_id"));
      if (intid != 0)
      {
          // With no row to insert, the open institution must not be deleted.
          if (dgrd_Intezmenyek.AktSor == null)
          {
              Uzen.Hiba("Hiányzó rekord");
              return;
          }
          // Switching institutions deletes all data of the current one, so the user must confirm.
          if (MessageBox.Show("Biztosan áttér másik intézményre? Ekkor törli a jelenleg megnyitott intézmény minden adatát?", "Figyelemeztetés", MessageBoxButtons.YesNo) == DialogResult.Yes)
          {
              // Deletion is refused while any data table other than the register is open.
              if (Altalanos.AdatTablaNyitva(fomenu))
              {
                  Uzen.Figyelmeztet("Új intézmény választásakor csak a lajstrom lehet nyitva!");
                  return;
              }
              else
              {
                  DialogResult = MessageBox.Show("Kíván biztonsági mentést készíteni az intézmény adatairól?", "Biztonsági mentés", MessageBoxButtons.YesNoCancel);
                  // Cancel aborts. Yes makes a backup before deleting, and No deletes without one.
                  switch (DialogResult)
                  {
                      case DialogResult.Cancel:
                          return;                     
                      default:
                          if (DialogResult == DialogResult.Yes)
                              BiztMentKeszites(intid);
                          // The new institution is inserted only after the old one was deleted
                          // successfully; otherwise the possible inconsistency is reported.
                          if (AdatlapMuveletek.IntezmenyTorles())
                          {
                              BeszurInt();
                          }
                          else
                          {
                              Uzen.Hiba("Az intézmény törlése során hiba lépett fel. Az adatbázis lehet, hogy inkonzisztens lett.");
                          }
                          break;
                  }
                 
              }
          }
      }
      else
      {
          // With no stored institution, the insert runs without confirmation or deletion.
          BeszurInt();
      }
    }

    private void btn_bezar_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    #endregion

    private void dgrd_Intezmenyek_DoubleClick(object sender, System.EventArgs e)
    {
      GridDuplaKatt();
    }

    private void dgrd_Intezmenyek_CurrentCellChanged(object sender, System.EventArgs e)
    {
          // Highlights the whole row of the current cell.
          dgrd_Intezmenyek.Select(dgrd_Intezmenyek.CurrentRowIndex);
    }

    private void dgrd_Intezmenyek_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Recorded for the cell text boxes' double-click check.
      gridMouseDownTime = System.DateTime.Now;
    }
  }
}
