/*
 * Runs the application's main MDI window, which starts only after PrgParameterek.BazisTeszt
 * succeeds. It builds a main menu and a toolbar whose drop-down menus call the same handlers as
 * the main menu. The current institution id is kept in Int_id: IntKodBeallit reads it from the
 * sta1int table at load and after each restore, and deleting the institution sets it to 0.
 * Handlers open child forms, mostly one instance each, through Altalanos.UrlapNyitva and
 * UrlapAtad. Operations that change data end by refreshing the register form through
 * LajstromFrissites. Restores and package receipt offer a backup before they import when an
 * institution id is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using fs11_t52.Ellenorzes;
using fs11_t52.Komponensek;
using fs11_t52.Nyomtatas;
using fs11_t52.Tablak;

namespace fs11_t52
{
	public class frm_Fomenu : Form
	{
		private MainMenu mainMenu1;

		private MenuItem mnuSta;

		private MenuItem mnuLajstrom;

		private MenuItem mnuBiztMent;

		private MenuItem menuItem1;

		private MenuItem mnuBiztMentIndit;

		private MenuItem mnuBiztMentVissza;

		private MenuItem menuItem2;

		private MenuItem menuItem8;

		private MenuItem menuItem12;

		private MenuItem menuItem19;

		private MenuItem menuItem29;

		private MenuItem menuItem35;

		private MenuItem menuItem38;

		private MenuItem menuItem46;

		private MenuItem mnuNyomtat;

		private MenuItem mnuNyomtatEgyAdatlap;

		private MenuItem mnuKilepes;

		private MenuItem menuItem13;

		/// <summary>
		/// Owns imageList1, which is created with this container, so Dispose releases it through
		/// components.
		/// </summary>
		private IContainer components;

		private ImageList imageList1;

		private ToolBarButton tbtn_Lajstrom;

		private ToolBarButton tbtn_sav;

		private ToolBarButton tbtn_trn;

		private ToolBarButton tbtn_Visszatolt;

		private ToolBarButton tbtn_Nyomtatas;

		private ToolBarButton tbtn_Hibavizsgalat;

		private ToolBarButton tbtn_Beallit;

		/// <summary>
		/// Public; the constructor sets its visibility from PrgParameterek.Eszkoztar.
		/// </summary>
		public ToolBar tb_Eszkoztar;

		private MenuItem mnuHibaLista;

		private MenuItem mnuFaSzerkezet;

		private MenuItem mnuEllTeljes;

		private MenuItem mnuTrnFogadas;

		private MenuItem mnuIntTorles;

		private MenuItem mnuAgTorles;

		private MenuItem mnuMegjegyzes;

		private MenuItem mnuAtadSTA;

		private MenuItem mnuAtadOKL;

		private MenuItem mnuVisszaSTA;

		private MenuItem mnuVisszaOKL;

		private MenuItem mnuEllTabla;

		private MenuItem mnuEllAdatlap;

		private MenuItem mnuNyomtatTeljes;

		private MenuItem mnuNyomtatHibaLista;

		private MenuItem mnuNyomtatRovid;

		private MenuItem mnuAdatCsomag;

		private MenuItem mnuEszkozok;

		private MenuItem mnuAblak;

		private MenuItem menuAdatAtadas;

		private MenuItem mnuVizsgalat;

		private MenuItem mnuBeallitasok;

		private MenuItem mnuBeallParam;

		private MenuItem mnuBeallMent;

		private MenuItem mnuSegitseg;

		private MenuItem mnuFelhasznaloi;

		private MenuItem mnuNevjegy;

		private MenuItem mnuTrnFeladas;

		private MenuItem mnuHallgLista;

		private MenuItem mnuVegzLista;

		private ContextMenu ctm_Nyomtatas;

		private MenuItem ctmI_AdatlapNyomtatas;

		private MenuItem CtmI_Teljesintezmeny;

		private MenuItem CtmI_Hibalista;

		private MenuItem CtmI_Roviditesek;

		private ContextMenu ctm_Vizsgalat;

		private MenuItem CtmI_Aktualistablazat;

		private MenuItem CtmI_Adatlap;

		private MenuItem CtmI_Teljes;

		private ContextMenu ctm_Beallitasok;

		private MenuItem CtmI_Parameterek;

		private MenuItem CtmI_Beallitasokmentese;

		private ContextMenu ctm_adatatadas;

		private MenuItem CtmI_Adatcsomagfogadasa;

		private MenuItem CtmI_Biztonsagimentesvisszatoltese;

		private MenuItem CtmI_STAvisszatoltes;

		private MenuItem CtmI_OKLvisszatoltes;

		private ToolBarButton toolBarButton1;

		private ToolBarButton toolBarButton2;

		private ToolBarButton toolBarButton3;

		private ToolBarButton toolBarButton4;

		private ToolBarButton toolBarButton5;

		private ToolBarButton toolBarButton6;

		private ToolBarButton toolBarButton7;

		private ToolBarButton toolBarButton8;

		private MenuItem menuItem3;

		private MenuItem menuItem4;

		private MenuItem mnuAblakLepcsozetes;

		/// <summary>
		/// This item and mnuHallgStatFeltoltSzak, mnuHallgStatFeltoltTag, mnuHallgLista and
		/// mnuVegzLista get Index -1 and empty text in InitializeComponent and are never added to
		/// any menu.
		/// </summary>
		private MenuItem mnuHallgImp;

		private MenuItem mnuHallgStatFeltoltSzak;

		private MenuItem mnuHallgStatFeltoltTag;

		/// <summary>
		/// Starts at -1 and keeps that value until IntKodBeallit finds exactly one sta1int row.
		/// Institution deletion sets it to 0. Handlers compare it with 0 to decide whether to offer
		/// a backup before importing.
		/// </summary>
		private int int_id = -1;

		public int Int_id
		{
			get
			{
				return int_id;
			}
			set
			{
				int_id = value;
			}
		}

		[STAThread]
		private static void Main()
		{
			// If the check returns false, an error message is shown and Main returns without
			// creating the form, so the process ends.
			if (PrgParameterek.BazisTeszt())
			{
				Application.Run(new frm_Fomenu());
				return;
			}
			Uzen.Hiba("A program leáll.");
		}

		public frm_Fomenu()
		{
			InitializeComponent();
			// Must run after InitializeComponent, which is what creates tb_Eszkoztar.
			tb_Eszkoztar.Visible = PrgParameterek.Eszkoztar;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the menu tree by index order: six top-level items, with "-" items acting as
		/// separators. Several items start hidden, so their handlers are reachable only if Visible
		/// is changed. The toolbar holds 15 buttons that alternate separators and action buttons.
		/// The action buttons carry string tags "1" to "7" that the ButtonClick handler switches
		/// on, and the buttons tagged 4 to 7 open drop-down context menus. mnuAblak.MdiList lists
		/// open MDI children under the Ablak menu. Images and the icon come from the form's
		/// resources, and the form is an MDI container that opens maximized.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ResourceManager resourceManager = new ResourceManager(typeof(frm_Fomenu));
			mainMenu1 = new MainMenu();
			mnuSta = new MenuItem();
			mnuLajstrom = new MenuItem();
			menuItem1 = new MenuItem();
			mnuBiztMent = new MenuItem();
			mnuBiztMentIndit = new MenuItem();
			mnuBiztMentVissza = new MenuItem();
			menuItem2 = new MenuItem();
			menuAdatAtadas = new MenuItem();
			mnuAtadSTA = new MenuItem();
			mnuAtadOKL = new MenuItem();
			menuItem19 = new MenuItem();
			mnuVisszaSTA = new MenuItem();
			mnuVisszaOKL = new MenuItem();
			menuItem8 = new MenuItem();
			mnuNyomtat = new MenuItem();
			mnuNyomtatEgyAdatlap = new MenuItem();
			mnuNyomtatTeljes = new MenuItem();
			mnuNyomtatHibaLista = new MenuItem();
			mnuNyomtatRovid = new MenuItem();
			menuItem12 = new MenuItem();
			mnuKilepes = new MenuItem();
			mnuAdatCsomag = new MenuItem();
			mnuTrnFogadas = new MenuItem();
			mnuTrnFeladas = new MenuItem();
			mnuEszkozok = new MenuItem();
			mnuVizsgalat = new MenuItem();
			mnuEllTabla = new MenuItem();
			mnuEllAdatlap = new MenuItem();
			mnuEllTeljes = new MenuItem();
			mnuHibaLista = new MenuItem();
			menuItem29 = new MenuItem();
			mnuFaSzerkezet = new MenuItem();
			menuItem46 = new MenuItem();
			mnuIntTorles = new MenuItem();
			mnuAgTorles = new MenuItem();
			menuItem35 = new MenuItem();
			mnuMegjegyzes = new MenuItem();
			menuItem38 = new MenuItem();
			mnuBeallitasok = new MenuItem();
			mnuBeallParam = new MenuItem();
			mnuBeallMent = new MenuItem();
			mnuAblak = new MenuItem();
			menuItem4 = new MenuItem();
			mnuAblakLepcsozetes = new MenuItem();
			mnuSegitseg = new MenuItem();
			mnuFelhasznaloi = new MenuItem();
			mnuNevjegy = new MenuItem();
			menuItem13 = new MenuItem();
			mnuHallgLista = new MenuItem();
			mnuVegzLista = new MenuItem();
			mnuHallgStatFeltoltSzak = new MenuItem();
			mnuHallgImp = new MenuItem();
			tb_Eszkoztar = new ToolBar();
			toolBarButton1 = new ToolBarButton();
			tbtn_Lajstrom = new ToolBarButton();
			toolBarButton2 = new ToolBarButton();
			tbtn_sav = new ToolBarButton();
			toolBarButton3 = new ToolBarButton();
			tbtn_trn = new ToolBarButton();
			toolBarButton4 = new ToolBarButton();
			tbtn_Visszatolt = new ToolBarButton();
			ctm_adatatadas = new ContextMenu();
			CtmI_Adatcsomagfogadasa = new MenuItem();
			CtmI_Biztonsagimentesvisszatoltese = new MenuItem();
			menuItem3 = new MenuItem();
			CtmI_STAvisszatoltes = new MenuItem();
			CtmI_OKLvisszatoltes = new MenuItem();
			toolBarButton5 = new ToolBarButton();
			tbtn_Nyomtatas = new ToolBarButton();
			ctm_Nyomtatas = new ContextMenu();
			ctmI_AdatlapNyomtatas = new MenuItem();
			CtmI_Teljesintezmeny = new MenuItem();
			CtmI_Hibalista = new MenuItem();
			CtmI_Roviditesek = new MenuItem();
			toolBarButton6 = new ToolBarButton();
			tbtn_Hibavizsgalat = new ToolBarButton();
			ctm_Vizsgalat = new ContextMenu();
			CtmI_Aktualistablazat = new MenuItem();
			CtmI_Adatlap = new MenuItem();
			CtmI_Teljes = new MenuItem();
			toolBarButton7 = new ToolBarButton();
			tbtn_Beallit = new ToolBarButton();
			ctm_Beallitasok = new ContextMenu();
			CtmI_Parameterek = new MenuItem();
			CtmI_Beallitasokmentese = new MenuItem();
			toolBarButton8 = new ToolBarButton();
			imageList1 = new ImageList(components);
			mnuHallgStatFeltoltTag = new MenuItem();
			SuspendLayout();
			mainMenu1.MenuItems.AddRange(new MenuItem[6]
			{
				mnuSta,
				mnuAdatCsomag,
				mnuEszkozok,
				mnuAblak,
				mnuSegitseg,
				menuItem13
			});
			mnuSta.Index = 0;
			mnuSta.MenuItems.AddRange(new MenuItem[9]
			{
				mnuLajstrom,
				menuItem1,
				mnuBiztMent,
				menuItem2,
				menuAdatAtadas,
				menuItem8,
				mnuNyomtat,
				menuItem12,
				mnuKilepes
			});
			mnuSta.Text = "S&TA";
			mnuLajstrom.Index = 0;
			mnuLajstrom.Text = "&Lajstrom";
			mnuLajstrom.Click += new EventHandler(mnuLajstrom_Click);
			menuItem1.Index = 1;
			menuItem1.Text = "-";
			mnuBiztMent.Index = 2;
			mnuBiztMent.MenuItems.AddRange(new MenuItem[2]
			{
				mnuBiztMentIndit,
				mnuBiztMentVissza
			});
			mnuBiztMent.Text = "Biztonsági menté&s";
			mnuBiztMentIndit.Index = 0;
			mnuBiztMentIndit.Text = "Intézmény biztonsági &mentése";
			mnuBiztMentIndit.Click += new EventHandler(mnuBiztMentIndit_Click);
			mnuBiztMentVissza.Index = 1;
			mnuBiztMentVissza.Text = "Hely&reállítás biztonsági mentésből";
			mnuBiztMentVissza.Click += new EventHandler(mnuBiztMentVissza_Click);
			menuItem2.Index = 3;
			menuItem2.Text = "-";
			menuAdatAtadas.Index = 4;
			menuAdatAtadas.MenuItems.AddRange(new MenuItem[5]
			{
				mnuAtadSTA,
				mnuAtadOKL,
				menuItem19,
				mnuVisszaSTA,
				mnuVisszaOKL
			});
			menuAdatAtadas.Text = "A&datátadás";
			mnuAtadSTA.Index = 0;
			mnuAtadSTA.Text = "Adatátadás (T52) &fájlba";
			mnuAtadSTA.Click += new EventHandler(mnuAtadSTA_Click);
			mnuAtadOKL.Index = 1;
			mnuAtadOKL.Text = "Adatátadás (OKL) fáj&lba";
			mnuAtadOKL.Visible = false;
			mnuAtadOKL.Click += new EventHandler(mnuAtadOKL_Click);
			menuItem19.Index = 2;
			menuItem19.Text = "-";
			mnuVisszaSTA.Index = 3;
			mnuVisszaSTA.Text = "Adatáta&dás (T52) visszatöltése fájlból";
			mnuVisszaSTA.Click += new EventHandler(mnuVisszaSTA_Click);
			mnuVisszaOKL.Index = 4;
			mnuVisszaOKL.Text = "Adatáta&dás (OKL) visszatöltése fájlból";
			mnuVisszaOKL.Visible = false;
			mnuVisszaOKL.Click += new EventHandler(mnuVisszaOKL_Click);
			menuItem8.Index = 5;
			menuItem8.Text = "-";
			mnuNyomtat.Index = 6;
			mnuNyomtat.MenuItems.AddRange(new MenuItem[4]
			{
				mnuNyomtatEgyAdatlap,
				mnuNyomtatTeljes,
				mnuNyomtatHibaLista,
				mnuNyomtatRovid
			});
			mnuNyomtat.Text = "&Nyomtatás";
			mnuNyomtatEgyAdatlap.Index = 0;
			mnuNyomtatEgyAdatlap.Text = "&Egy adatlap";
			mnuNyomtatEgyAdatlap.Visible = false;
			mnuNyomtatEgyAdatlap.Click += new EventHandler(mnuNyomtatEgyAdatlap_Click);
			mnuNyomtatTeljes.Index = 1;
			mnuNyomtatTeljes.Text = "Tel&jes Intézmény";
			mnuNyomtatTeljes.Click += new EventHandler(mnuNyomtatTeljes_Click);
			mnuNyomtatHibaLista.Index = 2;
			mnuNyomtatHibaLista.Text = "Hib&alista";
			mnuNyomtatHibaLista.Click += new EventHandler(mnuNyomtatHibaLista_Click);
			mnuNyomtatRovid.Index = 3;
			mnuNyomtatRovid.Text = "&Rövidítések";
			mnuNyomtatRovid.Visible = false;
			mnuNyomtatRovid.Click += new EventHandler(mnuNyomtatRovid_Click);
			menuItem12.Index = 7;
			menuItem12.Text = "-";
			mnuKilepes.Index = 8;
			mnuKilepes.Text = "&Kilépés";
			mnuKilepes.Click += new EventHandler(mnuKilepes_Click);
			mnuAdatCsomag.Index = 1;
			mnuAdatCsomag.MenuItems.AddRange(new MenuItem[2]
			{
				mnuTrnFogadas,
				mnuTrnFeladas
			});
			mnuAdatCsomag.Text = "Adatcso&mag";
			mnuTrnFogadas.Index = 0;
			mnuTrnFogadas.Text = "Adatcsomag &fogadása intézményen belül";
			mnuTrnFogadas.Click += new EventHandler(mnuTrnFogadas_Click);
			mnuTrnFeladas.Index = 1;
			mnuTrnFeladas.Text = "Adatcsomag fela&dása intézményen belül";
			mnuTrnFeladas.Click += new EventHandler(mnuTrnFeladas_Click);
			mnuEszkozok.Index = 2;
			mnuEszkozok.MenuItems.AddRange(new MenuItem[11]
			{
				mnuVizsgalat,
				mnuHibaLista,
				menuItem29,
				mnuFaSzerkezet,
				menuItem46,
				mnuIntTorles,
				mnuAgTorles,
				menuItem35,
				mnuMegjegyzes,
				menuItem38,
				mnuBeallitasok
			});
			mnuEszkozok.Text = "&Eszközök";
			mnuVizsgalat.Index = 0;
			mnuVizsgalat.MenuItems.AddRange(new MenuItem[3]
			{
				mnuEllTabla,
				mnuEllAdatlap,
				mnuEllTeljes
			});
			mnuVizsgalat.Text = "&Vizsgálat";
			mnuEllTabla.Index = 0;
			mnuEllTabla.Text = "Aktuális tá&blázat";
			mnuEllTabla.Click += new EventHandler(mnuEllTabla_Click);
			mnuEllAdatlap.Index = 1;
			mnuEllAdatlap.Text = "Adatla&p";
			mnuEllAdatlap.Click += new EventHandler(mnuEllAdatlap_Click);
			mnuEllTeljes.Index = 2;
			mnuEllTeljes.Text = "&Teljes";
			mnuEllTeljes.Click += new EventHandler(mnuEllTeljes_Click);
			mnuHibaLista.Index = 1;
			mnuHibaLista.Text = "&Hibalista Képernyőre";
			mnuHibaLista.Click += new EventHandler(mnuHibaLista_Click);
			menuItem29.Index = 2;
			menuItem29.Text = "-";
			mnuFaSzerkezet.Index = 3;
			mnuFaSzerkezet.Text = "Sze&rkezet";
			mnuFaSzerkezet.Visible = false;
			mnuFaSzerkezet.Click += new EventHandler(mnuFaSzerkezet_Click);
			menuItem46.Index = 4;
			menuItem46.Text = "-";
			menuItem46.Visible = false;
			mnuIntTorles.Index = 5;
			mnuIntTorles.Text = "Intézmény &teljes törlése";
			mnuIntTorles.Click += new EventHandler(mnuIntTorles_Click);
			mnuAgTorles.Index = 6;
			mnuAgTorles.Text = "Intézményi &ág törlése";
			mnuAgTorles.Visible = false;
			mnuAgTorles.Click += new EventHandler(mnuAgTorles_Click);
			menuItem35.Index = 7;
			menuItem35.Text = "-";
			mnuMegjegyzes.Index = 8;
			mnuMegjegyzes.Text = "&Megjegyzés";
			mnuMegjegyzes.Visible = false;
			mnuMegjegyzes.Click += new EventHandler(mnuMegjegyzes_Click);
			menuItem38.Index = 9;
			menuItem38.Text = "-";
			menuItem38.Visible = false;
			mnuBeallitasok.Index = 10;
			mnuBeallitasok.MenuItems.AddRange(new MenuItem[2]
			{
				mnuBeallParam,
				mnuBeallMent
			});
			mnuBeallitasok.Text = "&Beállítások";
			mnuBeallParam.Index = 0;
			mnuBeallParam.Text = "&Paraméterek";
			mnuBeallParam.Click += new EventHandler(mnuBeallParam_Click);
			mnuBeallMent.Index = 1;
			mnuBeallMent.Text = "Beállítások men&tése";
			mnuBeallMent.Click += new EventHandler(mnuBeallMent_Click);
			mnuAblak.Index = 3;
			mnuAblak.MdiList = true;
			mnuAblak.MenuItems.AddRange(new MenuItem[2]
			{
				menuItem4,
				mnuAblakLepcsozetes
			});
			mnuAblak.Text = "&Ablak";
			menuItem4.Index = 0;
			menuItem4.Text = "-";
			mnuAblakLepcsozetes.Index = 1;
			mnuAblakLepcsozetes.Text = "Lépcsőzetes elrendezés";
			mnuAblakLepcsozetes.Click += new EventHandler(mnuAblakLepcsozetes_Click);
			mnuSegitseg.Index = 4;
			mnuSegitseg.MenuItems.AddRange(new MenuItem[2]
			{
				mnuFelhasznaloi,
				mnuNevjegy
			});
			mnuSegitseg.Text = "Segítsé&g";
			mnuFelhasznaloi.Index = 0;
			mnuFelhasznaloi.Text = "&Felhasználói Kéziköny";
			mnuFelhasznaloi.Visible = false;
			mnuFelhasznaloi.Click += new EventHandler(mnuFelhasznaloi_Click);
			mnuNevjegy.Index = 1;
			mnuNevjegy.Text = "Né&vjegy";
			mnuNevjegy.Click += new EventHandler(mnuNevjegy_Click);
			menuItem13.Index = 5;
			menuItem13.Text = "Teszt";
			menuItem13.Visible = false;
			mnuHallgLista.Index = -1;
			mnuHallgLista.Text = "";
			mnuVegzLista.Index = -1;
			mnuVegzLista.Text = "";
			mnuHallgStatFeltoltSzak.Index = -1;
			mnuHallgStatFeltoltSzak.Text = "";
			mnuHallgImp.Index = -1;
			mnuHallgImp.Text = "";
			tb_Eszkoztar.Appearance = ToolBarAppearance.Flat;
			tb_Eszkoztar.Buttons.AddRange(new ToolBarButton[15]
			{
				toolBarButton1,
				tbtn_Lajstrom,
				toolBarButton2,
				tbtn_sav,
				toolBarButton3,
				tbtn_trn,
				toolBarButton4,
				tbtn_Visszatolt,
				toolBarButton5,
				tbtn_Nyomtatas,
				toolBarButton6,
				tbtn_Hibavizsgalat,
				toolBarButton7,
				tbtn_Beallit,
				toolBarButton8
			});
			tb_Eszkoztar.ButtonSize = new Size(32, 32);
			tb_Eszkoztar.Cursor = Cursors.Hand;
			tb_Eszkoztar.DropDownArrows = true;
			tb_Eszkoztar.ImageList = imageList1;
			tb_Eszkoztar.Location = new Point(0, 0);
			tb_Eszkoztar.Name = "tb_Eszkoztar";
			tb_Eszkoztar.ShowToolTips = true;
			tb_Eszkoztar.Size = new Size(656, 44);
			tb_Eszkoztar.TabIndex = 1;
			tb_Eszkoztar.Tag = "";
			tb_Eszkoztar.ButtonClick += new ToolBarButtonClickEventHandler(tb_Eszkoztar_ButtonClick);
			toolBarButton1.Style = ToolBarButtonStyle.Separator;
			tbtn_Lajstrom.ImageIndex = 0;
			tbtn_Lajstrom.Tag = "1";
			tbtn_Lajstrom.ToolTipText = "Lajstom megnyitása";
			toolBarButton2.Style = ToolBarButtonStyle.Separator;
			tbtn_sav.ImageIndex = 1;
			tbtn_sav.Tag = "2";
			tbtn_sav.ToolTipText = "Biztonsági mentés";
			toolBarButton3.Style = ToolBarButtonStyle.Separator;
			tbtn_trn.ImageIndex = 2;
			tbtn_trn.Tag = "3";
			tbtn_trn.ToolTipText = "Adatcsomag átadása";
			toolBarButton4.Style = ToolBarButtonStyle.Separator;
			tbtn_Visszatolt.DropDownMenu = ctm_adatatadas;
			tbtn_Visszatolt.ImageIndex = 3;
			tbtn_Visszatolt.Style = ToolBarButtonStyle.DropDownButton;
			tbtn_Visszatolt.Tag = "4";
			tbtn_Visszatolt.ToolTipText = "Visszatöltések";
			ctm_adatatadas.MenuItems.AddRange(new MenuItem[5]
			{
				CtmI_Adatcsomagfogadasa,
				CtmI_Biztonsagimentesvisszatoltese,
				menuItem3,
				CtmI_STAvisszatoltes,
				CtmI_OKLvisszatoltes
			});
			CtmI_Adatcsomagfogadasa.Index = 0;
			CtmI_Adatcsomagfogadasa.Text = "Adatcsomag Fogadása";
			CtmI_Adatcsomagfogadasa.Click += new EventHandler(CtmI_Adatcsomagfogadasa_Click);
			CtmI_Biztonsagimentesvisszatoltese.Index = 1;
			CtmI_Biztonsagimentesvisszatoltese.Text = "Biztonsági Mentés Visszatöltése";
			CtmI_Biztonsagimentesvisszatoltese.Click += new EventHandler(CtmI_Biztonsagimentesvisszatoltese_Click);
			menuItem3.Index = 2;
			menuItem3.Text = "-";
			CtmI_STAvisszatoltes.Index = 3;
			CtmI_STAvisszatoltes.Text = "Adatátadás (T52) visszatöltése fájlból";
			CtmI_STAvisszatoltes.Click += new EventHandler(CtmI_STAvisszatoltes_Click);
			CtmI_OKLvisszatoltes.Index = 4;
			CtmI_OKLvisszatoltes.Text = "Adatátadás (OKL) visszatöltése fájlból";
			CtmI_OKLvisszatoltes.Visible = false;
			CtmI_OKLvisszatoltes.Click += new EventHandler(CtmI_OKLvisszatoltes_Click);
			toolBarButton5.Style = ToolBarButtonStyle.Separator;
			tbtn_Nyomtatas.DropDownMenu = ctm_Nyomtatas;
			tbtn_Nyomtatas.ImageIndex = 4;
			tbtn_Nyomtatas.Style = ToolBarButtonStyle.DropDownButton;
			tbtn_Nyomtatas.Tag = "5";
			tbtn_Nyomtatas.ToolTipText = "Nyomtatások";
			ctm_Nyomtatas.MenuItems.AddRange(new MenuItem[4]
			{
				ctmI_AdatlapNyomtatas,
				CtmI_Teljesintezmeny,
				CtmI_Hibalista,
				CtmI_Roviditesek
			});
			ctmI_AdatlapNyomtatas.Index = 0;
			ctmI_AdatlapNyomtatas.Text = "Egy adatlap";
			ctmI_AdatlapNyomtatas.Visible = false;
			ctmI_AdatlapNyomtatas.Click += new EventHandler(ctmI_AdatlapNyomtatas_Click);
			CtmI_Teljesintezmeny.Index = 1;
			CtmI_Teljesintezmeny.Text = "Teljes Intézmény";
			CtmI_Teljesintezmeny.Click += new EventHandler(CtmI_Teljesintezmeny_Click);
			CtmI_Hibalista.Index = 2;
			CtmI_Hibalista.Text = "Hibalista";
			CtmI_Hibalista.Click += new EventHandler(CtmI_Hibalista_Click);
			CtmI_Roviditesek.Index = 3;
			CtmI_Roviditesek.Text = "Rövidítések";
			CtmI_Roviditesek.Visible = false;
			CtmI_Roviditesek.Click += new EventHandler(CtmI_Roviditesek_Click);
			toolBarButton6.Style = ToolBarButtonStyle.Separator;
			tbtn_Hibavizsgalat.DropDownMenu = ctm_Vizsgalat;
			tbtn_Hibavizsgalat.ImageIndex = 5;
			tbtn_Hibavizsgalat.Style = ToolBarButtonStyle.DropDownButton;
			tbtn_Hibavizsgalat.Tag = "6";
			tbtn_Hibavizsgalat.ToolTipText = "Hibavizsgálatok";
			ctm_Vizsgalat.MenuItems.AddRange(new MenuItem[3]
			{
				CtmI_Aktualistablazat,
				CtmI_Adatlap,
				CtmI_Teljes
			});
			CtmI_Aktualistablazat.Index = 0;
			CtmI_Aktualistablazat.Text = "Aktuális táblázat";
			CtmI_Aktualistablazat.Click += new EventHandler(CtmI_Aktualistablazat_Click);
			CtmI_Adatlap.Index = 1;
			CtmI_Adatlap.Text = "Adatlap";
			CtmI_Adatlap.Click += new EventHandler(CtmI_Adatlap_Click);
			CtmI_Teljes.Index = 2;
			CtmI_Teljes.Text = "Teljes";
			CtmI_Teljes.Click += new EventHandler(CtmI_Teljes_Click);
			toolBarButton7.Style = ToolBarButtonStyle.Separator;
			tbtn_Beallit.DropDownMenu = ctm_Beallitasok;
			tbtn_Beallit.ImageIndex = 6;
			tbtn_Beallit.Style = ToolBarButtonStyle.DropDownButton;
			tbtn_Beallit.Tag = "7";
			tbtn_Beallit.ToolTipText = "Beállítások";
			ctm_Beallitasok.MenuItems.AddRange(new MenuItem[2]
			{
				CtmI_Parameterek,
				CtmI_Beallitasokmentese
			});
			CtmI_Parameterek.Index = 0;
			CtmI_Parameterek.Text = "Paraméterek";
			CtmI_Parameterek.Click += new EventHandler(CtmI_Parameterek_Click);
			CtmI_Beallitasokmentese.Index = 1;
			CtmI_Beallitasokmentese.Text = "Beállítások mentése";
			CtmI_Beallitasokmentese.Click += new EventHandler(CtmI_Beallitasokmentese_Click);
			toolBarButton8.Style = ToolBarButtonStyle.Separator;
			imageList1.ColorDepth = ColorDepth.Depth24Bit;
			imageList1.ImageSize = new Size(32, 32);
			imageList1.ImageStream = (ImageListStreamer)resourceManager.GetObject("imageList1.ImageStream");
			imageList1.TransparentColor = Color.Transparent;
			mnuHallgStatFeltoltTag.Index = -1;
			mnuHallgStatFeltoltTag.Text = "";
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(656, 273);
			base.Controls.Add(tb_Eszkoztar);
			base.Icon = (Icon)resourceManager.GetObject("$this.Icon");
			base.IsMdiContainer = true;
			base.Menu = mainMenu1;
			base.Name = "frm_Fomenu";
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "Felsőoktatási Statisztika";
			base.WindowState = FormWindowState.Maximized;
			base.Load += new EventHandler(frm_Fomenu_Load);
			ResumeLayout(false);
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
			// 16 is the Win32 WM_CLOSE message. Passing it to the base only on "Yes" means that
			// answering "No" drops the message and the window stays open. This covers the window's
			// close button and the Kilépés menu item, whose Close() call also raises this message.
			case 16:
				if (MessageBox.Show(this, "Biztosan kilép a programból?", "Kilépés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					base.WndProc(ref m);
				}
				break;
			default:
				base.WndProc(ref m);
				break;
			}
		}

		private void frm_Fomenu_Load(object sender, EventArgs e)
		{
			// The title set in InitializeComponent is replaced here by the program name.
			Text = Altalanos.PrgNev;
			// The institution id must be set before the register opens, because child forms and
			// later handlers read Int_id.
			IntKodBeallit();
			mnuLajstrom_Click(sender, e);
		}

		public void IntKodBeallit()
		{
			DB dB = new DB();
			try
			{
				// The outcome depends on the row count. Zero rows opens the institution picker
				// modally, unless it is already open. One row sets Int_id. More than one row
				// reports a corrupt database and leaves Int_id unchanged. The table is not read
				// again after the picker closes, so on the zero-row path this method does not set
				// Int_id.
				DataTable dataTable = dB.ListaStrSql("select int_id from sta1int");
				if (dataTable.Rows.Count == 0 && !Altalanos.UrlapNyitva(this, "frm_IntValaszto"))
				{
					frm_IntValaszto frm_IntValaszto = new frm_IntValaszto(1, null, this);
					frm_IntValaszto.ShowDialog(this);
				}
				if (dataTable.Rows.Count == 1)
				{
					Int_id = (int)dataTable.Rows[0]["int_id"];
				}
				else if (dataTable.Rows.Count > 1)
				{
					Uzen.Hiba("Hibás adatállomány!");
				}
			}
			catch (Exception ex)
			{
				// Any database or cast failure is reported as a message and is not rethrown, so
				// the caller carries on with the old Int_id.
				Uzen.Hiba(ex.Message);
			}
		}

		public void LajstromFrissites(bool intValasztas)
		{
			// Does nothing when the register is not open. The flag is passed unchanged to the
			// register's ListaFeltoltes.
			Form form = Altalanos.UrlapAtad(this, "frm_Lajstrom");
			if (form != null)
			{
				((frm_Lajstrom)form).ListaFeltoltes(intValasztas);
			}
		}

		public void HibaListaBezaras()
		{
			// Closing an open error list first keeps it from showing results that a new check
			// would replace.
			Form form = Altalanos.UrlapAtad(this, "frm_HibaLista");
			if (form != null)
			{
				form.Close();
			}
		}

		private void tb_Eszkoztar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// The button Tag strings are converted to ints. Tags 1 to 3 run their menu handlers
			// with null arguments. Tags 4 to 7 match no case, because those buttons do their work
			// through their drop-down menus.
			switch (Altalanos.Konv_int(e.Button.Tag))
			{
			case 1:
				mnuLajstrom_Click(null, null);
				break;
			case 2:
				mnuBiztMentIndit_Click(null, null);
				break;
			case 3:
				mnuTrnFeladas_Click(null, null);
				break;
			}
		}

		private void mnuKilepes_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void mnuLajstrom_Click(object sender, EventArgs e)
		{
			// Single instance: if the register is already open it is brought forward instead of a
			// second copy being created.
			if (Altalanos.UrlapNyitva(this, "frm_Lajstrom"))
			{
				Altalanos.UrlapAtad(this, "frm_Lajstrom").Select();
				return;
			}
			frm_Lajstrom frm_Lajstrom = new frm_Lajstrom();
			frm_Lajstrom.MdiParent = this;
			frm_Lajstrom.Show();
		}

		private void mnuFaSzerkezet_Click(object sender, EventArgs e)
		{
			if (Altalanos.UrlapNyitva(this, "frm_FaSzerkezet"))
			{
				// Unlike the register, a second request for this view is refused with a message
				// and does not bring the open view forward.
				Uzen.Info("A szerkezet nézet csak 1 példányban nyitható");
				return;
			}
			frm_FaSzerkezet frm_FaSzerkezet = new frm_FaSzerkezet();
			frm_FaSzerkezet.MdiParent = this;
			frm_FaSzerkezet.Show();
		}

		private void mnuEllTeljes_Click(object sender, EventArgs e)
		{
			// Order matters. The old error list is closed, the summaries are recomputed in the
			// database, and only then does the modal check dialog run over the fresh data.
			HibaListaBezaras();
			Osszesitesek osszesitesek = new Osszesitesek();
			osszesitesek.OsszesitesBazisban(Int_id, -1, "");
			frm_VizsgFolyamat frm_VizsgFolyamat = new frm_VizsgFolyamat(Int_id, this);
			frm_VizsgFolyamat.ShowDialog(this);
			// Hibatlan is tested before Megszakitas, so a check reported both clean and cancelled
			// counts as clean. The final branch opens the error list as an MDI child before the
			// message box is shown.
			if (frm_VizsgFolyamat.Vizsgalat.Hibatlan)
			{
				Uzen.Info("A vizsgálat nem talált hibát.");
			}
			else if (frm_VizsgFolyamat.Vizsgalat.Megszakitas)
			{
				Uzen.Figyelmeztet("A vizsgálat megszakítva.");
			}
			else
			{
				mnuHibaLista_Click(sender, e);
				Uzen.Info("A vizsgálat hibákat talált.");
			}
			// Runs after all three outcomes, so the register shows the state left by the check.
			LajstromFrissites(false);
		}

		public void mnuHibaLista_Click(object sender, EventArgs e)
		{
			if (Altalanos.UrlapNyitva(this, "frm_HibaLista"))
			{
				Uzen.Info("A Hibalista csak 1 példányban nyitható");
				return;
			}
			// An empty first argument opens the on-screen error list. The transfer handlers pass a
			// file extension instead and show the list modally.
			frm_HibaLista frm_HibaLista = new frm_HibaLista(string.Empty, Int_id, this);
			frm_HibaLista.MdiParent = this;
			frm_HibaLista.Show();
		}

		private void mnuBiztMentIndit_Click(object sender, EventArgs e)
		{
			// Any answer other than No, including closing the box, goes on to the backup.
			if (MessageBox.Show("Biztosan elkészíti az intézmény biztonsági mentését?", "Biztonsági mentés", MessageBoxButtons.YesNo) != DialogResult.No)
			{
				BiztMentKeszites();
			}
		}

		private void BiztMentKeszites()
		{
			FileBeKi fileBeKi = new FileBeKi();
			FajlAdatok fajlAdatok = FajlUtil.FajlValaszto_SAVE(FajlUtil.KiterjesztesSav, Int_id);
			// An empty file name from the save dialog skips the export.
			if (fajlAdatok.FajlNev != string.Empty)
			{
				fileBeKi.BazisExport(Int_id, fajlAdatok.EleresiUt, fajlAdatok.FajlNev, fajlAdatok.ShemaNev);
				// The path message is shown only when the export reports a non-empty output name.
				// '\r' puts that path on its own line.
				if (fileBeKi.BazisExportFajlNev != string.Empty)
				{
					Uzen.Info("Az adatállomány az alábbi elérési úton található: " + '\r' + fileBeKi.BazisExportFajlNev);
				}
			}
		}

		private void mnuBiztMentVissza_Click(object sender, EventArgs e)
		{
			// Restoring replaces the whole base, so nothing but the register may stay open. More
			// than one owned or MDI child form is refused outright. Only visible owned forms count:
			// Mono keeps each closed message box among the owned forms.
			if (base.OwnedForms.Count((Form f) => f.Visible) + base.MdiChildren.Length > 1)
			{
				Uzen.Info("Biztonsági mentés visszatöltésekor csak a Lajstrom lehet nyitva!");
				return;
			}
			// With the check above, only two states pass: nothing open, or the register alone.
			// Examples: register plus error list makes 2, which the first check refuses; a lone
			// Megjegyzés window makes 1 but is not the register, which this check refuses.
			if (base.OwnedForms.Count((Form f) => f.Visible) + base.MdiChildren.Length > 0 && !Altalanos.UrlapNyitva(this, "frm_Lajstrom"))
			{
				Uzen.Info("Biztonsági mentés visszatöltésekor csak a Lajstrom lehet nyitva!");
				return;
			}
			// The backup offer is skipped when no institution is loaded (int_id -1 or 0). Yes
			// makes a backup and continues, Cancel aborts, and No continues without a backup.
			if (int_id > 0)
			{
				base.DialogResult = MessageBox.Show("A kiválasztott művelet elött kíván biztonsági mentést készíteni az intézmény adatairól?", "Biztonsági mentés", MessageBoxButtons.YesNoCancel);
				switch (base.DialogResult)
				{
				case DialogResult.Yes:
					BiztMentKeszites();
					break;
				case DialogResult.Cancel:
					return;
				}
			}
			FileBeKi fileBeKi = new FileBeKi();
			FajlAdatok fajlAdatok = FajlUtil.FajlValaszto_OPEN(FajlUtil.KiterjesztesSav, isIntezmenyFileval: true);
			// The import runs only when a file was chosen. The follow-up steps run only if
			// BazisImport returns true.
			if (fajlAdatok.FajlNev != string.Empty && fileBeKi.BazisImport(fajlAdatok.EleresiUt, fajlAdatok.FajlNev, fajlAdatok.ShemaNev))
			{
				// The restored data may hold a different institution, so Int_id is read again.
				// Then the register is opened or selected and refilled.
				IntKodBeallit();
				mnuLajstrom_Click(null, null);
				LajstromFrissites(intValasztas: false);
				Uzen.Info("Az adatimportálás befejeződött.");
			}
		}

		/// <summary>
		/// Unlike the restore handlers, this one has no check on which forms are open before
		/// importing.
		/// </summary>
		private void mnuTrnFogadas_Click(object sender, EventArgs e)
		{
			if (int_id > 0)
			{
				base.DialogResult = MessageBox.Show("Adatcsomag fogadása elött kíván biztonsági mentést készíteni az intézmény adatairól?", "Biztonsági mentés", MessageBoxButtons.YesNoCancel);
				switch (base.DialogResult)
				{
				case DialogResult.Yes:
					BiztMentKeszites();
					break;
				case DialogResult.Cancel:
					return;
				}
			}
			FileBeKi fileBeKi = new FileBeKi();
			FajlAdatok fajlAdatok = FajlUtil.FajlValaszto_OPEN(FajlUtil.KiterjesztesTrn, isIntezmenyFileval: true);
			// TrnImport gets no schema name, unlike BazisImport. Only the register is refreshed
			// afterwards; Int_id is not read again.
			if (fajlAdatok.FajlNev != string.Empty && fileBeKi.TrnImport(fajlAdatok.EleresiUt, fajlAdatok.FajlNev))
			{
				LajstromFrissites(intValasztas: false);
			}
		}

		private void mnuIntTorles_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Biztosan törli az intézmény minden adatát?", "Figyelemeztetés", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Deletion is refused while any data sheet is open, and this is checked only after
				// the first confirmation.
				if (Altalanos.AdatTablaNyitva(this))
				{
					Uzen.Figyelmeztet("Intézmény törlése elött zárjon be minden megnyitott adatlapot");
					return;
				}
				base.DialogResult = MessageBox.Show("Intézményi adatok törlése elött kíván biztonsági mentést készíteni az intézmény adatairól?", "Biztonsági mentés", MessageBoxButtons.YesNoCancel);
				switch (base.DialogResult)
				{
				case DialogResult.Yes:
					BiztMentKeszites();
					break;
				case DialogResult.Cancel:
					return;
				case DialogResult.No:
					break;
				}
				// On success Int_id becomes 0, so later import handlers skip the backup offer
				// until IntKodBeallit finds a single institution again. On failure Int_id is left
				// unchanged.
				if (AdatlapMuveletek.IntezmenyTorles())
				{
					Uzen.Info("Az intézmény törlése befejeződött.");
					Int_id = 0;
					LajstromFrissites(intValasztas: false);
				}
				else
				{
					Uzen.Hiba("Az intézmény törlése során hiba lépett fel. Az adatbázis lehet, hogy inkonzisztens lett.");
				}
			}
		}

		private void mnuAgTorles_Click(object sender, EventArgs e)
		{
			// Branch deletion works from the register's current selection, so without an open
			// register the user is only told to select a starting sheet there.
			Form form = Altalanos.UrlapAtad(this, "frm_Lajstrom");
			if (form != null)
			{
				((frm_Lajstrom)form).AgTorles();
			}
			else
			{
				Uzen.Hiba("Ág törléséhez a Lajstromon jelöljön ki egy adatlapot a törlendő ág kezdőpontjaként!");
			}
		}

		private void mnuMegjegyzes_Click(object sender, EventArgs e)
		{
			if (Altalanos.UrlapNyitva(this, "frm_Megjegyzes"))
			{
				Uzen.Info("A Megjegyzés ablak csak 1 példányban nyitható");
				return;
			}
			frm_Megjegyzes frm_Megjegyzes = new frm_Megjegyzes();
			frm_Megjegyzes.MdiParent = this;
			frm_Megjegyzes.Show();
		}

		private void mnuTrnFeladas_Click(object sender, EventArgs e)
		{
			// Sending a package likewise uses the register's selected sheet as the root of the
			// branch to send.
			Form form = Altalanos.UrlapAtad(this, "frm_Lajstrom");
			if (form != null)
			{
				((frm_Lajstrom)form).TrnKuldes();
			}
			else
			{
				Uzen.Hiba("Adatcsomag feladáshoz a Lajstromon jelöljön ki egy adatlapot a feladandó ág kezdőpontjaként!");
			}
		}

		private void mnuEllTabla_Click(object sender, EventArgs e)
		{
			// Only an active fixed-table child can be checked; any other active child, or none, is
			// rejected.
			if (!(base.ActiveMdiChild is frm_FixTabla))
			{
				Uzen.Hiba("Jelöljön ki egy táblát az ellenőrzéshez");
				return;
			}
			if (base.ActiveMdiChild is frm_FixTabla)
			{
				((frm_FixTabla)base.ActiveMdiChild).TablaEllenorzes();
			}
			LajstromFrissites(intValasztas: false);
		}

		private void mnuEllAdatlap_Click(object sender, EventArgs e)
		{
			// Any Frm_StaAlap child passes this guard, but only frm_sta1int and frm_sta2kar are
			// dispatched. For other subtypes only the register refresh below runs.
			if (!(base.ActiveMdiChild is Frm_StaAlap))
			{
				Uzen.Hiba("Jelöljön ki egy adatlapot az ellenőrzéshez");
				return;
			}
			if (base.ActiveMdiChild is frm_sta1int)
			{
				((frm_sta1int)base.ActiveMdiChild).btn_LapVizsgalat_Click(null, null);
			}
			else if (base.ActiveMdiChild is frm_sta2kar)
			{
				((frm_sta2kar)base.ActiveMdiChild).btn_LapVizsgalat_Click(null, null);
			}
			LajstromFrissites(intValasztas: false);
		}

		private void mnuNevjegy_Click(object sender, EventArgs e)
		{
			if (Altalanos.UrlapNyitva(this, "frm_Nevjegy"))
			{
				Uzen.Info("A Névjegy ablak csak 1 példányban nyitható");
				return;
			}
			frm_Nevjegy frm_Nevjegy = new frm_Nevjegy();
			// Shown modally, so the single-instance check above can match only when the dialog was
			// opened from somewhere else.
			frm_Nevjegy.ShowDialog(this);
		}

		private void mnuBeallParam_Click(object sender, EventArgs e)
		{
			if (Altalanos.UrlapNyitva(this, "frm_Beallitas"))
			{
				Uzen.Info("A beállítás ablak csak 1 példányban nyitható");
				return;
			}
			frm_Beallitas frm_Beallitas = new frm_Beallitas();
			frm_Beallitas.ShowDialog(this);
		}

		private void mnuBeallMent_Click(object sender, EventArgs e)
		{
			// The '\r' pairs break the prompt into lines. The leading spaces roughly center the
			// first line.
			if (MessageBox.Show(this, "             Biztosan elmenti a jelenlegi beállításokat?" + '\r' + '\r' + "(Ha a mentést választja, akkor a jelenleg beállított színekkel," + '\r' + " mentési és vizsgálati beálításokkal indul a program !)", "Beállítások mentése", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Adatmentes reports success as a bool, which picks the message shown.
				if (PrgParameterek.Adatmentes())
				{
					Uzen.Info("A beállítások mentése befejeződött.");
				}
				else
				{
					Uzen.Hiba("A beállítások mentése során hiba lépett fel.");
				}
			}
		}

		private void mnuAtadSTA_Click(object sender, EventArgs e)
		{
			// Follows the same sequence as the full check: close the error list, recompute
			// summaries, run the check dialog. There is no clean-result branch, so unless the
			// check was cancelled the error list opens modally with the T52 extension, even when
			// no errors were found.
			if (MessageBox.Show("Biztosan elindítja az adatátadást (" + FajlUtil.KiterjesztesT52 + ")?", "Adatátadás", MessageBoxButtons.YesNo) != DialogResult.No)
			{
				HibaListaBezaras();
				Osszesitesek osszesitesek = new Osszesitesek();
				osszesitesek.OsszesitesBazisban(Int_id, -1, "");
				frm_VizsgFolyamat frm_VizsgFolyamat = new frm_VizsgFolyamat(Int_id, this);
				frm_VizsgFolyamat.ShowDialog(this);
				if (!frm_VizsgFolyamat.Vizsgalat.Megszakitas)
				{
					frm_HibaLista frm_HibaLista = new frm_HibaLista(FajlUtil.KiterjesztesT52, Int_id, this);
					frm_HibaLista.ShowDialog(this);
				}
				else
				{
					Uzen.Figyelmeztet("A vizsgálat megszakítva.");
				}
				LajstromFrissites(intValasztas: false);
			}
		}

		private void mnuAtadOKL_Click(object sender, EventArgs e)
		{
			// Same flow as the T52 transfer but with the OKL extension. Its menu item starts
			// hidden.
			if (MessageBox.Show("Biztosan elindítja az adatátadást (" + FajlUtil.KiterjesztesOkl + ")?", "Adatátadás", MessageBoxButtons.YesNo) != DialogResult.No)
			{
				HibaListaBezaras();
				Osszesitesek osszesitesek = new Osszesitesek();
				osszesitesek.OsszesitesBazisban(Int_id, -1, "");
				frm_VizsgFolyamat frm_VizsgFolyamat = new frm_VizsgFolyamat(Int_id, this);
				frm_VizsgFolyamat.ShowDialog(this);
				if (!frm_VizsgFolyamat.Vizsgalat.Megszakitas)
				{
					frm_HibaLista frm_HibaLista = new frm_HibaLista(FajlUtil.KiterjesztesOkl, Int_id, this);
					frm_HibaLista.ShowDialog(this);
				}
				else
				{
					Uzen.Figyelmeztet("A vizsgálat megszakítva.");
				}
				LajstromFrissites(intValasztas: false);
			}
		}

		private void mnuVisszaSTA_Click(object sender, EventArgs e)
		{
			// Same open-form rules, backup offer and post-import steps as the backup restore, but
			// the file picker filters on the T52 extension.
			if (base.OwnedForms.Count((Form f) => f.Visible) + base.MdiChildren.Length > 1)
			{
				Uzen.Info("T52 állomány visszatöltésekor csak a Lajstrom lehet nyitva!");
				return;
			}
			if (base.OwnedForms.Count((Form f) => f.Visible) + base.MdiChildren.Length > 0 && !Altalanos.UrlapNyitva(this, "frm_Lajstrom"))
			{
				Uzen.Info("T52 állomány visszatöltésekor csak a Lajstrom lehet nyitva!");
				return;
			}
			if (int_id > 0)
			{
				base.DialogResult = MessageBox.Show("T52 állomány visszatöltése elött kíván biztonsági mentést készíteni az intézmény adatairól?", "Biztonsági mentés", MessageBoxButtons.YesNoCancel);
				switch (base.DialogResult)
				{
				case DialogResult.Yes:
					BiztMentKeszites();
					break;
				case DialogResult.Cancel:
					return;
				}
			}
			FileBeKi fileBeKi = new FileBeKi();
			FajlAdatok fajlAdatok = FajlUtil.FajlValaszto_OPEN(FajlUtil.KiterjesztesT52, isIntezmenyFileval: true);
			if (fajlAdatok.FajlNev != string.Empty && fileBeKi.BazisImport(fajlAdatok.EleresiUt, fajlAdatok.FajlNev, fajlAdatok.ShemaNev))
			{
				IntKodBeallit();
				mnuLajstrom_Click(null, null);
				LajstromFrissites(intValasztas: false);
				Uzen.Info("Az adatimportálás befejeződött.");
			}
		}

		private void mnuVisszaOKL_Click(object sender, EventArgs e)
		{
			// Mirror of the T52 restore using the OKL extension. Its main and context menu items
			// start hidden.
			if (base.OwnedForms.Count((Form f) => f.Visible) + base.MdiChildren.Length > 1)
			{
				Uzen.Info("OKL állomány visszatöltésekor csak a Lajstrom lehet nyitva!");
				return;
			}
			if (base.OwnedForms.Count((Form f) => f.Visible) + base.MdiChildren.Length > 0 && !Altalanos.UrlapNyitva(this, "frm_Lajstrom"))
			{
				Uzen.Info("OKL állomány visszatöltésekor csak a Lajstrom lehet nyitva!");
				return;
			}
			if (int_id > 0)
			{
				base.DialogResult = MessageBox.Show("OKL állomány visszatöltése elött kíván biztonsági mentést készíteni az intézmény adatairól?", "Biztonsági mentés", MessageBoxButtons.YesNoCancel);
				switch (base.DialogResult)
				{
				case DialogResult.Yes:
					BiztMentKeszites();
					break;
				case DialogResult.Cancel:
					return;
				}
			}
			FileBeKi fileBeKi = new FileBeKi();
			FajlAdatok fajlAdatok = FajlUtil.FajlValaszto_OPEN(FajlUtil.KiterjesztesOkl, isIntezmenyFileval: true);
			if (fajlAdatok.FajlNev != string.Empty && fileBeKi.BazisImport(fajlAdatok.EleresiUt, fajlAdatok.FajlNev, fajlAdatok.ShemaNev))
			{
				IntKodBeallit();
				mnuLajstrom_Click(null, null);
				LajstromFrissites(intValasztas: false);
				Uzen.Info("Az adatimportálás befejeződött.");
			}
		}

		private void mnuNyomtatEgyAdatlap_Click(object sender, EventArgs e)
		{
			// Unlike most child forms, this one has no single-instance check, so every click opens
			// another copy.
			frm_AdatlapNyomtatas frm_AdatlapNyomtatas = new frm_AdatlapNyomtatas();
			frm_AdatlapNyomtatas.MdiParent = this;
			frm_AdatlapNyomtatas.Show();
		}

		public void mnuNyomtatHibaLista_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Biztosan kinyomtatja az aktuális hibalistát?", "Nyomtatás", MessageBoxButtons.YesNo) != DialogResult.No)
			{
				// The print call's bool result picks the success or error message.
				if (NyomtatasHivasok.HibaListaNyomtas(Int_id))
				{
					Uzen.Info("A hibalista nyomtatása befejeződött.");
				}
				else
				{
					Uzen.Hiba("A hibalista nyomtatása során hiba lépett fel!");
				}
			}
		}

		private void mnuNyomtatRovid_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Biztosan kinyomtatja a programban használt rövidítések listáját?", "Nyomtatás", MessageBoxButtons.YesNo) != DialogResult.No)
			{
				if (NyomtatasHivasok.RoviditesNyomtas())
				{
					Uzen.Info("A rövidítések nyomtatása befejeződött.");
				}
				else
				{
					Uzen.Hiba("A rövidítések nyomtatása során hiba lépett fel!");
				}
			}
		}

		private void mnuNyomtatTeljes_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Biztosan kinyomtatja az intézmény minden tábláját?", "Teljes intézmény nyomtatása", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// No result is reported here. Any feedback comes from IntezmenyNyomtatas, which
				// gets this form as its argument.
				NyomtatasHivasok.IntezmenyNyomtatas(this);
			}
		}

		private void ctmI_AdatlapNyomtatas_Click(object sender, EventArgs e)
		{
			// Each context-menu handler from here on forwards its arguments to the main-menu
			// handler with the same action, so both entry points behave the same.
			mnuNyomtatEgyAdatlap_Click(sender, e);
		}

		private void CtmI_Teljesintezmeny_Click(object sender, EventArgs e)
		{
			mnuNyomtatTeljes_Click(sender, e);
		}

		private void CtmI_Hibalista_Click(object sender, EventArgs e)
		{
			mnuNyomtatHibaLista_Click(sender, e);
		}

		private void CtmI_Roviditesek_Click(object sender, EventArgs e)
		{
			mnuNyomtatRovid_Click(sender, e);
		}

		private void CtmI_Aktualistablazat_Click(object sender, EventArgs e)
		{
			mnuEllTabla_Click(sender, e);
		}

		private void CtmI_Adatlap_Click(object sender, EventArgs e)
		{
			mnuEllAdatlap_Click(sender, e);
		}

		private void CtmI_Teljes_Click(object sender, EventArgs e)
		{
			mnuEllTeljes_Click(sender, e);
		}

		private void CtmI_Parameterek_Click(object sender, EventArgs e)
		{
			mnuBeallParam_Click(sender, e);
		}

		private void CtmI_Beallitasokmentese_Click(object sender, EventArgs e)
		{
			mnuBeallMent_Click(sender, e);
		}

		private void CtmI_Adatcsomagfogadasa_Click(object sender, EventArgs e)
		{
			mnuTrnFogadas_Click(sender, e);
		}

		private void CtmI_Biztonsagimentesvisszatoltese_Click(object sender, EventArgs e)
		{
			mnuBiztMentVissza_Click(sender, e);
		}

		private void CtmI_STAvisszatoltes_Click(object sender, EventArgs e)
		{
			mnuVisszaSTA_Click(sender, e);
		}

		private void CtmI_OKLvisszatoltes_Click(object sender, EventArgs e)
		{
			mnuVisszaOKL_Click(sender, e);
		}

		private void mnuAblakLepcsozetes_Click(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.Cascade);
		}

		private void mnuFelhasznaloi_Click(object sender, EventArgs e)
		{
			// Builds the manual's path from the program folder with a literal backslash separator.
			string fileName = Altalanos.PrgHely + "\\kézikönyv_2006.pdf";
			ProcessStartInfo startInfo = new ProcessStartInfo(fileName);
			// Starting a document by file name relies on the shell opening it with its associated
			// viewer. Nothing here catches an exception from Process.Start, such as when the file
			// is missing.
			Process.Start(startInfo);
		}
	}
}
