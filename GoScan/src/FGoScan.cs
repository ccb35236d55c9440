/*
 * Runs a desktop scanning station around one TWAIN ActiveX control. The constructor registers the
 * control, fills the scanner list, and makes sure a staging folder under TEMP and the image and
 * hot folders exist. Picking a scanner opens its source, applies fixed defaults and probes its
 * color, feeder, duplex and orientation support. The scan button acquires pages, and PostScan
 * hands them to SaveImageFull(), which writes a master TIFF, can split it at pages carrying the
 * cover-sheet barcode, writes field XML, then moves files from the staging folder to ImageDir with
 * receipts and optional FTP upload. A timer feeds dropped TIF and PDF files through
 * SaveImageFull(string) on the same path. Staging folder, cover-sheet values, ClientInfo and menu
 * check marks are state shared by all these steps.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace GoScan
{
	/// <summary>
	/// Summary description for FGoScan.
	/// </summary>
	public class FGoScan : System.Windows.Forms.Form
	{
		/// <summary>
		/// The path is relative, so AuditLog appends to a file in the process's current working
		/// directory on every logged message.
		/// </summary>
		private const string AUDIT_FILE = "AuditLog.txt";
		private const int BS = 8;
		private const int SP = 32;
		/// <summary>
		/// These strings become keys and IVs through ASCII encoding, so their character count sets
		/// the byte length: 32 characters give a 256-bit Rijndael key and 16 characters give the
		/// 128-bit IV the default block size needs.
		/// </summary>
		private const string unencryptKey = "ENCRYPTION-KEY-PLACEHOLDER-32CH!";
		private const string unencryptIV = "IV-PLACEHOLDER16";
		private const string decryptKey = "DECRYPTION-KEY-PLACEHOLDER-32CH!";
		private const string decryptIV = "IV-PLACEHOLDER16";
		private System.Windows.Forms.ImageList imglstScan;
		private System.Windows.Forms.ListBox lbStatus;
		private System.Windows.Forms.PictureBox pbScan;
		private System.Windows.Forms.Panel pnlScan;
		private System.Windows.Forms.Label lblUpload;
		private System.Windows.Forms.ProgressBar pbUploadStatus;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblScanners;
		private System.Windows.Forms.PictureBox pbLogo;
		private System.Windows.Forms.ComboBox cboScanners;
		private System.Windows.Forms.LinkLabel lnklblHelp;
		private System.Windows.Forms.ToolTip ttipBrightness;
		private System.Windows.Forms.Label lblInProgress;
		private System.Windows.Forms.MainMenu gslMenu;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miImageDir;
		private System.Windows.Forms.FolderBrowserDialog fbImageDir;
		private System.Windows.Forms.Timer tmrAlnenix;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.Timer tmrHouseKeeping;
		private System.Windows.Forms.MenuItem miEdit;
		private System.Windows.Forms.MenuItem miScannerSettings;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem miCoverSheet;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miUpdate;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.MenuItem miExport;
		private System.Windows.Forms.FolderBrowserDialog fbHotFolder;
		private System.Windows.Forms.Timer tmrHotFolder;
		private System.Windows.Forms.TextBox txtPageCount;
		private System.Windows.Forms.Label lblPageCount;
		private System.Windows.Forms.MenuItem miHotFolder;
		private System.Windows.Forms.MenuItem miFTPServer;
		private System.Windows.Forms.MenuItem miFTPOn;
		private System.Windows.Forms.MenuItem miFTPOff;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem miFTPSettings;
		private System.Windows.Forms.MenuItem miHFOn;
		private System.Windows.Forms.MenuItem miHFOff;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem miHFDir;
		private StatusStrip ssGoScan;
		private ToolStripStatusLabel tsHF;
		private ToolStripStatusLabel tsXMIT;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem miHFSettings;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Incremented once for each image PostScan reports with flag 0; only the log line reads
		/// it.
		/// </summary>
		private int iImgCountInSession;
		/// <summary>
		/// Set by cboScanners_SelectedIndexChanged; pbScan_Click refuses to acquire while it is
		/// false.
		/// </summary>
		private bool bScannerSelected;
		private string m_sProductName;
		/// <summary>
		/// Staging folder. Every output is written here first and later moved to ImageDir, and
		/// SaveImageFull sweeps whole file types out of it, so files left from an earlier run leave
		/// with the next batch.
		/// </summary>
		private string m_sTmpZone;
		private string TmpZone
		{
			set { m_sTmpZone = value; }
			get { return m_sTmpZone; }
		}
		/// <summary>
		/// Barcode text chosen in the cover-sheet dialog; a page whose decoded barcode equals it
		/// starts a new sub-document.
		/// </summary>
		private string m_sStaticBC;
		private AxVSTWAINLib.AxVintaSoftTwain VSTwain1;
		private System.Windows.Forms.ToolStripDropDownButton hfToggle;
		private System.Windows.Forms.ToolStripMenuItem tsmiHFOn;
		private System.Windows.Forms.ToolStripMenuItem tsmiHFOff;
		private System.Windows.Forms.ToolStripDropDownButton ftpToggle;
		private System.Windows.Forms.ToolStripMenuItem tsmiFTPOn;
		private System.Windows.Forms.ToolStripMenuItem tsmiFTPOff;
		private System.Windows.Forms.MenuItem miDES;
		private System.Windows.Forms.MenuItem miDESOn;
		private System.Windows.Forms.MenuItem miDESOff;

		/// <summary>
		/// The values index the sTypes array in SaveImageFull(string), so XML (2) selects the
		/// "*.xml" pattern; the order must match that array.
		/// </summary>
		private enum EXT { TIF, PDF, XML };
		/// <summary>
		/// The values are image indexes in imglstScan (0 up, 1 down, 2 disabled), so they must stay
		/// in the image list's order.
		/// </summary>
		private enum eScanButtonModes { BUTTON_UP, BUTTON_DOWN, BUTTON_DISABLED };
		/// <summary>
		/// Supplies folder paths, FTP settings and every user-facing message string; folder changes
		/// are written back with PersistINI.
		/// </summary>
		private CIni	oIni = new CIni();
		/// <summary>
		/// Holds the persisted page counter against its maximum and builds output file names
		/// through SerializeImageFileName.
		/// </summary>
		private CDsn	oDsn = new CDsn();
		private CSettings oSettings = new CSettings();
		private CClient	ClientInfo = new CClient();
		/// <summary>
		/// Kept for the form's lifetime, so settings chosen in the dialog survive between openings;
		/// ScannerCheck writes the device's capability flags into it.
		/// </summary>
		private FDeviceSettings devSet	= new FDeviceSettings();
		/// <summary>
		/// Kept for the form's lifetime; its threshold and polling interval are read by the
		/// hot-folder timer code.
		/// </summary>
		private FHotFolderSettings hfs	= new FHotFolderSettings();
		/// <summary>
		/// Filled from the cover-sheet dialog. Its values, in key order, are the XML element names,
		/// and the k-th value is paired with the k-th barcode counted from the split page (in the
		/// hot-folder path, the k-th distinct one).
		/// </summary>
		private SortedList			FieldInfo = new SortedList();
		/// <summary>
		/// Maps a device page-size code (key) to its display string (value). InvokeScanner turns
		/// the string chosen in devSet back into the code through this list.
		/// </summary>
		private SortedList			slPageSizes = new SortedList();
		//-----------------------------------------------------------------
		/// <summary>
		/// Default Constructor for GoScan App
		/// </summary>
		//-----------------------------------------------------------------
		public FGoScan()
		{
			//
			// Required for Windows Form Designer support
			//			
			InitializeComponent();

			// Used both for the staging folder name and for the About dialog caption.
			m_sProductName = "GoScan";

			// Register Twain with Application - Exit if unable to do so
			if(RegisterTwain() == -1)
				Application.Exit();
			// Setup Local Zone - Used for various temporary local file transactions, images, receipts, etc..
			TmpZone = Environment.GetEnvironmentVariable("TEMP") + "\\" + m_sProductName;
			// The staging folder is TEMP plus "\GoScan". It is created here, before anything
			// writes to it.
			if(!Directory.Exists(TmpZone))
			{
				AuditLog("Creating temporary directory", false);
				Directory.CreateDirectory(TmpZone);
			}
			// Due to corporate policies, drive letters are never certain - this ensures fail-proof access to file destination and also ensures we stay local to machine!
			string sTmpDrive = oIni.ImageDir.Substring(0, 3);
			// The first three characters of ImageDir, for example "D:\", are compared with the
			// machine's drive roots. When none match, that prefix is swapped for "C:\" in both
			// ImageDir and HotFolder, so "Q:\Scans" on a machine with only C: becomes "C:\Scans".
			bool fStatus = QualifyDriveLetter(sTmpDrive);
			if(!fStatus)
			{
				oIni.ImageDir = oIni.ImageDir.Replace(sTmpDrive, "C:\\");
				oIni.HotFolder = oIni.HotFolder.Replace(sTmpDrive, "C:\\");
			}
			// mkdir logs and swallows creation errors, so an unusable folder only shows up later,
			// when files are moved into it.
			mkdir(oIni.ImageDir);
			mkdir(oIni.HotFolder);

			// Presizes the list to the number of page sizes the settings object declares.
			slPageSizes.Capacity = oSettings.MAX_PAGE_SIZES;
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">bool</param>
		//-----------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FGoScan));
			this.imglstScan = new System.Windows.Forms.ImageList(this.components);
			this.lbStatus = new System.Windows.Forms.ListBox();
			this.pbScan = new System.Windows.Forms.PictureBox();
			this.pnlScan = new System.Windows.Forms.Panel();
			this.lblUpload = new System.Windows.Forms.Label();
			this.pbUploadStatus = new System.Windows.Forms.ProgressBar();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblScanners = new System.Windows.Forms.Label();
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.cboScanners = new System.Windows.Forms.ComboBox();
			this.lnklblHelp = new System.Windows.Forms.LinkLabel();
			this.ttipBrightness = new System.Windows.Forms.ToolTip(this.components);
			this.lblInProgress = new System.Windows.Forms.Label();
			this.gslMenu = new System.Windows.Forms.MainMenu(this.components);
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miImageDir = new System.Windows.Forms.MenuItem();
			this.miHotFolder = new System.Windows.Forms.MenuItem();
			this.miHFOn = new System.Windows.Forms.MenuItem();
			this.miHFOff = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.miHFDir = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.miHFSettings = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miFTPServer = new System.Windows.Forms.MenuItem();
			this.miFTPOn = new System.Windows.Forms.MenuItem();
			this.miFTPOff = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.miFTPSettings = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.miEdit = new System.Windows.Forms.MenuItem();
			this.miScannerSettings = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miCoverSheet = new System.Windows.Forms.MenuItem();
			this.miExport = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miUpdate = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.fbImageDir = new System.Windows.Forms.FolderBrowserDialog();
			this.tmrAlnenix = new System.Windows.Forms.Timer(this.components);
			this.tmrHouseKeeping = new System.Windows.Forms.Timer(this.components);
			this.txtPageCount = new System.Windows.Forms.TextBox();
			this.lblPageCount = new System.Windows.Forms.Label();
			this.fbHotFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.tmrHotFolder = new System.Windows.Forms.Timer(this.components);
			this.ssGoScan = new System.Windows.Forms.StatusStrip();
			this.tsHF = new System.Windows.Forms.ToolStripStatusLabel();
			this.hfToggle = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmiHFOn = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHFOff = new System.Windows.Forms.ToolStripMenuItem();
			this.tsXMIT = new System.Windows.Forms.ToolStripStatusLabel();
			this.ftpToggle = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmiFTPOn = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFTPOff = new System.Windows.Forms.ToolStripMenuItem();
			this.VSTwain1 = new AxVSTWAINLib.AxVintaSoftTwain();
			this.miDES = new System.Windows.Forms.MenuItem();
			this.miDESOn = new System.Windows.Forms.MenuItem();
			this.miDESOff = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pbScan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
			this.ssGoScan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.VSTwain1)).BeginInit();
			this.SuspendLayout();
			// 
			// imglstScan
			// 
			this.imglstScan.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstScan.ImageStream")));
			this.imglstScan.TransparentColor = System.Drawing.Color.Transparent;
			this.imglstScan.Images.SetKeyName(0, "");
			this.imglstScan.Images.SetKeyName(1, "");
			this.imglstScan.Images.SetKeyName(2, "");
			// 
			// lbStatus
			// 
			this.lbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbStatus.HorizontalScrollbar = true;
			this.lbStatus.ItemHeight = 15;
			this.lbStatus.Location = new System.Drawing.Point(467, 173);
			this.lbStatus.Name = "lbStatus";
			this.lbStatus.ScrollAlwaysVisible = true;
			this.lbStatus.Size = new System.Drawing.Size(313, 229);
			this.lbStatus.TabIndex = 2;
			// 
			// pbScan
			// 
			this.pbScan.Image = ((System.Drawing.Image)(resources.GetObject("pbScan.Image")));
			this.pbScan.Location = new System.Drawing.Point(167, 230);
			this.pbScan.Name = "pbScan";
			this.pbScan.Size = new System.Drawing.Size(201, 200);
			this.pbScan.TabIndex = 91;
			this.pbScan.TabStop = false;
			this.pbScan.Click += new System.EventHandler(this.pbScan_Click);
			this.pbScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbScan_MouseDown);
			this.pbScan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbScan_MouseUp);
			// 
			// pnlScan
			// 
			this.pnlScan.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlScan.Location = new System.Drawing.Point(453, 157);
			this.pnlScan.Name = "pnlScan";
			this.pnlScan.Size = new System.Drawing.Size(10, 304);
			this.pnlScan.TabIndex = 90;
			// 
			// lblUpload
			// 
			this.lblUpload.Location = new System.Drawing.Point(467, 414);
			this.lblUpload.Name = "lblUpload";
			this.lblUpload.Size = new System.Drawing.Size(89, 16);
			this.lblUpload.TabIndex = 89;
			this.lblUpload.Text = "Upload Progress";
			// 
			// pbUploadStatus
			// 
			this.pbUploadStatus.Location = new System.Drawing.Point(467, 431);
			this.pbUploadStatus.Name = "pbUploadStatus";
			this.pbUploadStatus.Size = new System.Drawing.Size(313, 23);
			this.pbUploadStatus.TabIndex = 88;
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(467, 157);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(89, 16);
			this.lblStatus.TabIndex = 87;
			this.lblStatus.Text = "System Status";
			// 
			// lblScanners
			// 
			this.lblScanners.Location = new System.Drawing.Point(17, 160);
			this.lblScanners.Name = "lblScanners";
			this.lblScanners.Size = new System.Drawing.Size(105, 16);
			this.lblScanners.TabIndex = 86;
			this.lblScanners.Text = "Available Scanners";
			// 
			// pbLogo
			// 
			this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
			this.pbLogo.Location = new System.Drawing.Point(192, 12);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(401, 88);
			this.pbLogo.TabIndex = 74;
			this.pbLogo.TabStop = false;
			// 
			// cboScanners
			// 
			this.cboScanners.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboScanners.Items.AddRange(new object[] {
															 "Select a scanner"});
			this.cboScanners.Location = new System.Drawing.Point(128, 157);
			this.cboScanners.Name = "cboScanners";
			this.cboScanners.Size = new System.Drawing.Size(315, 21);
			this.cboScanners.TabIndex = 1;
			this.cboScanners.SelectedIndexChanged += new System.EventHandler(this.cboScanners_SelectedIndexChanged);
			// 
			// lnklblHelp
			// 
			this.lnklblHelp.Location = new System.Drawing.Point(701, 16);
			this.lnklblHelp.Name = "lnklblHelp";
			this.lnklblHelp.Size = new System.Drawing.Size(67, 16);
			this.lnklblHelp.TabIndex = 92;
			this.lnklblHelp.TabStop = true;
			this.lnklblHelp.Text = "Online Help";
			this.lnklblHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblHelp_LinkClicked);
			// 
			// lblInProgress
			// 
			this.lblInProgress.ForeColor = System.Drawing.Color.Red;
			this.lblInProgress.Location = new System.Drawing.Point(562, 414);
			this.lblInProgress.Name = "lblInProgress";
			this.lblInProgress.Size = new System.Drawing.Size(136, 15);
			this.lblInProgress.TabIndex = 95;
			this.lblInProgress.Text = "In Progress - please wait!";
			this.lblInProgress.Visible = false;
			// 
			// gslMenu
			// 
			this.gslMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.miFile,
																					this.miEdit,
																					this.miHelp});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miImageDir,
																				   this.miHotFolder,
																				   this.menuItem1,
																				   this.miFTPServer,
																				   this.miDES,
																				   this.menuItem4,
																				   this.miExit});
			this.miFile.Text = "&File";
			// 
			// miImageDir
			// 
			this.miImageDir.Checked = true;
			this.miImageDir.Index = 0;
			this.miImageDir.Text = "&Image Directory";
			this.miImageDir.Click += new System.EventHandler(this.miImageDir_Click);
			// 
			// miHotFolder
			// 
			this.miHotFolder.Index = 1;
			this.miHotFolder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.miHFOn,
																						this.miHFOff,
																						this.menuItem6,
																						this.miHFDir,
																						this.menuItem7,
																						this.miHFSettings});
			this.miHotFolder.Text = "Hot Folder";
			// 
			// miHFOn
			// 
			this.miHFOn.Index = 0;
			this.miHFOn.Text = "On";
			this.miHFOn.Click += new System.EventHandler(this.tsmiHFOn_Click);
			// 
			// miHFOff
			// 
			this.miHFOff.Checked = true;
			this.miHFOff.DefaultItem = true;
			this.miHFOff.Index = 1;
			this.miHFOff.Text = "Off";
			this.miHFOff.Click += new System.EventHandler(this.tsmiHFOff_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "-";
			// 
			// miHFDir
			// 
			this.miHFDir.Index = 3;
			this.miHFDir.Text = "Directory";
			this.miHFDir.Click += new System.EventHandler(this.miHFDir_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 4;
			this.menuItem7.Text = "-";
			// 
			// miHFSettings
			// 
			this.miHFSettings.Index = 5;
			this.miHFSettings.Text = "Settings";
			this.miHFSettings.Click += new System.EventHandler(this.miHFSettings_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// miFTPServer
			// 
			this.miFTPServer.Index = 3;
			this.miFTPServer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.miFTPOn,
																						this.miFTPOff,
																						this.menuItem5,
																						this.miFTPSettings});
			this.miFTPServer.Text = "FTP Server";
			// 
			// miFTPOn
			// 
			this.miFTPOn.Index = 0;
			this.miFTPOn.Text = "On";
			this.miFTPOn.Click += new System.EventHandler(this.tsmiFTPOn_Click);
			// 
			// miFTPOff
			// 
			this.miFTPOff.Checked = true;
			this.miFTPOff.DefaultItem = true;
			this.miFTPOff.Index = 1;
			this.miFTPOff.Text = "Off";
			this.miFTPOff.Click += new System.EventHandler(this.tsmiFTPOff_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// miFTPSettings
			// 
			this.miFTPSettings.Index = 3;
			this.miFTPSettings.Text = "Settings";
			this.miFTPSettings.Click += new System.EventHandler(this.miFTPSettings_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 5;
			this.menuItem4.Text = "-";
			// 
			// miExit
			// 
			this.miExit.Index = 6;
			this.miExit.Text = "E&xit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// miEdit
			// 
			this.miEdit.Index = 1;
			this.miEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miScannerSettings,
																				   this.menuItem2,
																				   this.miCoverSheet,
																				   this.miExport});
			this.miEdit.Text = "&Edit";
			// 
			// miScannerSettings
			// 
			this.miScannerSettings.Enabled = false;
			this.miScannerSettings.Index = 0;
			this.miScannerSettings.Text = "Scanner Settings";
			this.miScannerSettings.Click += new System.EventHandler(this.miScannerSettings_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// 
			// miCoverSheet
			// 
			this.miCoverSheet.Index = 2;
			this.miCoverSheet.Text = "Coversheet";
			this.miCoverSheet.Click += new System.EventHandler(this.miCoverSheet_Click);
			// 
			// miExport
			// 
			this.miExport.Enabled = false;
			this.miExport.Index = 3;
			this.miExport.Text = "Export Types";
			// 
			// miHelp
			// 
			this.miHelp.Index = 2;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miUpdate,
																				   this.menuItem3,
																				   this.miAbout});
			this.miHelp.Text = "Help";
			// 
			// miUpdate
			// 
			this.miUpdate.Enabled = false;
			this.miUpdate.Index = 0;
			this.miUpdate.Text = "Update";
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// miAbout
			// 
			this.miAbout.Index = 2;
			this.miAbout.Text = "About";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// tmrAlnenix
			// 
			this.tmrAlnenix.Interval = 2500;
			this.tmrAlnenix.Tick += new System.EventHandler(this.tmrAlnenix_Tick);
			// 
			// txtPageCount
			// 
			this.txtPageCount.Location = new System.Drawing.Point(405, 181);
			this.txtPageCount.MaxLength = 4;
			this.txtPageCount.Name = "txtPageCount";
			this.txtPageCount.Size = new System.Drawing.Size(38, 20);
			this.txtPageCount.TabIndex = 99;
			this.txtPageCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageCount_KeyPress);
			// 
			// lblPageCount
			// 
			this.lblPageCount.BackColor = System.Drawing.SystemColors.Window;
			this.lblPageCount.Location = new System.Drawing.Point(17, 184);
			this.lblPageCount.Name = "lblPageCount";
			this.lblPageCount.Size = new System.Drawing.Size(382, 17);
			this.lblPageCount.TabIndex = 98;
			this.lblPageCount.Text = "Number of sheets to scan (Leave blank to skip validation):";
			// 
			// tmrHotFolder
			// 
			this.tmrHotFolder.Interval = 3000;
			this.tmrHotFolder.Tick += new System.EventHandler(this.tmrHotFolder_Tick);
			// 
			// ssGoScan
			// 
			this.ssGoScan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					  this.tsHF,
																					  this.hfToggle,
																					  this.tsXMIT,
																					  this.ftpToggle});
			this.ssGoScan.Location = new System.Drawing.Point(0, 523);
			this.ssGoScan.Name = "ssGoScan";
			this.ssGoScan.Size = new System.Drawing.Size(792, 22);
			this.ssGoScan.TabIndex = 100;
			// 
			// tsHF
			// 
			this.tsHF.Name = "tsHF";
			this.tsHF.Size = new System.Drawing.Size(62, 17);
			this.tsHF.Text = "Hot-Folder:";
			// 
			// hfToggle
			// 
			this.hfToggle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.hfToggle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.hfToggle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							  this.tsmiHFOn,
																							  this.tsmiHFOff});
			this.hfToggle.Image = ((System.Drawing.Image)(resources.GetObject("hfToggle.Image")));
			this.hfToggle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.hfToggle.Name = "hfToggle";
			this.hfToggle.Size = new System.Drawing.Size(36, 20);
			this.hfToggle.Text = "Off";
			// 
			// tsmiHFOn
			// 
			this.tsmiHFOn.Name = "tsmiHFOn";
			this.tsmiHFOn.Size = new System.Drawing.Size(152, 22);
			this.tsmiHFOn.Text = "On";
			this.tsmiHFOn.Click += new System.EventHandler(this.tsmiHFOn_Click);
			// 
			// tsmiHFOff
			// 
			this.tsmiHFOff.Checked = true;
			this.tsmiHFOff.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiHFOff.Name = "tsmiHFOff";
			this.tsmiHFOff.Size = new System.Drawing.Size(152, 22);
			this.tsmiHFOff.Text = "Off";
			this.tsmiHFOff.Click += new System.EventHandler(this.tsmiHFOff_Click);
			// 
			// tsXMIT
			// 
			this.tsXMIT.Name = "tsXMIT";
			this.tsXMIT.Size = new System.Drawing.Size(89, 17);
			this.tsXMIT.Text = "File transmission:";
			// 
			// ftpToggle
			// 
			this.ftpToggle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ftpToggle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							   this.tsmiFTPOn,
																							   this.tsmiFTPOff});
			this.ftpToggle.Image = ((System.Drawing.Image)(resources.GetObject("ftpToggle.Image")));
			this.ftpToggle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ftpToggle.Name = "ftpToggle";
			this.ftpToggle.Size = new System.Drawing.Size(36, 20);
			this.ftpToggle.Text = "Off";
			this.ftpToggle.ToolTipText = "Off";
			// 
			// tsmiFTPOn
			// 
			this.tsmiFTPOn.Name = "tsmiFTPOn";
			this.tsmiFTPOn.Size = new System.Drawing.Size(152, 22);
			this.tsmiFTPOn.Text = "On";
			this.tsmiFTPOn.Click += new System.EventHandler(this.tsmiFTPOn_Click);
			// 
			// tsmiFTPOff
			// 
			this.tsmiFTPOff.Checked = true;
			this.tsmiFTPOff.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiFTPOff.Name = "tsmiFTPOff";
			this.tsmiFTPOff.Size = new System.Drawing.Size(152, 22);
			this.tsmiFTPOff.Text = "Off";
			this.tsmiFTPOff.Click += new System.EventHandler(this.tsmiFTPOff_Click);
			// 
			// VSTwain1
			// 
			this.VSTwain1.Enabled = true;
			this.VSTwain1.Location = new System.Drawing.Point(704, 73);
			this.VSTwain1.Name = "VSTwain1";
			this.VSTwain1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("VSTwain1.OcxState")));
			this.VSTwain1.Size = new System.Drawing.Size(34, 34);
			this.VSTwain1.TabIndex = 101;
			this.VSTwain1.PostScan += new AxVSTWAINLib._IVintaSoftTwainEvents_PostScanEventHandler(this.VSTwain1_PostScan);
			// 
			// miDES
			// 
			this.miDES.Index = 4;
			this.miDES.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.miDESOn,
																				  this.miDESOff});
			this.miDES.Text = "Data Encryption";
			// 
			// miDESOn
			// 
			this.miDESOn.Index = 0;
			this.miDESOn.Text = "On";
			// 
			// miDESOff
			// 
			this.miDESOff.Checked = true;
			this.miDESOff.Index = 1;
			this.miDESOff.Text = "Off";
			// 
			// FGoScan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(792, 545);
			this.Controls.Add(this.VSTwain1);
			this.Controls.Add(this.ssGoScan);
			this.Controls.Add(this.txtPageCount);
			this.Controls.Add(this.lblPageCount);
			this.Controls.Add(this.lblInProgress);
			this.Controls.Add(this.pbScan);
			this.Controls.Add(this.pnlScan);
			this.Controls.Add(this.lblUpload);
			this.Controls.Add(this.pbUploadStatus);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.lblScanners);
			this.Controls.Add(this.pbLogo);
			this.Controls.Add(this.cboScanners);
			this.Controls.Add(this.lnklblHelp);
			this.Controls.Add(this.lbStatus);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.gslMenu;
			this.Name = "FGoScan";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GoScan - Simple, Smart, Secure";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FGoScan_KeyDown);
			this.Load += new System.EventHandler(this.FGoScan_Load);
			((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
			this.ssGoScan.ResumeLayout(false);
			this.ssGoScan.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.VSTwain1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		//-----------------------------------------------------------------
		/// <summary>
		/// The main entry point for GoScan
		/// </summary>
		//-----------------------------------------------------------------
		[STAThread]
		static void Main(string[] args) 
		{
				// Command-line arguments are not read.
				Application.Run(new FGoScan());
		}

		//-----------------------------------------------------------------
		/// <summary>
		/// Verifies drive/path passed exists on system.
		/// </summary>
		/// <param name="sDrive">Drive specified on configuration file.</param>
		/// <returns></returns> Returns boolean to save or reset drive specified.
		//-----------------------------------------------------------------
		private bool QualifyDriveLetter(string sDrive)
		{
			// Stays false unless a drive root begins the configured prefix: "C:\" on Windows, "/"
			// where the only root is "/". The test is ordinal and case-sensitive, so "c:\" in the
			// configuration does not match "C:\" and gets rewritten.
			bool fSaveDrive = false;
			// Get list of drives on machine
			DriveInfo[] drives = DriveInfo.GetDrives();
			AuditLog(drives.Length.ToString() + " Drive(s) detected on system.", false);
			// Loop through to see if we get a match
			for(int x = 0; x < drives.Length; x++)
			{
				if(sDrive.StartsWith(drives[x].RootDirectory.Name, StringComparison.Ordinal))
				{
					fSaveDrive = true;
				}
			}
			// Return
			return fSaveDrive;
		}

		//-----------------------------------------------------------------
		private void mkdir(string sDir)
		{
			// Creates the folder only when it is missing; a failure is only logged.
			if(!Directory.Exists(sDir))
			{
				AuditLog("Creating " + sDir + " directory", false);
				try
				{
					Directory.CreateDirectory(sDir);
				}
				catch
				{
					AuditLog("Directory creation failed!", false);
				}
				
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Validate number of images scanned thus far...
		/// </summary>
		//-----------------------------------------------------------------
		private void FGoScan_Load(object sender, System.EventArgs e)
		{
			// The stored page count is loaded before the limit test. Application.Exit does not
			// return from this handler, so the remaining setup below still runs while the form
			// closes.
			oDsn.GetCrippledCount();
			if(CheckCrippledCount())
			{
				Application.Exit();
			}
			
			// Initialize help link
			lnklblHelp.Links[0].LinkData = oIni.HelpURL;

			// Select default scanner - if only one available, use that as default - if none! - Inform and exit!
			cboScanners.SelectedIndex = (cboScanners.Items.Count == 2) ? 1 : 0;
			// Item 0 is the "Select a scanner" entry. Two items mean exactly one device, which
			// gets auto-selected; one item means RegisterTwain added none.
			if(cboScanners.Items.Count == 1)
			{
				MessageBox.Show(oIni.sNoDevicesExplicit, oIni.sCriticalError, 
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Exit application if no scanners are present..
				Application.Exit();
			}
			// Initialize Client Information collection
			ClientInfo.SequenceNumber = 1;
			// Batch and sequence numbers feed SerializeImageFileName for every output name;
			// nothing in this form changes them after this point.
			ClientInfo.BatchID = 1001;

			// Initialize Imaage Directory Information
			fbImageDir.SelectedPath = oIni.ImageDir;
			// Initialize Hot-Folder Information
			fbHotFolder.SelectedPath = oIni.HotFolder;
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Determines and sets if threshold is configurable for device
		/// </summary>
		//-----------------------------------------------------------------
		private bool ThresholdCapability()
		{
			// Returns whether the device supports the capability written below. When it does, that
			// capability is set to the single value 100; InitScannerSettings ignores the result.
			bool fStatus = false;
			// Set our capability for checks
			VSTwain1.capability = 4387;
			if(VSTwain1.IsCapSupported() != 0)
			{
				fStatus = true;
				// Set threshold value
				VSTwain1.capType = VSTWAINLib.enumCapType.ctValue;
				VSTwain1.capValue = 100;
				VSTwain1.SetCap();
			}			
			return fStatus;
		}

		//-----------------------------------------------------------------
		/// <summary>
		/// Register Twain Driver and initialize selectable list with devices
		/// </summary>
		//-----------------------------------------------------------------
		private int RegisterTwain()
		{
			// Returns 0 on success and -1 when StartDevice, Register or source enumeration fails.
			// Each failure clears the log before writing its message. Sources are added after the
			// placeholder item, so combo index equals source index plus one.
			int iStat = 0;

			string regCode;
			regCode =		"VSTWAIN-REGISTRATION-CODE-PLACEHOLDER";
			VSTwain1.appProductName = oIni.sAppName;
			if(VSTwain1.StartDevice() == 1)
			{
				// Register Twain Device
				if(VSTwain1.Register("Sample Licensee","licensee@mail.example", regCode) == 1)
				{
					if(VSTwain1.sourcesCount > 0)
					{
						// The format string receives the device count as its first argument.
						AuditLog(string.Format(oIni.sDevicesFound, VSTwain1.sourcesCount), false);
						cboScanners.BeginUpdate();
						for(int i = 0 ; i < VSTwain1.sourcesCount ; i++)
						{
							cboScanners.Items.Add(VSTwain1.GetSourceProductName(i));
						}
						cboScanners.EndUpdate();
						// Selecting the placeholder raises SelectedIndexChanged, which resets
						// devSet and logs the must-select prompt.
						cboScanners.SelectedIndex = 0;
					}
					else
					{
						iStat = -1;
						AuditLog(oIni.sNoDevices, true);
					}
				}
				else
				{
					iStat = -1;
					AuditLog(oIni.sTwainRegErr, true);
				}
			}
			else
			{
				iStat = -1;
				AuditLog(oIni.sDeviceErr, true);
			}
			return iStat;
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Initialize Scanner device to fit our environemt
		/// </summary>
		//-----------------------------------------------------------------
		private void InitScannerSettings()
		{
			// Applies the station's fixed defaults to the opened source. An exception from any
			// property skips all later settings, including oSettings.InitSettings, and is only
			// logged.
			try
			{				
				// Disable UI
				VSTwain1.showUI = 0;
				// Disable Device after scanning is complete
				VSTwain1.disableAfterAcquire = 1;
				// Set upper limit (without user modification) to 100 scanned images
				VSTwain1.maxImages = oSettings.MAX_IMAGES;
				// Set default units of measure to inches
				VSTwain1.unitOfMeasure = VSTWAINLib.enumUnitOfMeasure.umInches;
				// Set buffer cleaning to on
				VSTwain1.autoCleanBuffer = 1;
				// Enable MultiPage Tiff Compression
				VSTwain1.tiffMultiPage = 1;
				// Set Tiff Compression type
				VSTwain1.tiffCompression = VSTWAINLib.enumTiffCompression.tcTiffG4;
				// Enable Black and White Only
				VSTwain1.pixelType = VSTWAINLib.enumPixelType.ptBW;
				// Default Scan all device can support... (Feed based...)
				VSTwain1.xferCount = -1;
				// Default size to Letter (225x300)
				VSTwain1.pageSize = 3;
				// Img Xfer
				VSTwain1.transferMode = VSTWAINLib.enumTransferMode.tmMemory;
				// Default to Simplex mode
				VSTwain1.duplexEnabled = 0;
				// Default brightness setting
				VSTwain1.brightness = VSTwain1.brightnessMaxValue / 2;
                // Sets the capability when the device supports it; the returned flag is not used
                // here.
                ThresholdCapability();
				// Get Device Settings and Supported Page Sizes
				oSettings.InitSettings();
				// Printed only when every setting above was accepted without an exception.
				AuditLog(oIni.sScannerReady, false);
			}
			catch(Exception e)
			{
				AuditLog("[InitScannerSettings]: " + e.Message, false);
			}
		}
		//-----------------------------------------------------------------
		private void InvokeScanner()
		{			
			// The paper check applies only when the feeder is selected in the dialog. It stops the
			// scan only if the device reports a feeder that is not loaded.
			if(devSet.IsADFSel)
			{
				// Validate something is loaded in the ADF...
				if(VSTwain1.feederPresent == 1 && VSTwain1.feederLoaded != 1)
				{
					AuditLog(oIni.sLoadPaper, false);
					return;
				}
			}

			// Set pixel type to selected Scanner Settings...
			VSTwain1.pixelType			= devSet.IsColorSel ? VSTWAINLib.enumPixelType.ptRGB : VSTWAINLib.enumPixelType.ptBW;
			// Resolution, page size and brightness come from the settings dialog and replace the
			// defaults from InitScannerSettings.
			VSTwain1.resolution			= devSet.Resolution;
			// devSet.Page must be one of the strings loaded by GetSupportedPageSizes. Otherwise
			// IndexOfValue returns -1, GetKey throws, and no acquisition starts.
			VSTwain1.pageSize			= (int)slPageSizes.GetKey(slPageSizes.IndexOfValue(devSet.Page));
			VSTwain1.brightness			= devSet.ScannerBrightness;
			// Page Feed
			VSTwain1.autoFeed			= Convert.ToInt32((oSettings.ScannerPageFeed == oSettings.AUTO));
			// Duplex Communication
			VSTwain1.duplexEnabled		= Convert.ToInt32(oSettings.ScannerCommunication == 1);
			// Next the expected face count is derived: a blank page-count box gives 0, which turns
			// off the count check in PostScan. With duplex selected the sheet count is doubled, so
			// 5 sheets expect 10 images.
			VSTwain1.noiseLevelInBlankImage = (float)devSet.NoiseLevel;
			// Store Image Count if user entered value
			int iCount = (txtPageCount.Text.Length > 0) ? Convert.ToInt32(txtPageCount.Text) : 0;
			// Predisposed to looking for double side scanned images if so entered...
			// ie.. 5 pages double sided = 10 faces...
			ClientInfo.PagesToScan = (devSet.IsDblPageSel) ? (iCount * 2) : iCount;
			                        
			// If demo limit is reached - exit demo, without acquiring.
			if(CheckCrippledCount())
			{
				Application.Exit();
				return;
			}
			// The scan button stays disabled until SaveImageFull, or an abort of the batch, re-enables
			// it after PostScan, or until the error branch below does.
			ToggleScan(false);
			VSTwain1.Acquire();
			// A nonzero errorCode means Acquire failed, so no PostScan batch will re-enable the
			// button.
			if(VSTwain1.errorCode != 0)
			{
				AuditLog("TWAIN Error Encountered: " + VSTwain1.errorString, false);
				// Reset scan UI
				ToggleScan(true);
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// After the items in buffer are scanned, if auto save in enabled,
		/// all of the pages will get saved on to disk.  It also checks
		/// to determine if the page split barcode option is enabled and
		/// sub-divides the master tif - storing each batch into 
		/// separate files.
		/// </summary>
		//-----------------------------------------------------------------
		private void VSTwain1_PostScan(object sender, AxVSTWAINLib._IVintaSoftTwainEvents_PostScanEvent e)
		{
			// Set when the page-count dialog aborts the batch; the batch is then neither saved nor
			// counted against the limit.
			bool fCancel = false;
			// Work happens only for events with flag 0; other flags are ignored.
			if(e.flag == 0)
			{		
				// Update Session Image Count
				iImgCountInSession++;
				AuditLog(DateTime.Now.ToString("g") + " - " + iImgCountInSession.ToString("D4") + " image" + ((iImgCountInSession == 1) ? ' ' : 's') + " scanned thus far.", false);
				// Proform housekeeping if AutoFeed is disabled..
				if(VSTwain1.dataSourceState == 0)
				{
					// Housekeeping runs only when the control reports dataSourceState 0; at that
					// point numImages holds the whole batch.
					ClientInfo.ActualPagesScanned = VSTwain1.numImages;
					// A PagesToScan of 0 skips the check. Example: 5 duplex sheets expect 10, so 9
					// acquired images open the dialog, and a RetCode of 1 discards the batch.
					if(ClientInfo.PagesToScan != 0 && ClientInfo.ActualPagesScanned != ClientInfo.PagesToScan)
					{
						FPageCount frm = new FPageCount();
						frm.ShowDialog();
						if(frm.RetCode == 1)
						{
							fCancel = true;
							VSTwain1.maxImages = oSettings.MAX_IMAGES;
							AuditLog(oIni.sAbortScan, false);
							// SaveImageFull does not run, so the scan cycle ends here.
							ToggleScan(true);
							VSTwain1.OpenDataSource();
						}
					}
					if(!fCancel)
					{
						AuditLog(DateTime.Now.ToString("g") + " - " + VSTwain1.numImages.ToString("D4") + " image" + ((VSTwain1.numImages == 1) ? ' ' : 's') + " scanned in sequence.", false);
						// Update license file with count..
						oDsn.IncrementCrippledCount(VSTwain1.numImages);
						// SaveImageFull ends by reopening the data source, ready for the next
						// Acquire.
						SaveImageFull();
						// Restores the image cap after every batch, whether or not it was saved.
						VSTwain1.maxImages = oSettings.MAX_IMAGES;
					}
				}
			}
		}
		//-----------------------------------------------------------------
		private bool IsFile(string sDSN)
		{
			return (File.Exists(sDSN));
		}
		//-----------------------------------------------------------------
		private bool IsFTP()
		{
			return miFTPOn.Checked;
		}
		//-----------------------------------------------------------------
		private void SaveImageFull(string sDSN)
		{
			// Processes one dropped file. It charges the limit counter with the file's page count
			// and, when a cover sheet is set, splits the file at the static barcode and writes
			// field XML. It then moves everything staged in TmpZone to ImageDir with receipts and
			// optional FTP upload.
			int		i, j;
			int		iNextSplit;
			int		iIdx = 0;
			ToggleScan(false);

			// We have to worry about barcode processing..
			DTK.Barcode.BarcodeReader oBar = new DTK.Barcode.BarcodeReader();
			// The reader receives four registration calls before any read.
			oBar.SetRegistrationCode("BARCODE-REG-CODE-PLACEHOLDER-1");
			oBar.SetRegistrationCode("BARCODE-REG-CODE-PLACEHOLDER-2");
			oBar.SetRegistrationCode("BARCODE-REG-CODE-PLACEHOLDER-3");
			oBar.SetRegistrationCode("BARCODE-REG-CODE-PLACEHOLDER-4");
			// Code 39, Code 128, Data Matrix and PDF417 symbols are decoded.
			oBar.ReadCode39			= true;
			oBar.ReadCode128		= true;
			oBar.ReadDataMatrix		= true;
			oBar.ReadPDF417			= true;
			// The scan direction follows the orientation chosen in the settings dialog; with
			// neither orientation selected, none is set here.
			if(devSet.IsPortraitSel)
				oBar.ScanRight			= true;
			else if(devSet.IsLandscapeSel)
				oBar.ScanUp				= true;
			// Threshold and scan interval are fixed for every read.
			oBar.ThresholdLevel		= 0;
			oBar.ScanInterval		= 1;
			DTK.Barcode.Barcode[] rslts;
			// Open MASTER TIF File for validate
			// Subdivide images if requested to do so.
			VintaSoft.Tiff.VSTiff oVsTif = new VintaSoft.Tiff.VSTiff(sDSN);
			// Each VSTiff instance in this method is registered right after construction, before
			// it is used.
			oVsTif.Register("Sample Licensee","licensee@mail.example", "VSTIFF-REGISTRATION-KEY-PLACEHOLDER");
			// The page count of the dropped file is charged before any splitting. The limit check
			// that follows only shows its message; processing continues.
			oDsn.IncrementCrippledCount(oVsTif.numImages);
			CheckCrippledCount();
			// Get Path/File/Extension of DSN
			string sFile = Path.GetFileNameWithoutExtension(sDSN);
			// The cover-sheet check mark decides whether barcodes are read and the file is split.
			if(miCoverSheet.Checked)
			{
				ArrayList arBarcodes = new ArrayList();
				ArrayList arPages = new ArrayList();
				SortedList slSplits = new SortedList();
				
				// Scan face of paper only for barcode
				oBar.ScanRight = oBar.ScanUp = oBar.ScanDown = true;
				// All three scan directions are switched on here, which overrides the
				// orientation-based choice above.
				oBar.ScanPage = 0;
				// Read barcodes into array..
				rslts = oBar.Read(sDSN);
				// Collect handy info needed for other routines..
				if(rslts.Length > 0)
				{
					try
					{						
						// Parse barcodes for their content and location within documents
						foreach(DTK.Barcode.Barcode r in rslts)
						{
							// arBarcodes and arPages are parallel lists holding each distinct
							// barcode string once, together with the page where it was first seen;
							// repeats on later pages are dropped.
							if(!arBarcodes.Contains(r.BarcodeString))
							{
								arBarcodes.Add(r.BarcodeString);
								arPages.Add(r.Page);
							}

							// In this path only the first page carrying the static value is
							// recorded, so a dropped file yields at most one sub-document, running
							// from that page to the end.
							if(r.BarcodeString.Equals(m_sStaticBC) && slSplits.Count == 0)
							{
								// Add barcode to master list
								slSplits.Add(r.Page, r.BarcodeString);
							}
						}
						// Logs split, distinct-barcode and page counts; the two list counts are
						// always equal.
						AuditLog("[" + slSplits.Count + " Static values; " + 
							arBarcodes.Count + " barcode values; " +
							arPages.Count + " pages]", false);
					}
					catch(Exception e)
					{
						MessageBox.Show("Exception error while extracting barcode values: " + e.Message);
					}
				}
				// Check to see if barcode fields were filled in...
				if(slSplits.Count > 0)
				{
					int iRelPageCount;
					int iOffset;
					int iPageCounter;
					string sDest;
					// Page math: iOffset is the zero-based start and iIdx the one-based start
					// page. A static barcode on page 4 of a 10-page file gives 10 - 4 + 1 = 7
					// pages, indexes 3 to 9, named with "-4".
					for(i = 0; i < slSplits.Count; i++)
					{
						// Get number of pages been (from barcode to barcode
						if((iNextSplit = i + 1) < slSplits.Count)
						{
							// This returns pages you want to save from barcode page marker to next barcode page marker
							iRelPageCount = Convert.ToInt32(slSplits.GetKey(iNextSplit)) - Convert.ToInt32(slSplits.GetKey(i));
						}
						else
						{
							// This returns pages you want to save from barcode page marker to end of document...
							iRelPageCount = oVsTif.numImages - Convert.ToInt32(slSplits.GetKey(i)) + 1;
						}
						// Store starting point of sub-doc
						iOffset = Convert.ToInt32(slSplits.GetKey(i)) - 1;
						// Update relative number of pages counter for file generation...
						iIdx = iOffset + 1;
						// Any existing file of that name is deleted first, so the sub-document
						// starts empty.
						sDest = TmpZone + "\\" + oDsn.SerializeImageFileName(ClientInfo.BatchID, 
							ClientInfo.SequenceNumber, iRelPageCount, sFile + "-" + iIdx);
						// Without this delete, the new VSTiff would open an existing file under
						// the same name.
						if(File.Exists(sDest))
						{
							File.Delete(sDest);
						}
						VintaSoft.Tiff.VSTiff oSubDoc = new VintaSoft.Tiff.VSTiff(sDest);
						oSubDoc.Register("Sample Licensee","licensee@mail.example", "VSTIFF-REGISTRATION-KEY-PLACEHOLDER");
						// Instantiate Scratch TIF file
						string sScratch = TmpZone + "\\SratchTif.tif";
						// The scratch file must start empty so that it holds exactly one page for
						// the blank test.
						if(File.Exists(sScratch))
						{
							File.Delete(sScratch);
						}
						// Instantiate required objects
						VintaSoft.Tiff.VSTiff oScratch = new VintaSoft.Tiff.VSTiff(sScratch);
						oScratch.Register("Sample Licensee","licensee@mail.example", "VSTIFF-REGISTRATION-KEY-PLACEHOLDER");
						// Each page is copied alone into the scratch TIFF, read back through a stream
						// (not by path, which libgdiplus would not map), so IsBlankImage can test
						// it. It goes into the sub-document unless blank-page discarding is on and
						// the page is blank. The scratch file is then disposed, deleted and
						// recreated for the next page.
						for(j = iOffset; j < (iOffset + iRelPageCount); j++)
						{
							oVsTif.SaveImage(j, sScratch);
							oScratch.image = Image.FromStream(new MemoryStream(File.ReadAllBytes(sScratch)));
							if(!devSet.DiscardBlankPages || !oScratch.IsBlankImage((float)devSet.NoiseLevel))
							{
								if(!oSubDoc.AddImage(oVsTif.GetImage(j)))
								{
									// A page that fails to append is only logged; the remaining
									// pages are still added.
									AuditLog("Error adding image #" + j, false);
								}
							}
							oScratch.Dispose();
							// clean up temporary TIF file
							File.Delete(sScratch);
							oScratch = new VintaSoft.Tiff.VSTiff(sScratch);
							oScratch.Register("Sample Licensee","licensee@mail.example", "VSTIFF-REGISTRATION-KEY-PLACEHOLDER");
						}
						// Close access to TIF image files and clean them up
						oScratch.Dispose();
						oSubDoc.Dispose();

						// Indentation and a new line per attribute only affect the layout of the
						// XML file.
						XmlWriterSettings settings = new XmlWriterSettings();
						settings.Indent = true;
						settings.NewLineOnAttributes = true;
						// The XML sits beside the sub-document under the same name, with an .xml
						// extension.
						string sXmlFile = sDest.Replace(Path.GetExtension(sDest), ".xml");
						XmlWriter writer = XmlWriter.Create(sXmlFile, settings);
						writer.WriteStartDocument();
						writer.WriteStartElement("GoScanCoverPage");
						try
						{
							// Get PageCounter Index
							iPageCounter = arPages.IndexOf(iIdx);
							for(int k = 0; k < FieldInfo.Values.Count; k++)
							{
								writer.WriteElementString(FieldInfo.GetByIndex(k).ToString(), 
									arBarcodes[k+iPageCounter].ToString());
							}
						}
						catch(Exception e)
						{
							MessageBox.Show("Exception in XML Input/Output Match-up: " + e.Message);
						}
						// The closing tags are still written after a match-up failure, so the XML
						// stays well formed, with only the fields filled before the error.
						writer.WriteEndElement();
						writer.WriteEndDocument();
						writer.Flush();
						writer.Close();
					}
				}

			}
			// Move master tiff to configured destination
			string sDestDSN = TmpZone + "\\" + Path.GetFileName(sDSN);
			// The master moves from the hot folder into TmpZone, with or without a cover sheet, so
			// the sweep below delivers it (with the sub-documents) and the next poll does not
			// charge it again.
			if(IsFile(sDestDSN))
			{
				File.Delete(sDestDSN);
			}
			File.Move(sDSN, sDestDSN);
			// Clean up Master Tif
			oVsTif.Dispose();
			// The transmission message is logged only when an FTP server is configured and FTP is
			// switched on.
			AuditLog((oIni.FTPServer.Length > 0 && IsFTP()) ? oIni.sXMITStart : oIni.sFileMaintenance, false);
			// Move and send the rest out...
			string [] fFiles;
			// The TIFF, PDF and XML files now staged in TmpZone are swept in this order to
			// ImageDir.
			string[] sTypes = {"*.tif", "*.pdf", "*.xml"};
			foreach(string sType in sTypes)
			{
				fFiles = Directory.GetFiles(TmpZone, sType);
				foreach(string fFile in fFiles)
				{
					try
					{
						// Only TIFF and PDF files get a size receipt; XML files are moved without
						// one.
						if(!sType.Equals(sTypes[(int)EXT.XML]))
						{
							IssueReceipt(fFile);
						}
						// An existing file of that name in ImageDir is deleted, so a newer batch
						// replaces it.
						string sTargetFile = oIni.ImageDir + "\\" + Path.GetFileName(fFile);
						if(IsFile(sTargetFile))
						{
							File.Delete(sTargetFile);
						}
						File.Move(fFile, sTargetFile);
						// FTPSession deletes its local file after a successful upload, so with FTP
						// on, the ImageDir copy does not remain.
						if(miFTPOn.Checked)
						{
							FTPSession(sTargetFile);
						}
					}
					catch(Exception e)
					{
						AuditLog("Exception generated while gathering file information: " + e.Message, false);
					}
				}
			}
			// The scan button is re-enabled whatever happened to individual files.
			ToggleScan(true);
			AuditLog(oIni.sScannerReady, false);
		}
		//-----------------------------------------------------------------
		private void SaveImageFull()
		{			
			// Scanner path: it writes every buffered image to one MASTER TIFF in TmpZone and, with
			// a cover sheet, writes one sub-TIFF and one XML per static-barcode page straight from
			// the scanner buffer. It then moves all staged TIFFs to ImageDir with receipts.
			ToggleScan(false);
			// We have to worry about barcode processing..
			DTK.Barcode.BarcodeReader oBar = new DTK.Barcode.BarcodeReader();
			oBar.SetRegistrationCode("BARCODE-REG-CODE-PLACEHOLDER-1");
			oBar.SetRegistrationCode("BARCODE-REG-CODE-PLACEHOLDER-2");
			oBar.SetRegistrationCode("BARCODE-REG-CODE-PLACEHOLDER-3");
			oBar.SetRegistrationCode("BARCODE-REG-CODE-PLACEHOLDER-4");
			oBar.ReadCode39			= true;
			oBar.ReadCode128		= true;
			oBar.ReadDataMatrix		= true;
			oBar.ReadPDF417			= true;
			if(devSet.IsPortraitSel)
				oBar.ScanRight			= true;
			else if (devSet.IsLandscapeSel)
				oBar.ScanUp				= true;
			oBar.ThresholdLevel		= 0;
			oBar.ScanInterval		= 1;

			// The master name includes ActualPagesScanned, which PostScan set just before this
			// call.
			string sDest = TmpZone + "\\" + oDsn.SerializeImageFileName(ClientInfo.BatchID, 
				ClientInfo.SequenceNumber, ClientInfo.ActualPagesScanned, "MASTER");
			int i;
			try
			{
				// Save to a name specific to the Master Image ONLY - This way we may
				// avoid all concern with overwrting existing images on hard drives...
				for(i = 0; i < VSTwain1.numImages; i++)
				{
					// Every page goes to the same MASTER path, relying on the multi-page TIFF
					// setting made in InitScannerSettings. A return of 0 stops the loop, so the
					// pages after the failing one are not saved.
					if(VSTwain1.SaveImage(i, sDest) == 0)
					{
						AuditLog("Error writing MASTER TIF!", false);
						break;
					}
				}
			}
			catch(Exception e)
			{
				AuditLog("Exception error while saving MASTER file: " + e.Message, false);
			}
			finally
			{
				// Runs even after an exception, so the window repaints and the post-processing
				// message always appears.
				this.Refresh();
				AuditLog(oIni.sPostProc, false);
			}
			// Process Barcodes if enabled for document processing...
			if(miCoverSheet.Checked)
			{
				ArrayList arBarcodes = new ArrayList();
				ArrayList arPages = new ArrayList();
				SortedList slSplits = new SortedList();
				
				// Scan face of paper only for barcode
				oBar.ScanPage = 0;
				// Read barcodes into array..
				DTK.Barcode.Barcode[] rslts = oBar.Read(sDest);
				// Collect handy info needed for other routines..
				if(rslts.Length > 0)
				{
					try
					{
						// Parse barcodes for their content and location within documents
						foreach(DTK.Barcode.Barcode r in rslts)
						{
							// Unlike the hot-folder path, every barcode read is kept, so each
							// cover's values are paired from its own first barcode on.
							arBarcodes.Add(r.BarcodeString);
							arPages.Add(r.Page);
							// Unlike the hot-folder path, every page carrying the static value
							// starts a split. If one page yields the static value twice,
							// SortedList.Add throws on the duplicate key, the catch below reports
							// it, and the remaining results are skipped.
							if(r.BarcodeString.Equals(m_sStaticBC))
							{
								// Add barcode to master list
								slSplits.Add(r.Page, r.BarcodeString);
							}
						}
						AuditLog("[" + slSplits.Count + " Static values; " + 
							arBarcodes.Count + " barcode values; " +
							arPages.Count + " pages]", false);
					}
					catch(Exception e)
					{
						MessageBox.Show("Exception error while extracting barcode values: " + e.Message);
					}
				}
				// Check to see if barcode fields were filled in...
				if(slSplits.Count > 0)
				{
					int iRelPageCount, j;
					int iOffset;
					int iOutputIdx = 0;
					int iPageCounter;
					string sOutput;
					// IsBlankImage below measures pages against this noise level.
					VSTwain1.noiseLevelInBlankImage = (float)devSet.NoiseLevel;
					// Example: static values on pages 1, 4 and 7 of 10 images give sections of 3,
					// 3 and 4 pages, starting at indexes 0, 3 and 6.
					for(i = 0; i < slSplits.Count; i++)
					{
						// Get number of pages been (from barcode to barcode
						if((j = i + 1) < slSplits.Count)
						{
							// This returns pages you want to save from barcode page marker to next barcode page marker
							iRelPageCount = Convert.ToInt32(slSplits.GetKey(j)) - Convert.ToInt32(slSplits.GetKey(i));
						}
						else
						{
							// This returns pages you want to save from barcode page marker to end of document...
							iRelPageCount = VSTwain1.numImages - Convert.ToInt32(slSplits.GetKey(i)) + 1;
						}
						// Store starting point of sub-doc
						iOffset = Convert.ToInt32(slSplits.GetKey(i)) - 1;
						// Update relative number of pages counter for file generation...
						iOutputIdx = iOffset + 1;
						// Generate destination output name
						sOutput = TmpZone + "\\" + oDsn.SerializeImageFileName(ClientInfo.BatchID, 
							ClientInfo.SequenceNumber, iRelPageCount, iOutputIdx);
						// Instantiate TIF file to insert images into...
						for(j = iOffset; j < (iOffset + iRelPageCount); j++)
						{
							// Pages are appended from the scanner buffer by index into sOutput,
							// and blank ones are skipped when discarding is on. A section that is
							// entirely blank produces no TIFF, but its XML is still written.
							if(!devSet.DiscardBlankPages || VSTwain1.IsBlankImage(j) != 1)
								VSTwain1.SaveImage(j, sOutput);
						}
						// Save Document Fields
						XmlWriterSettings settings = new XmlWriterSettings();
						settings.Indent = true;
						settings.NewLineOnAttributes = true;
						string sXmlFile = sOutput.Replace(Path.GetExtension(sOutput), ".xml");
						XmlWriter writer = XmlWriter.Create(sXmlFile, settings);
						writer.WriteStartDocument();
						writer.WriteStartElement("GoScanCoverPage");
						try
						{
							// Pairs the fields with this cover's own barcodes. A failure here is
							// reported as in the hot-folder path, leaving whatever elements were
							// already written.
							iPageCounter = arPages.IndexOf(iOutputIdx);
							for(j = 0; j < FieldInfo.Values.Count; j++)
							{
								writer.WriteElementString(FieldInfo.GetByIndex(j).ToString(), 
									arBarcodes[j+iPageCounter].ToString());
							}
						}
						catch(Exception e)
						{
							MessageBox.Show("Exception in XML Input/Output Match-up: " + e.Message);
						}
						writer.WriteEndElement();
						writer.WriteEndDocument();
						writer.Flush();
						writer.Close();
						try
						{
							string sTargetFile = oIni.ImageDir + "\\" + Path.GetFileName(sXmlFile);
							// XML from this path goes directly to ImageDir with no receipt. An
							// existing file of the same name makes File.Move throw, and the
							// message box below reports it.
							File.Move(sXmlFile, sTargetFile);
							if(miFTPOn.Checked)
							{
								FTPSession(sTargetFile);
							}
						}
						catch(Exception e)
						{
							MessageBox.Show("Exception in XML Save: " + e.Message);
						}
					}
				}
			}
			AuditLog((oIni.FTPServer.Length > 0 && IsFTP()) ? oIni.sXMITStart : oIni.sFileMaintenance, false);
			string[] fFiles;
			// Only TIFFs are swept here: the master, every sub-document, and any TIFF left in
			// TmpZone from earlier.
			fFiles = Directory.GetFiles(TmpZone, "*.tif");
			foreach(string fFile in fFiles)
			{
				try
				{
					// The receipt is written, moved and, if FTP is on, uploaded before its TIFF.
					IssueReceipt(fFile);
					// After the loop, ClientInfo.TargetFile names the last file moved.
					ClientInfo.TargetFile = Path.GetFileName(fFile);
					string sTargetFile = oIni.ImageDir + "\\" + ClientInfo.TargetFile;
					if(File.Exists(sTargetFile))
					{
						File.Delete(sTargetFile);
					}
					File.Move(fFile, sTargetFile);
					if(miFTPOn.Checked)
					{
						FTPSession(sTargetFile);
					}
				}
				catch(Exception e)
				{
					AuditLog("Exception generated while gathering file information: " + e.Message, false);
				}
			}
			ToggleScan(true);
			AuditLog(oIni.sScannerReady, false);
			// The data source is reopened at the end of every scan cycle.
			VSTwain1.OpenDataSource();
		}
		//-----------------------------------------------------------------
		private long GetByteCount(string DSN)
		{
			// Looks in the path's folder for the entry whose name equals the path's file name,
			// using ordinal comparison (a FullName compare misses where the path was joined with
			// "\\" and the platform separates with "/"). Returns 0 when nothing matches, and
			// FTPSession then skips the upload.
			long lByteCnt = 0;
			string basePath = Path.GetDirectoryName(DSN);
			DirectoryInfo dirInfo = new DirectoryInfo(basePath);
			FileInfo[] fileList = dirInfo.GetFiles();
			foreach(FileInfo fInfo in fileList)
			{
				if(fInfo.Name.Equals(Path.GetFileName(DSN)))
				{
					lByteCnt = fInfo.Length;
					break;
				}			
			}
			return lByteCnt;
		}
		//-----------------------------------------------------------------
		private void FTPSession(string srcFile)
		{
			Stream requestStream = null;
			FileStream fileStream = null; 
			FtpWebResponse ftpResponse = null;
			try
			{
				// Files of zero bytes, or ones GetByteCount cannot match, are never uploaded and
				// stay on disk.
				long iBytes = GetByteCount(srcFile);
				if(iBytes > 0)
				{
					// The progress bar's maximum is the file size, so the running total of written
					// bytes fills it exactly.
					pbUploadStatus.Maximum = Convert.ToInt32(iBytes);
					string DestURI = "ftp://" + oIni.FTPServer + oIni.FTPPath + "/" + Path.GetFileName(srcFile);
					FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(DestURI); 
					ftpRequest.Method = WebRequestMethods.Ftp.UploadFile; 
					ftpRequest.Credentials = new NetworkCredential(oIni.FTPUser, oIni.FTPPasswd);
					// A null proxy sends the request directly, bypassing any system proxy.
					ftpRequest.Proxy = null;
					// Get the stream
					requestStream = ftpRequest.GetRequestStream(); 
					fileStream = File.Open(srcFile, FileMode.Open); 
					// Set buffer size
					byte[] buffer = new byte[1024]; 
					int bytesRead = pbUploadStatus.Value = 0;
					// bytesRead holds the last chunk, not a running total. A 500-byte file ends
					// after one read equal to its size; a 3000-byte file reads 1024, 1024 and 952,
					// and the next read of 0 breaks out.
					while(bytesRead < iBytes)
					{
						if((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) == 0)
						{
							break;
						}
						else
						{
							pbUploadStatus.Value += bytesRead;
						}
						// write to stream
						requestStream.Write(buffer, 0, bytesRead); 
					}
					// close stream
					requestStream.Close();
					// Get the response  
					ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
					// The server's status text is logged before the local file is removed.
					AuditLog(ftpResponse.StatusDescription.ToString(), false);
					fileStream.Close();
					// The local file is deleted only after the server response arrives. On URI, IO
					// or web errors the message box appears and the file stays.
					File.Delete(srcFile);			
				}
			}
			catch(UriFormatException e)
			{
				MessageBox.Show(e.Message);
			}
			catch(IOException e)
			{
				MessageBox.Show(e.Message);
			}		
			catch(WebException e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				if(ftpResponse != null)
				ftpResponse.Close();
				if(fileStream != null)
				fileStream.Close();
				if(requestStream != null)
				requestStream.Close();
			}
		}
		//-----------------------------------------------------------------
		public delegate void UpdatePBCallback(int iBytes);
		//-----------------------------------------------------------------
		private int CheckUpload(bool fStatus, string sReply)
		{
			// Returns 1 when the upload succeeded. Otherwise it resets the progress UI, re-enables
			// scanning, logs the server reply and returns the code chosen in the failure dialog.
			int	iStat = 1;
			if(!fStatus)
			{
				// Get rid of in-progress message
				lblInProgress.Visible = false;
				// Reset Scanner
				ToggleScan(true);
				// Reset Progress bar
				pbUploadStatus.Value = pbUploadStatus.Minimum = pbUploadStatus.Maximum = 0;
				pbUploadStatus.Refresh();
				AuditLog(oIni.sXMITFailed + sReply, false);
				FXMIT frm= new FXMIT();
				frm.ShowDialog();
				iStat = frm.RetCode;
			}
			return iStat;
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Proform FTP Transmission housekeeping
		/// </summary>
		//-----------------------------------------------------------------
		private void FTPHouseKeeping()
		{
			// Eliminate the uploading message
			lblInProgress.Visible = false;
			// Clean up transmission control values
			pbUploadStatus.Value = 0;
			// Clean up Page Count
			txtPageCount.Text = "";
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Callback function for File Transmission Updates (from UPloadThread).
		/// </summary>
		//-----------------------------------------------------------------
		private void oFTP_XMITUpdate(int iBytes)
		{	    
			// A value above Maximum becomes 0, because ProgressBar.Value throws when set outside
			// its range.
			pbUploadStatus.Value = (iBytes <= pbUploadStatus.Maximum) ? iBytes : 0;
			pbUploadStatus.Refresh();
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// File Transmission Complete..
		/// </summary>
		//-----------------------------------------------------------------
		public void oFTP_XMITDone()
		{
			// All completion work is delegated to FTPHouseKeeping.
			FTPHouseKeeping();
		}
		//-----------------------------------------------------------------
		private void IssueReceipt(string srcFile)
		{
			// A receipt is two text lines: the file name and its byte length, for example "a.tif"
			// and "48213". It is built in TmpZone and then moved to ImageDir. The sweeps never
			// pick it up again, because they look only for tif, pdf and xml files.
			string fFile = Path.GetFileName(srcFile);
			try
			{
				// Create Receipt
				string transientFile = TmpZone + "\\" + fFile.Replace(Path.GetExtension(fFile), ".receipt");
				// ClientInfo.Receipt keeps the ImageDir path of the latest receipt; an older
				// receipt of that name is replaced.
				ClientInfo.Receipt = oIni.ImageDir + "\\" + fFile.Replace(Path.GetExtension(fFile), ".receipt");
				// Get File Length
				FileInfo fi = new FileInfo(srcFile);
				// Create the file.
				using(StreamWriter sw = File.CreateText(transientFile))
				{
					sw.WriteLine(fFile);
					sw.WriteLine(fi.Length.ToString());
					sw.Flush();
					sw.Close();
				}
				if(File.Exists(ClientInfo.Receipt))
				{
					File.Delete(ClientInfo.Receipt);
				}
				File.Move(transientFile, ClientInfo.Receipt);
				// With FTP on, the receipt is uploaded and then deleted locally by FTPSession.
				if(miFTPOn.Checked)
				{
					FTPSession(ClientInfo.Receipt);
				}
			}
			catch(Exception e)
			{
				// A receipt failure is only logged; the caller still moves the file it describes.
				AuditLog("Exception in IssueReceipt(): " + e.Message, false);
			}
		}
		//-----------------------------------------------------------------
		private void AuditLog(string sTxt, bool bClr)
		{
			// A true flag clears the list first. Selecting the new last item scrolls it into view,
			// and the explicit Refresh shows it even while long work blocks the UI thread.
			if(bClr) lbStatus.Items.Clear();
			lbStatus.Items.Add(sTxt);
			lbStatus.SetSelected(lbStatus.Items.Count - 1, true);
			lbStatus.Refresh();
			// Log Transaction
			using (StreamWriter sw = File.AppendText(AUDIT_FILE))
			{
				// Each line is timestamped; a failure to write the log file reaches the caller,
				// because there is no catch here.
				sw.WriteLine(DateTime.Now + " [" + sTxt + "]");
				sw.Close();
			}
		}
		//-----------------------------------------------------------------
		private void pbScan_Click(object sender, System.EventArgs e)
		{
			// Clear Status Box..
			pbUploadStatus.Value = 0;

			// Invoke Device for Scanning...
			if(this.bScannerSelected)
			{
				// Without a cover sheet the user is offered the cover-sheet dialog, but scanning
				// goes ahead whatever the answer.
				if(!miCoverSheet.Checked)
				{
					DialogResult drConfirm = 
						MessageBox.Show(oIni.sCoverSheetRequired, 
							"Cover-page not defined!", 
							MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(drConfirm == DialogResult.Yes)
					{
						miCoverSheet_Click(this, e);
					}
					this.Refresh();
				}
				InvokeScanner();
			}
			else
			{
				AuditLog(oIni.sMustSelect, true);
			}
		}
		//-----------------------------------------------------------------
		private void pbScan_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The pressed image is shown only while the mouse button is down.
			pbScan.Image = imglstScan.Images[(int)eScanButtonModes.BUTTON_DOWN];
		}
		//-----------------------------------------------------------------
		private void pbScan_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			pbScan.Image = imglstScan.Images[(int)eScanButtonModes.BUTTON_UP];
		}
		//-----------------------------------------------------------------
		private void ToggleScan(bool bCondition)
		{
			// Notify user via image display (when not in use) - no need to double notify via MsgBox
			pbScan.Enabled = bCondition;
			// Disables the button and shows the disabled image, or restores the up image.
			pbScan.Image = imglstScan.Images[(bCondition) ?  (int)eScanButtonModes.BUTTON_UP : (int)eScanButtonModes.BUTTON_DISABLED];
		}
		//-----------------------------------------------------------------
		private bool IsDuplexCap()
		{
			// Reads the device's duplex support from the control's duplex value.
			if(VSTwain1.duplex == 0)
				return false;
			return true;
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Evaluates if current device has color capabilities...
		/// </summary>
		//-----------------------------------------------------------------
		private bool IsColorCap()
		{
			// Any exception while reading the pixel types counts as no color support.
			bool fColor = false;
			try
			{
				Array arrPix;
				arrPix = (Array) VSTwain1.GetPixelTypes();
				for(int i = 0; i < arrPix.Length; i++)
				{
					if( (VSTWAINLib.enumPixelType)arrPix.GetValue(i) == VSTWAINLib.enumPixelType.ptRGB)
					{		
						fColor = true;
						break;
					}
				}
			}
			catch
			{
				fColor = false;
			}
			return fColor;
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Evaluates if device has auto feeder capabilities
		/// </summary>
		//-----------------------------------------------------------------
		private bool IsADF()
		{			
			// Reports a feeder only when the control returns exactly 1.
			if(VSTwain1.feederPresent != 1)
				return false;
			return true;
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Routine called to initialize device for styles selected.
		/// </summary>
		/// <param name="">cboSource object select</param>
		/// <param name="">Args</param>
		//-----------------------------------------------------------------
		private void cboScanners_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			// Index 0 is the placeholder; any other item names its source. The
			// chain below runs in a fixed order: open, validate, apply defaults, load page sizes,
			// apply dialog choices, then enable the settings menu.
			bool fStatus = cboScanners.SelectedIndex > 0;
			bScannerSelected = fStatus;
			if(fStatus)
			{
				// Preset scanner index: the source of the item's name, as a device removed from the
				// list shifts the items after it.
				VSTwain1.sourceIndex = cboScanners.SelectedIndex - 1;
				for(int i = VSTwain1.sourcesCount - 1; i >= 0; i--)
					if(VSTwain1.GetSourceProductName(i).Equals(cboScanners.SelectedItem))
						VSTwain1.sourceIndex = i;
				try
				{
					if(VSTwain1.OpenDataSource() == 1)
					{
						if(ValidateDevice())
						{
							// Initialize Scanner Settings
							InitScannerSettings();
							// Build Page Size ComboBox
							GetSupportedPageSizes();
							ScannerCheck();
							miScannerSettings.Enabled = true;
						}
						else
						{
							AuditLog(oIni.sBadDevice, false);
							// Pull bad device from DataSource List
							cboScanners.Items.RemoveAt(cboScanners.SelectedIndex);
							cboScanners.SelectedIndex = 0;
						}
					}
					else
					{
						// An offline source leaves bScannerSelected true but disables the settings
						// menu.
						AuditLog(oIni.sScannerOffline, false);
						miScannerSettings.Enabled = false;
					}
				}
				catch(Exception e1)
				{
					AuditLog("[cboScanners_SelectedIndexChanged()] " + e1.Message + " VST: " + VSTwain1.errorString, false);
				}
			}
			else
			{
				// Choosing the placeholder clears the dialog options and the page count.
				ResetUI();
				AuditLog(oIni.sMustSelect, false);
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Resets User Interface to original state...
		/// </summary>
		//-----------------------------------------------------------------
		private void ResetUI()
		{
			// Clear Application Options
			devSet.Reset();
			// An empty box means PagesToScan becomes 0, so no count check runs.
			txtPageCount.Text = "";
		}

		//-----------------------------------------------------------------
		/// <summary>
		/// Link Label Event Click
		/// </summary>
		//-----------------------------------------------------------------
		private void lnklblHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Open Hyperlink associated with label with the desktop's opener. Mono's shell execute
			// finds none for a URL, so on Unix the opener, xdg-open, is named.
			if(Environment.OSVersion.Platform == PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open", e.Link.LinkData as string);
			else
				System.Diagnostics.Process.Start(e.Link.LinkData as string);	
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Determines if maximum scan limit has been reached for registered version...
		/// </summary>
		//-----------------------------------------------------------------
		private bool CheckCrippledCount()
		{
			bool fStatus = false;
			// The test is strictly greater-than, so with a maximum of 500 a count of 500 still
			// passes and 501 triggers. Each true result also shows the message box.
			if(oDsn.CurrentCrippledCount > oDsn.MaxCrippledImages)
			{
				MessageBox.Show(oIni.sCrippledMaxCount,"GoScan Evaluation",System.Windows.Forms.MessageBoxButtons.OK);
				fStatus = true;
			}
			return fStatus;
		}
		//-----------------------------------------------------------------
		private bool ScannerOrientation(byte nOrientation)
		{
			// Writes the orientation capability as a single value. It records the layout only when
			// SetCap returns 1, and returns false when the capability is unsupported or rejected.
			bool fStatus = false;
			VSTwain1.capability = oSettings.ICAP_ORIENTATION;
			if(VSTwain1.IsCapSupported() == 1)
			{
				VSTwain1.capType =  VSTWAINLib.enumCapType.ctValue;
				VSTwain1.capValue = nOrientation;
				// If command failed to set, evaluate if capability exist..
				if(VSTwain1.SetCap() == 1)
				{
					fStatus = true;
					oSettings.ScannerLayout = nOrientation;
				}
			}
			return fStatus;
		}
		//-----------------------------------------------------------------
		private bool ValidateDevice()
		{
			// A device passes when it supports the capability written below and its product name
			// does not contain "Camera"; Contains is case-sensitive.
			bool fStatus = false;
			// Check to see if the TWAIN device is capable of something...
			VSTwain1.capability = 1;
			// Exclude Palm devices or other types of iliteration that may get detected as a scanner...
			if(VSTwain1.IsCapSupported() == 1 && !cboScanners.SelectedItem.ToString().Contains("Camera"))
				fStatus = true;

			return fStatus;
		}
		//-----------------------------------------------------------------
		private void txtPageCount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsDigit (e.KeyChar) && e.KeyChar != 8)
			{
				AuditLog("Please enter numeric values only.", false);
				e.Handled = true;
			}
		}
		//-----------------------------------------------------------------
		private void ScannerCheck()
		{
			// Color Detection Setup
			devSet.IsColorCap = IsColorCap();
			// Each feature below is enabled only when it is both selected in the dialog and
			// supported by the device; otherwise the device is set back to the basic mode.
			if(devSet.IsColorSel && devSet.IsColorCap)
			{
				oSettings.ScannerColor	= VSTWAINLib.enumPixelType.ptRGB;
				VSTwain1.pixelFlavor	= 2;
			}
			else
			{
				oSettings.ScannerColor	= VSTWAINLib.enumPixelType.ptBW;
				VSTwain1.pixelFlavor	= 0;
			}
			// ADF Detection Setup
			devSet.IsADFCap = IsADF();
			if(devSet.IsADFSel && devSet.IsADFCap)
			{
				oSettings.ScannerPageFeed	= oSettings.AUTO;
				VSTwain1.feederEnabled		= 1;
				VSTwain1.autoFeed			= 1;
			}
			else
			{
				oSettings.ScannerPageFeed	= oSettings.SINGLE;
				VSTwain1.feederEnabled		= 0;
				VSTwain1.autoFeed			= 0;
			}
			// Duplex Detection Setup..
			devSet.IsDblPgCap = IsDuplexCap();
			if(devSet.IsDblPageSel && devSet.IsDblPgCap)
			{
				oSettings.ScannerCommunication	= 1;
				VSTwain1.duplexEnabled			= 1;
			}
			else
			{
				oSettings.ScannerCommunication	= 0;
				VSTwain1.duplexEnabled			= 0;
			}
			// Portrait/Landscape Detection Set-up
			devSet.IsLandscapeCap = ScannerOrientation(oSettings.TWOR_LANDSCAPE);
			// Probing landscape support actually sets the device to landscape, so the other branch
			// must set portrait back explicitly.
			if(devSet.IsLandscapeSel && devSet.IsLandscapeCap)
			{
				oSettings.ScannerLayout = oSettings.TWOR_LANDSCAPE;
			}
			else
			{
				oSettings.ScannerLayout = oSettings.TWOR_PORTRAIT;
				ScannerOrientation(oSettings.TWOR_PORTRAIT);
			}
		}
		//-----------------------------------------------------------------
		private void miImageDir_Click(object sender, System.EventArgs e)
		{
			// A new image folder is written to the configuration at once and used by the next
			// sweep.
			DialogResult drResult = fbImageDir.ShowDialog();
			if(drResult == DialogResult.OK)
			{
				miImageDir.Checked = true;
				miHotFolder.Checked = false;
				oIni.ImageDir = fbImageDir.SelectedPath;
				oIni.PersistINI();
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Easter Egg
		/// </summary>
		//-----------------------------------------------------------------
		private void tmrAlnenix_Tick(object sender, System.EventArgs e)
		{
			// One-shot timer: F9 starts it, and it stops itself on its first tick, 2.5 seconds
			// later, then shows a message with a time one hour ahead.
			tmrAlnenix.Stop();
			DateTime dtStart = DateTime.Now;
			DateTime dtEnd = dtStart.AddHours(1.0);
			MessageBox.Show("Thank you for allowing me to do your work, Mr. Sample\nYour round of golf at Torrey Pines has been booked!\n\n" +
				"Messrs. Palmer, Woods and Mickleson will join you for your tee time at: " + dtEnd.ToShortTimeString(), "Do my work!",
				MessageBoxButtons.OK);
		}
		//-----------------------------------------------------------------
		private void miExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		//-----------------------------------------------------------------
		private void FGoScan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			switch(key)
			{
				case Keys.F9:
					// F9 is the only key with an action.
					tmrAlnenix.Start();
					break;
			}
			e.Handled = true;
		}
		//-----------------------------------------------------------------
		private void miCoverSheet_Click(object sender, System.EventArgs e)
		{
			// The data source is closed while the modal dialog is open and restarted afterwards.
			VSTwain1.CloseDataSource();
			FCoverSheet frm = new FCoverSheet();
			DialogResult fStatus = frm.ShowDialog();
			if(fStatus == DialogResult.OK)
			{
				miCoverSheet.Checked = true;
				// OK replaces the static value and field map. Cancel clears the check mark but
				// leaves the old values in place, where nothing reads them while it is off.
				m_sStaticBC = frm.StaticValue;
                FieldInfo = frm.FieldInfo;
			}
			else
			{
				miCoverSheet.Checked = false;
			}
			if(VSTwain1.StartDevice() == 1)
			{
				// Reopens the source that sourceIndex still names.
				VSTwain1.OpenDataSource();
			}
			else
			{
				// If the TWAIN device cannot be restarted, the whole application restarts.
				AuditLog("TWAIN Channel is blocked - restarting application!", true);
				// Restart Twain system - effectively resetting it.
				Application.Restart();
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Poll for items in designated HotFolder 
		/// </summary>
		//-----------------------------------------------------------------
		private void tmrHotFolder_Tick(object sender, System.EventArgs e)
		{
			bool fPoll = false;
			// A threshold of 0 processes on every tick. Otherwise every file in the hot folder is
			// counted, whatever its type: a threshold of 5 with 3 TIFs and 2 XMLs triggers,
			// although only the TIFs are processed.
			if(hfs.ImageThreshold != 0)
			{
				// get number of files in directory...
				int iImageCnt = Directory.GetFiles(oIni.HotFolder).Length;
				if(iImageCnt >= hfs.ImageThreshold)
				{
					fPoll = true;
				}
			}
			else
				fPoll = true;
			
			if(fPoll)
			{
				// Stop timer while processing..
				tmrHotFolder.Stop();
				// The timer is stopped during processing, because the dialogs opened inside pump
				// messages and would otherwise let further ticks re-enter.
				PollHotFolder();
				// Restart polling event
				tmrHotFolder.Start();
			}			
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Loiter through imaging directory looking for items that may
		/// be wandering around nudging strangers...(Images!) - and
		/// take care of those wandering lost souls!
		/// </summary>
		//-----------------------------------------------------------------
		private void PollHotFolder()
		{
			// Check Demo Limit
			if(CheckCrippledCount())
			{
				// The limit is checked once per poll, before any file is read.
				Application.Exit();
			}
			try
			{
				DirectoryInfo dirInfo = new DirectoryInfo(oIni.HotFolder);
				// Dropped TIFs are handled first, then PDFs, each passed through
				// SaveImageFull(string).
				FileInfo[] fileList = dirInfo.GetFiles("*.tif");
				if(fileList.Length > 0)
				{
					AuditLog(String.Format(oIni.sHotFolderRcvd, fileList.Length, "TIF"), false);
					// Without a cover sheet the dialog opens before each file type's batch; if it
					// is cancelled, the files are processed without splitting.
					if(!miCoverSheet.Checked)
					{
						// Invoke Cover Sheet Settings...
						miCoverSheet_Click(this, null);
					}
					// Process each item in HotFolder
					foreach(FileInfo filePath in fileList)
					{
						SaveImageFull(oIni.HotFolder + "\\" + filePath.Name);
					}
				}
				FileInfo[] pdfList = dirInfo.GetFiles("*.pdf");
				if(pdfList.Length > 0)
				{
					AuditLog(String.Format(oIni.sHotFolderRcvd, pdfList.Length, "PDF"), false);
					if(!miCoverSheet.Checked)
					{
						// Invoke Cover Sheet Settings...
						miCoverSheet_Click(this, null);
					}
					// Process each item in HotFolder
					foreach(FileInfo filePath in pdfList)
					{
						SaveImageFull(oIni.HotFolder + "\\" + filePath.Name);
					}
				}
			}
			catch(Exception e)
			{
				// An exception stops all remaining files in this poll; they are picked up again on
				// a later tick.
				AuditLog("PollHotFolder(): " + e.Message, false);
			}
		}
		//-----------------------------------------------------------------
		private void miAbout_Click(object sender, System.EventArgs e)
		{
			// Watermark Product during evaluation		
			string sEval = " Evaluation Copy";
			FAbout frm = new FAbout(m_sProductName + sEval);
			// Shows the remaining allowance, which becomes negative once the count passes the
			// maximum.
			frm.Count = oDsn.MaxCrippledImages - oDsn.CurrentCrippledCount;
			frm.ShowDialog();
		}
		//-----------------------------------------------------------------
		private void miFTPSettings_Click(object sender, System.EventArgs e)
		{
			// Only the current server value is passed in; the dialog's result is not read here.
			FFTPSettings frm = new FFTPSettings(oIni.FTPServer);
			frm.ShowDialog();
		}
		//-----------------------------------------------------------------
		private void miHFDir_Click(object sender, System.EventArgs e)
		{
			DialogResult drResult = fbHotFolder.ShowDialog();
			if(drResult == DialogResult.OK)
			{
				// The timer reads HotFolder on every tick, so polling switches to the new folder
				// immediately.
				oIni.HotFolder = fbHotFolder.SelectedPath;
				oIni.PersistINI();
			}
		}
		//-----------------------------------------------------------------
		private void miScannerSettings_Click(object sender, System.EventArgs e)
		{
			// OK re-runs ScannerCheck so the new choices are checked against the device's
			// capabilities.
			DialogResult frmResult  = devSet.ShowDialog();
			if(frmResult == DialogResult.OK)
			{
				// Eval change device settings and adjust as required...
				ScannerCheck();
			}
		}

		
		//-----------------------------------------------------------------
		private void GetSupportedPageSizes()
		{
			// Clean out Sizes from prior selected devices
			slPageSizes.Clear();
			try
			{
				// Keys are device codes and values are display strings. An empty array yields one
				// entry with key 0 and the text for -1. A code repeated by the device makes Add
				// throw, and the dialog is then left without an updated list.
				Array arrSizes	= (Array) VSTwain1.GetPageSizes();
				if(VSTwain1.errorCode == 0)
				{
					if(arrSizes.Length > 0)
					{
						AuditLog(string.Format(oIni.sPageSizesAvail, arrSizes.Length), false);
						int iPgSize;
						string sPgSize;
						for(int i = 0; i < arrSizes.Length; i++)
						{
							iPgSize = Convert.ToInt32(arrSizes.GetValue(i));
							sPgSize = oSettings.GetPageSizeString(iPgSize);
							slPageSizes.Add(iPgSize,sPgSize);
						}
					}
					else
					{
						slPageSizes.Add(0, oSettings.GetPageSizeString(-1));
					}
					// The dialog gets the list only when the control reported no error.
					devSet.SetSupportedPageSizes(slPageSizes);
				}
			}
			catch(Exception e)
			{
				AuditLog("GetSupportedPageSizes() : " + e.Message, false);
			}
		}
		//-----------------------------------------------------------------
		/// <param name="sender">Object.</param>
		/// <param name="e">EventArgs.</param>
		//-----------------------------------------------------------------
		private void miHFSettings_Click(object sender, System.EventArgs e)
		{			
			// The interval is entered in seconds, so 10 becomes 10000 ms; 0 keeps the current
			// interval, which starts at 3000 ms.
			DialogResult frmResult  = hfs.ShowDialog();
			if(frmResult == DialogResult.OK)
			{
				// Update settings...
				if(hfs.PollingInterval > 0)
				{
					// Update polling interval timer
					tmrHotFolder.Interval = hfs.PollingInterval * 1000;
				}
			}
		}
		//-----------------------------------------------------------------
		/// <param name="sender">Object.</param>
		/// <param name="e">EventArgs.</param>
		//-----------------------------------------------------------------
		private void tsmiHFOn_Click(object sender, System.EventArgs e)
		{
			// The menu and status-strip items are kept in step, and the hot-folder timer starts
			// polling.
			tsmiHFOn.Checked = miHFOn.Checked = true;			
			hfToggle.Text = "On";
			tsmiHFOff.Checked = miHFOff.Checked = false;
			tmrHotFolder.Start();
		}
		//-----------------------------------------------------------------
		/// <param name="sender">Object.</param>
		/// <param name="e">EventArgs.</param>
		//-----------------------------------------------------------------
		private void tsmiHFOff_Click(object sender, System.EventArgs e)
		{
			// Updates both controls to Off and stops polling; a poll already running finishes.
			tsmiHFOff.Checked = miHFOff.Checked = true;
			hfToggle.Text = "Off";
			tsmiHFOn.Checked = miHFOn.Checked = false;
			tmrHotFolder.Stop();
		}
		//-----------------------------------------------------------------
		/// <param name="sender">Object.</param>
		/// <param name="e">EventArgs.</param>
		//-----------------------------------------------------------------
		private void tsmiFTPOn_Click(object sender, System.EventArgs e)
		{
			// miFTPOn.Checked is the flag that SaveImageFull, IssueReceipt and IsFTP read, so
			// toggling it here switches uploads on for the next file.
			tsmiFTPOn.Checked = miFTPOn.Checked = true;
			ftpToggle.Text = "On";
			tsmiFTPOff.Checked = miFTPOff.Checked = false;
		}
		//-----------------------------------------------------------------
		/// <param name="sender">Object.</param>
		/// <param name="e">EventArgs.</param>
		//-----------------------------------------------------------------
		private void tsmiFTPOff_Click(object sender, System.EventArgs e)
		{
			// Uploads stop with the next file; a transfer already in progress is not interrupted.
			tsmiFTPOff.Checked = miFTPOff.Checked = true;
			ftpToggle.Text = "Off";
			tsmiFTPOn.Checked = miFTPOn.Checked = false;
		}
		//-----------------------------------------------------------------
		private void DecryptID()
		{
			// Base64-decodes the stored encrypted user and session IDs and decrypts them with
			// Rijndael in its default CBC mode. The plaintext bytes are stored in
			// ClientInfo.UserID and SessionID as ASCII text.
			RijndaelManaged rm = new RijndaelManaged();
			ASCIIEncoding ascii = new ASCIIEncoding();
			UnicodeEncoding uc = new UnicodeEncoding();
			byte[] key, IV;
			byte[] encryptedUserId = Convert.FromBase64String(ClientInfo.UserIDencrypted);
			byte[] encryptedSessionId = Convert.FromBase64String(ClientInfo.SessionIDencrypted);

			// Need to convert a plaintext string into a secret key.  We use a 
			// 256 bit key, so we'll give it a 32 character key.
			key = ascii.GetBytes (unencryptKey);
			IV = ascii.GetBytes(unencryptIV);
			rm.Key = key;
			rm.IV = IV;

			// One decryptor is created for the key and IV and used by both streams.
			ICryptoTransform decryptor = rm.CreateDecryptor (key, IV);

			// We now have encrypted bytes -- put them into a memory stream
			// and decrypt them using the decryptor obtained above.
			MemoryStream streamUserId = new MemoryStream (encryptedUserId);
			MemoryStream streamSessionId = new MemoryStream (encryptedSessionId);
			CryptoStream csUserId = new CryptoStream (streamUserId, decryptor, 
				CryptoStreamMode.Read);
			CryptoStream csSessionId = new CryptoStream (streamSessionId, decryptor, 
				CryptoStreamMode.Read);

			// The output buffers are sized to the ciphertext length, which is at least as long as
			// the plaintext once padding is removed.
			byte[] decryptedUserIdBytes = new byte [encryptedUserId.Length];
			byte[] decryptedSessionIdBytes = new byte [encryptedSessionId.Length];

			// Read the decrypted bytes out of the crypto streams.
			csUserId.Read (decryptedUserIdBytes, 0, decryptedUserIdBytes.Length);
			csSessionId.Read (decryptedSessionIdBytes, 0, decryptedSessionIdBytes.Length);

			// Convert the decrypted bytes back to ASCII strings.
			ClientInfo.UserID = ascii.GetString (decryptedUserIdBytes);
			ClientInfo.SessionID = ascii.GetString (decryptedSessionIdBytes);
		}
		//-----------------------------------------------------------------
		private void EncryptID()
		{
			// Encrypts the ASCII bytes of ClientInfo.UserID and SessionID with Rijndael and stores
			// the Base64 results in the reencrypted fields.
			string sUserIdString;
			string sSessionIdString;
			ASCIIEncoding ascii = new ASCIIEncoding();
			UnicodeEncoding uc = new UnicodeEncoding();
			RijndaelManaged rm = new RijndaelManaged();
			byte[] key, IV;
			byte[] userIdBytes, sessionIdBytes;

			// Need to convert a plaintext string into a secret key.  We use a
			// 256 bit key, so we'll give it a 32 character key.
			key = ascii.GetBytes (decryptKey);
			IV = ascii.GetBytes(unencryptIV);
			rm.Key = key;
			rm.IV = IV;

			// The encryptor takes the Key and IV set on rm just above.
			ICryptoTransform encryptor = rm.CreateEncryptor ();

			// After getting the encryptor, pass it into a memory stream.  We
			// can now encrypt some text.  
			MemoryStream streamUserId = new MemoryStream ();
			CryptoStream csUserId = new CryptoStream (streamUserId, encryptor, 
				CryptoStreamMode.Write);

			MemoryStream streamSessionId = new MemoryStream ();
			CryptoStream csSessionId = new CryptoStream (streamSessionId, encryptor, 
				CryptoStreamMode.Write);

			// Turn the strings into byte arrays that can be passed into crypto stream.
			sUserIdString = ClientInfo.UserID;
			userIdBytes = ascii.GetBytes(sUserIdString);

			sSessionIdString = ClientInfo.SessionID;
			sessionIdBytes = ascii.GetBytes(sSessionIdString);

			// These write the encrypted bytes into the memory stream.
			csUserId.Write (userIdBytes, 0, userIdBytes.Length);
			// FlushFinalBlock pads and writes the last block; without it the memory stream would
			// miss the final bytes.
			csUserId.FlushFinalBlock ();

			csSessionId.Write (sessionIdBytes, 0, sessionIdBytes.Length);
			csSessionId.FlushFinalBlock ();
			// ToArray copies the whole encrypted stream, which is then Base64-encoded into
			// ClientInfo.
			ClientInfo.UserIDreencrypted = Convert.ToBase64String(streamUserId.ToArray ());
			ClientInfo.SessionIDreencrypted = Convert.ToBase64String(streamSessionId.ToArray ());
		}
	}
}
