/*
 * A modal dialog for scanner settings: resolution, colour, feeder, single or double pages,
 * orientation, paper size, brightness and blank-page noise level. Its properties expose the
 * settings, and the control event handlers keep the backing fields in step with the user's
 * changes. Each setting also has a snapshot field ending in OE: OK copies the current values into
 * it, and Cancel or a later load copies it back. Before the first Load, any restore applies
 * Reset's defaults instead. The Cap flags are read only when defaults are applied, so they take
 * effect only if they are set before the form first loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GoScan
{
	public class FDeviceSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Dots per inch behind the three resolution radio buttons; Resolution maps between these
		/// values and the buttons.
		/// </summary>
		private const int LO_RES = 200;
		private const int MED_RES = 300;
		private const int HI_RES = 400;
		/// <summary>
		/// Reset applies these defaults from the constructor onward, so they replace the track
		/// bars' designer values (the noise level is 5 in the designer and 3 after Reset).
		/// </summary>
		private const int NOISE_LEVEL = 3;
		private const int BRIGHTNESS_PERCENTAGE = 50;

		/// <summary>
		/// Stays false until the first Load finishes; while false, RestoreOE applies the defaults
		/// instead of the snapshot.
		/// </summary>
		private bool fLoaded = false;
		private string m_sPage;
		private int m_iRes;
		/// <summary>
		/// The OE fields are the snapshot that SaveOE writes and RestoreOE reads back.
		/// </summary>
		private int iResOE;
		private int m_iBrightness;
		private int iBrightnessOE;
		private int m_iNoiseLevel;
		private int iNoiseLevelOE;
		/// <summary>
		/// The constructor's call to Reset replaces this value.
		/// </summary>
		private int m_iSize = -1;
		/// <summary>
		/// The Cap flags for landscape, double page and colour are read by Reset and Load to enable
		/// the matching radio buttons.
		/// </summary>
		private bool m_fADFCap;
		private bool m_fADF;
		private bool fADFOE;
		private bool m_fDblPgCap;		
		private bool m_fDblPg;
		private bool fDblPgOE;
		private bool m_fLandscapeCap;		
		private bool m_fLandscape;
		private bool fLandscapeOE;
		private bool m_fPortrait;
		private bool fPortraitOE;
		private bool m_fColorCap;
		private bool m_fColor;
		private bool fColorOE;
		private bool m_fDiscardBlanks;
		private bool fDiscardBlanksOE;
		/// <summary>
		/// A copy of the supported page sizes; the combo shows its values, and the paper-size
		/// handler maps a choice back to a value here.
		/// </summary>
		private System.Collections.SortedList slPS = new SortedList();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbBrightness;
		private GradientControls.ColorTrackBar ctbBrightness;
		private System.Windows.Forms.Label lblPercent;
		private System.Windows.Forms.Label lblBrightnessValue;
		private System.Windows.Forms.Label lblLight;
		private System.Windows.Forms.Label lblBrightnessDark;
		private System.Windows.Forms.GroupBox gbDuplex;
		private System.Windows.Forms.RadioButton rbDoublePage;
		private System.Windows.Forms.RadioButton rbSinglePage;
		private System.Windows.Forms.GroupBox gbFeeder;
		private System.Windows.Forms.RadioButton rbADF;
		private System.Windows.Forms.RadioButton rbSingle;
		private System.Windows.Forms.GroupBox gbResolution;
		private System.Windows.Forms.RadioButton rbHiRes;
		private System.Windows.Forms.RadioButton rbMedRes;
		private System.Windows.Forms.RadioButton rbLowRes;
		private System.Windows.Forms.Label lblDefaults;
		private System.Windows.Forms.GroupBox gbLayout;
		private System.Windows.Forms.RadioButton rbPortrait;
		private System.Windows.Forms.RadioButton rbLandscape;
		private System.Windows.Forms.GroupBox gbPaperSize;
		private System.Windows.Forms.ComboBox cboPaperSize;
		private System.Windows.Forms.GroupBox gbColor;
		private System.Windows.Forms.RadioButton rbColor;
		private System.Windows.Forms.RadioButton rbBW;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdRestore;
		private System.Windows.Forms.GroupBox gbNoisePercentage;
		private GradientControls.ColorTrackBar ctbNoiseLevel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblNoisePercentage;
		private System.Windows.Forms.Label lblNoiseHigh;
		private System.Windows.Forms.Label lblNoiseLow;
		private CheckBox chkDiscardBlankPage;

		public FDeviceSettings()
		{
            // Reset needs the controls, so it must follow InitializeComponent; the Cap flags are
            // still false here, so landscape, double page and colour start disabled.
            InitializeComponent();
            this.Reset();
		}

        #region Get/Set
		public int PageSize
		{
			get { return m_iSize; }
			set { m_iSize = value; }
		}

		public string Page
		{
			get { return m_sPage; }
			set { m_sPage = value; }
		}

		public int Resolution
		{
			get
			{
				// The radio buttons decide the value: the getter refreshes m_iRes from whichever
				// button is checked and keeps the stored value only when none is.
				if (rbLowRes.Checked == true)
					m_iRes = LO_RES;
				else if (rbMedRes.Checked == true)
					m_iRes = MED_RES;
				else if (rbHiRes.Checked == true)
					m_iRes = HI_RES;
				return m_iRes;
			}
			set
			{
				m_iRes = value;
				// A value other than 200, 300 or 400 is stored but selects no button; e.g. 600
				// leaves 300 checked, so the next get returns 300.
				switch (value)
				{
					case LO_RES:
						rbLowRes.Checked = true;
						break;
					case MED_RES:
						rbMedRes.Checked = true;
						break;
					case HI_RES:
						rbHiRes.Checked = true;
						break;
				}
			}
		}

		public int ScannerBrightness
		{
			get { return m_iBrightness; }
			set { m_iBrightness = value; }
		}

		public int NoiseLevel
		{
			get { return m_iNoiseLevel; }
			set { m_iNoiseLevel = value; }
		}

		public bool IsADFCap
		{
			get { return m_fADFCap; }
			set { m_fADFCap = value; }
		}

		public bool IsADFSel
		{
			get { return m_fADF; }
			// The setter drives the radio pair; the Click handlers write back only on user clicks,
			// because setting Checked in code doesn't raise Click.
			set
			{
				m_fADF = value;
				if (value == true)
					rbADF.Checked = true;
				else
					rbSingle.Checked = true;
			}
		}

		public bool IsDblPgCap
		{
			get { return m_fDblPgCap; }
			set { m_fDblPgCap = value; }
		}

		public bool IsDblPageSel
		{
			get { return m_fDblPg; }
			set
			{
				m_fDblPg = value;
				if (value == true)
					rbDoublePage.Checked = true;
				else
					rbSinglePage.Checked = true;
			}
		}

		public bool IsLandscapeCap
		{
			get { return m_fLandscapeCap; }
			set { m_fLandscapeCap = value; }
		}

		public bool IsLandscapeSel
		{
			get { return m_fLandscape; }
			// This property and IsPortraitSel don't touch the radio buttons, so RestoreOE sets the
			// buttons explicitly.
			set { m_fLandscape = value; }
		}

		public bool IsPortraitSel
		{
			get { return m_fPortrait; }
			set { m_fPortrait = value; }
		}

		public bool IsColorCap
		{
			get { return m_fColorCap; }
			set { m_fColorCap = value; }
		}

		public bool IsColorSel
		{
			get { return m_fColor; }
			set
			{
				m_fColor = value;
				if (value == true)
					rbColor.Checked = true;
				else
					rbBW.Checked = true;
			}
		}

		public bool DiscardBlankPages
		{
			get { return m_fDiscardBlanks; }
			set { m_fDiscardBlanks = value; }
		}

		#endregion

		/// <summary>
		/// Resets the controls and values to their defaults and writes most of the defaults into
		/// the snapshot; it also enables the optional buttons from the Cap flags.
		/// </summary>
		public void Reset()
		{
			rbBW.Checked = true;
			rbADF.Checked = true;
			rbMedRes.Checked = true;
			rbSinglePage.Checked = true;
			rbPortrait.Checked = true;
			chkDiscardBlankPage.Checked = false;
			rbLandscape.Enabled = IsLandscapeCap;
			rbDoublePage.Enabled = IsDblPgCap;
			rbColor.Enabled = IsColorCap;
			Page = "USLETTER";
			// Until SetSupportedPageSizes runs, the combo holds only its designer placeholder, so
			// the lookup returns -1 and PageSize falls back to 0. Setting SelectedIndex raises the
			// combo handler, which may replace Page.
			int i = cboPaperSize.FindStringExact("USLETTER");
			if (i != -1)
			{
				PageSize = i;
				cboPaperSize.SelectedIndex = i;
			}
			else
				PageSize = 0;
			// The chained assignment sets the track bar first, then sets the property to the same
			// value.
			ScannerBrightness = ctbBrightness.Value = BRIGHTNESS_PERCENTAGE;	
			NoiseLevel = ctbNoiseLevel.Value = NOISE_LEVEL;
			// Resolution's setter checks the medium button, and each line here also copies the
			// default into its snapshot field.
			Resolution = iResOE = MED_RES;
			IsPortraitSel = fPortraitOE = true;
			IsLandscapeSel = fLandscapeOE = false;
			IsDblPageSel = fDblPgOE = false;
			IsColorSel = fColorOE = false;
			IsADFSel = fADFOE = true;
			DiscardBlankPages = fDiscardBlanksOE = false;
		}

		/// <summary>
		/// With two or more sizes the combo lists their values alphabetically, because it is
		/// sorted, and nothing is selected. With one size or none it shows only "Other" and selects
		/// it, so the handler sets Page to the single size, or leaves Page unchanged when the list
		/// is empty.
		/// </summary>
		public void SetSupportedPageSizes(System.Collections.SortedList slPageSizes)
		{
			cboPaperSize.Items.Clear();
			// The clone is shallow: it keeps its own key order but shares the value objects.
			slPS = (System.Collections.SortedList)slPageSizes.Clone();
            if (slPageSizes.Count > 1)
            {
                try
                {
                    cboPaperSize.BeginUpdate();
                    for (int i = 0; i < slPageSizes.Count; i++)
                        cboPaperSize.Items.Add(slPageSizes.GetByIndex(i));
                    cboPaperSize.EndUpdate();
                }
                catch (Exception ex)
                {
                    // A failure while filling the combo is reported in a message box rather than
                    // thrown to the caller.
                    MessageBox.Show("Exception in SetSupportPageSizes(): " + ex.Message);
                }
            }
            else
            {
                cboPaperSize.Items.Add("Other");
                cboPaperSize.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A shown value that is found in slPS becomes Page itself. E.g. with values {A4, Letter},
        /// picking Letter gives index 1 and Page "Letter", while "Other" gives -1, which is clamped
        /// to 0 and yields "A4".
        /// </summary>
        private void cboPaperSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string sItem = "None";

            if (cboPaperSize.SelectedItem != null)
            {
                sItem = (string)cboPaperSize.SelectedItem;
                // "Other", shown when the device reports one size or none, stands for the first.
                if (slPS.Count > 0)
                    Page = (string)slPS.GetByIndex(Math.Max(slPS.IndexOfValue(sItem), 0));
            }
        }

        private void ctbBrightness_ValueChanged(object sender, EventArgs e)
        {
            ScannerBrightness = ctbBrightness.Value;
            // The format {0:#0} prints the whole number with at least one digit, so 0 shows as
            // "0".
            lblBrightnessValue.Text = String.Format("{0:#0}", ctbBrightness.Value);
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // The snapshot is taken before closing, so a later Cancel or reopen returns to these
            // accepted values.
            SaveOE();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SaveOE()
        {
            // Reading Resolution refreshes m_iRes from the buttons; brightness and noise come from
            // fields that the track bar handlers keep current.
            iResOE = Resolution;
            fDblPgOE = IsDblPageSel;
            fPortraitOE = IsPortraitSel;
            fLandscapeOE = IsLandscapeSel;
            iBrightnessOE = m_iBrightness;
            iNoiseLevelOE = m_iNoiseLevel;
            fColorOE = IsColorSel;
            fADFOE = IsADFSel;
            fDiscardBlanksOE = DiscardBlankPages;
        }

        private void RestoreOE()
        {
            // Before the first load there is no snapshot to trust, so defaults are applied; this
            // also applies any Cap flags set since construction.
            if (!fLoaded)
            {
                Reset();
                return;
            }
            Resolution = iResOE;
            IsDblPageSel = fDblPgOE;
            // The radio button is set first, and its CheckedChanged handlers may rewrite both
            // orientation fields; the outer assignment then forces the property to the snapshot
            // value.
            IsPortraitSel = rbPortrait.Checked = fPortraitOE;
            IsLandscapeSel = rbLandscape.Checked = fLandscapeOE;
            ScannerBrightness = ctbBrightness.Value = iBrightnessOE;
            NoiseLevel = ctbNoiseLevel.Value = iNoiseLevelOE;
            IsColorSel = fColorOE;
            IsADFSel = fADFOE;
            DiscardBlankPages = chkDiscardBlankPage.Checked = fDiscardBlanksOE;
        }

        /// <summary>
        /// This handler also runs when IsDblPageSel's setter changes the buttons.
        /// </summary>
        private void rbDoublePage_CheckedChanged(object sender, System.EventArgs e)
        {
            m_fDblPg = true;
        }

        private void rbSinglePage_CheckedChanged(object sender, System.EventArgs e)
        {
            m_fDblPg = false;
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            RestoreOE();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// RestoreOE runs before fLoaded is set, so the first show takes the defaults path and
        /// applies the Cap flags.
        /// </summary>
        private void FDeviceSettings_Load(object sender, System.EventArgs e)
        {
            RestoreOE();
            if (IsDblPgCap)
            rbDoublePage.Enabled = true;
            if (IsColorCap)
            rbColor.Enabled = true;
            fLoaded = true;
        }

        /// <summary>
        /// Each orientation handler sets both fields so they stay opposite.
        /// </summary>
        private void rbLandscape_CheckedChanged(object sender, System.EventArgs e)
        {
            IsLandscapeSel = true;
            IsPortraitSel = false;
        }

        private void rbPortrait_CheckedChanged(object sender, System.EventArgs e)
        {
            IsLandscapeSel = false;
            IsPortraitSel = true;
        }

        /// <summary>
        /// Reset also overwrites most snapshot fields, so a Cancel afterwards keeps those defaults.
        /// </summary>
        private void cmdRestore_Click(object sender, System.EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// These handlers use Click rather than CheckedChanged, so a property setter that checks a
        /// button doesn't re-enter its own handler.
        /// </summary>
        private void rbBW_Click(object sender, System.EventArgs e)
        {
            IsColorSel = false;
        }

        private void rbColor_Click(object sender, System.EventArgs e)
        {
            IsColorSel = true;
        }

        private void rbADF_Click(object sender, System.EventArgs e)
        {
            IsADFSel = true;
        }

        private void rbSingle_Click(object sender, System.EventArgs e)
        {
            IsADFSel = false;
        }

        private void ctbNoiseLevel_ValueChanged(object sender, EventArgs e)
        {
            // The field follows the track bar, and the label shows the whole number.
            NoiseLevel = ctbNoiseLevel.Value;
            lblNoisePercentage.Text = String.Format("{0:#0}", ctbNoiseLevel.Value);
        }

        private void chkDiscardBlankPage_CheckedChanged(object sender, EventArgs e)
        {
            DiscardBlankPages = chkDiscardBlankPage.Checked;
        }

        /// <summary>
        /// When called from Dispose(), this releases the designer's components before the base form
        /// releases itself.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDeviceSettings));
			this.gbBrightness = new System.Windows.Forms.GroupBox();
			this.ctbBrightness = new GradientControls.ColorTrackBar();
			this.lblPercent = new System.Windows.Forms.Label();
			this.lblBrightnessValue = new System.Windows.Forms.Label();
			this.lblLight = new System.Windows.Forms.Label();
			this.lblBrightnessDark = new System.Windows.Forms.Label();
			this.gbDuplex = new System.Windows.Forms.GroupBox();
			this.rbDoublePage = new System.Windows.Forms.RadioButton();
			this.rbSinglePage = new System.Windows.Forms.RadioButton();
			this.gbFeeder = new System.Windows.Forms.GroupBox();
			this.rbADF = new System.Windows.Forms.RadioButton();
			this.rbSingle = new System.Windows.Forms.RadioButton();
			this.gbResolution = new System.Windows.Forms.GroupBox();
			this.rbHiRes = new System.Windows.Forms.RadioButton();
			this.rbMedRes = new System.Windows.Forms.RadioButton();
			this.rbLowRes = new System.Windows.Forms.RadioButton();
			this.lblDefaults = new System.Windows.Forms.Label();
			this.gbLayout = new System.Windows.Forms.GroupBox();
			this.rbPortrait = new System.Windows.Forms.RadioButton();
			this.rbLandscape = new System.Windows.Forms.RadioButton();
			this.gbPaperSize = new System.Windows.Forms.GroupBox();
			this.cboPaperSize = new System.Windows.Forms.ComboBox();
			this.gbColor = new System.Windows.Forms.GroupBox();
			this.rbColor = new System.Windows.Forms.RadioButton();
			this.rbBW = new System.Windows.Forms.RadioButton();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdRestore = new System.Windows.Forms.Button();
			this.gbNoisePercentage = new System.Windows.Forms.GroupBox();
			this.chkDiscardBlankPage = new System.Windows.Forms.CheckBox();
			this.ctbNoiseLevel = new GradientControls.ColorTrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.lblNoisePercentage = new System.Windows.Forms.Label();
			this.lblNoiseHigh = new System.Windows.Forms.Label();
			this.lblNoiseLow = new System.Windows.Forms.Label();
			this.gbBrightness.SuspendLayout();
			this.gbDuplex.SuspendLayout();
			this.gbFeeder.SuspendLayout();
			this.gbResolution.SuspendLayout();
			this.gbLayout.SuspendLayout();
			this.gbPaperSize.SuspendLayout();
			this.gbColor.SuspendLayout();
			this.gbNoisePercentage.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbBrightness
			// 
			this.gbBrightness.BackColor = System.Drawing.SystemColors.Window;
			this.gbBrightness.Controls.Add(this.ctbBrightness);
			this.gbBrightness.Controls.Add(this.lblPercent);
			this.gbBrightness.Controls.Add(this.lblBrightnessValue);
			this.gbBrightness.Controls.Add(this.lblLight);
			this.gbBrightness.Controls.Add(this.lblBrightnessDark);
			this.gbBrightness.Location = new System.Drawing.Point(551, 185);
			this.gbBrightness.Name = "gbBrightness";
			this.gbBrightness.Size = new System.Drawing.Size(201, 80);
			this.gbBrightness.TabIndex = 89;
			this.gbBrightness.TabStop = false;
			this.gbBrightness.Text = "Brightness";
			// 
			// ctbBrightness
			// 
			this.ctbBrightness.BarBorderColor = System.Drawing.Color.Black;
			this.ctbBrightness.BarColor = System.Drawing.Color.White;
			this.ctbBrightness.BarOrientation = GradientControls.Orientations.horizontal;
			this.ctbBrightness.ControlCornerStyle = GradientControls.CornerStyles.rounded;
			this.ctbBrightness.Location = new System.Drawing.Point(16, 24);
			this.ctbBrightness.Maximum = 100;
			this.ctbBrightness.MaximumValueSide = GradientControls.Poles.positive;
			this.ctbBrightness.Minimum = 0;
			this.ctbBrightness.Name = "ctbBrightness";
			this.ctbBrightness.Size = new System.Drawing.Size(168, 25);
			this.ctbBrightness.TabIndex = 11;
			this.ctbBrightness.TrackerBorderColor = System.Drawing.Color.Black;
			this.ctbBrightness.TrackerColor = System.Drawing.Color.Red;
			this.ctbBrightness.TrackerSize = 25;
			this.ctbBrightness.Value = 50;
			this.ctbBrightness.ValueChanged += new GradientControls.ColorTrackBar.ValueChangedEventHandler(this.ctbBrightness_ValueChanged);
			// 
			// lblPercent
			// 
			this.lblPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPercent.Location = new System.Drawing.Point(111, 57);
			this.lblPercent.Name = "lblPercent";
			this.lblPercent.Size = new System.Drawing.Size(10, 11);
			this.lblPercent.TabIndex = 10;
			this.lblPercent.Text = "%";
			// 
			// lblBrightnessValue
			// 
			this.lblBrightnessValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBrightnessValue.Location = new System.Drawing.Point(88, 56);
			this.lblBrightnessValue.Name = "lblBrightnessValue";
			this.lblBrightnessValue.Size = new System.Drawing.Size(24, 13);
			this.lblBrightnessValue.TabIndex = 9;
			this.lblBrightnessValue.Text = "50";
			this.lblBrightnessValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLight
			// 
			this.lblLight.BackColor = System.Drawing.SystemColors.Window;
			this.lblLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLight.Location = new System.Drawing.Point(153, 56);
			this.lblLight.Name = "lblLight";
			this.lblLight.Size = new System.Drawing.Size(31, 13);
			this.lblLight.TabIndex = 7;
			this.lblLight.Text = "Light";
			// 
			// lblBrightnessDark
			// 
			this.lblBrightnessDark.BackColor = System.Drawing.SystemColors.Window;
			this.lblBrightnessDark.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBrightnessDark.Location = new System.Drawing.Point(16, 56);
			this.lblBrightnessDark.Name = "lblBrightnessDark";
			this.lblBrightnessDark.Size = new System.Drawing.Size(38, 12);
			this.lblBrightnessDark.TabIndex = 6;
			this.lblBrightnessDark.Text = "Dark";
			// 
			// gbDuplex
			// 
			this.gbDuplex.BackColor = System.Drawing.SystemColors.Window;
			this.gbDuplex.Controls.Add(this.rbDoublePage);
			this.gbDuplex.Controls.Add(this.rbSinglePage);
			this.gbDuplex.Location = new System.Drawing.Point(68, 239);
			this.gbDuplex.Name = "gbDuplex";
			this.gbDuplex.Size = new System.Drawing.Size(184, 48);
			this.gbDuplex.TabIndex = 85;
			this.gbDuplex.TabStop = false;
			this.gbDuplex.Text = "Single/Double Sided Pages";
			// 
			// rbDoublePage
			// 
			this.rbDoublePage.BackColor = System.Drawing.SystemColors.Window;
			this.rbDoublePage.Enabled = false;
			this.rbDoublePage.Location = new System.Drawing.Point(90, 16);
			this.rbDoublePage.Name = "rbDoublePage";
			this.rbDoublePage.Size = new System.Drawing.Size(64, 24);
			this.rbDoublePage.TabIndex = 2;
			this.rbDoublePage.TabStop = true;
			this.rbDoublePage.Text = "Double";
			this.rbDoublePage.UseVisualStyleBackColor = false;
			this.rbDoublePage.CheckedChanged += new System.EventHandler(this.rbDoublePage_CheckedChanged);
			// 
			// rbSinglePage
			// 
			this.rbSinglePage.BackColor = System.Drawing.SystemColors.Window;
			this.rbSinglePage.Checked = true;
			this.rbSinglePage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbSinglePage.Location = new System.Drawing.Point(16, 16);
			this.rbSinglePage.Name = "rbSinglePage";
			this.rbSinglePage.Size = new System.Drawing.Size(71, 24);
			this.rbSinglePage.TabIndex = 1;
			this.rbSinglePage.TabStop = true;
			this.rbSinglePage.Text = "Single";
			this.rbSinglePage.UseVisualStyleBackColor = false;
			this.rbSinglePage.CheckedChanged += new System.EventHandler(this.rbSinglePage_CheckedChanged);
			// 
			// gbFeeder
			// 
			this.gbFeeder.BackColor = System.Drawing.SystemColors.Window;
			this.gbFeeder.Controls.Add(this.rbADF);
			this.gbFeeder.Controls.Add(this.rbSingle);
			this.gbFeeder.Location = new System.Drawing.Point(304, 239);
			this.gbFeeder.Name = "gbFeeder";
			this.gbFeeder.Size = new System.Drawing.Size(201, 48);
			this.gbFeeder.TabIndex = 87;
			this.gbFeeder.TabStop = false;
			this.gbFeeder.Text = "Document Feeder";
			// 
			// rbADF
			// 
			this.rbADF.BackColor = System.Drawing.SystemColors.Window;
			this.rbADF.Checked = true;
			this.rbADF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbADF.Location = new System.Drawing.Point(16, 16);
			this.rbADF.Name = "rbADF";
			this.rbADF.Size = new System.Drawing.Size(90, 24);
			this.rbADF.TabIndex = 2;
			this.rbADF.TabStop = true;
			this.rbADF.Text = "Auto Feed";
			this.rbADF.UseVisualStyleBackColor = false;
			this.rbADF.Click += new System.EventHandler(this.rbADF_Click);
			// 
			// rbSingle
			// 
			this.rbSingle.BackColor = System.Drawing.SystemColors.Window;
			this.rbSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbSingle.Location = new System.Drawing.Point(131, 16);
			this.rbSingle.Name = "rbSingle";
			this.rbSingle.Size = new System.Drawing.Size(60, 24);
			this.rbSingle.TabIndex = 1;
			this.rbSingle.Text = "Single";
			this.rbSingle.UseVisualStyleBackColor = false;
			this.rbSingle.Click += new System.EventHandler(this.rbSingle_Click);
			// 
			// gbResolution
			// 
			this.gbResolution.BackColor = System.Drawing.SystemColors.Window;
			this.gbResolution.Controls.Add(this.rbHiRes);
			this.gbResolution.Controls.Add(this.rbMedRes);
			this.gbResolution.Controls.Add(this.rbLowRes);
			this.gbResolution.Location = new System.Drawing.Point(68, 185);
			this.gbResolution.Name = "gbResolution";
			this.gbResolution.Size = new System.Drawing.Size(184, 48);
			this.gbResolution.TabIndex = 84;
			this.gbResolution.TabStop = false;
			this.gbResolution.Text = "Resolution (Dots Per Inch)";
			// 
			// rbHiRes
			// 
			this.rbHiRes.BackColor = System.Drawing.SystemColors.Window;
			this.rbHiRes.Location = new System.Drawing.Point(128, 16);
			this.rbHiRes.Name = "rbHiRes";
			this.rbHiRes.Size = new System.Drawing.Size(48, 24);
			this.rbHiRes.TabIndex = 2;
			this.rbHiRes.Text = "400";
			this.rbHiRes.UseVisualStyleBackColor = false;
			// 
			// rbMedRes
			// 
			this.rbMedRes.BackColor = System.Drawing.SystemColors.Window;
			this.rbMedRes.Checked = true;
			this.rbMedRes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbMedRes.Location = new System.Drawing.Point(72, 16);
			this.rbMedRes.Name = "rbMedRes";
			this.rbMedRes.Size = new System.Drawing.Size(48, 24);
			this.rbMedRes.TabIndex = 1;
			this.rbMedRes.TabStop = true;
			this.rbMedRes.Text = "300";
			this.rbMedRes.UseVisualStyleBackColor = false;
			// 
			// rbLowRes
			// 
			this.rbLowRes.BackColor = System.Drawing.SystemColors.Window;
			this.rbLowRes.Location = new System.Drawing.Point(16, 16);
			this.rbLowRes.Name = "rbLowRes";
			this.rbLowRes.Size = new System.Drawing.Size(48, 24);
			this.rbLowRes.TabIndex = 0;
			this.rbLowRes.Text = "200";
			this.rbLowRes.UseVisualStyleBackColor = false;
			// 
			// lblDefaults
			// 
			this.lblDefaults.BackColor = System.Drawing.SystemColors.Window;
			this.lblDefaults.Location = new System.Drawing.Point(304, 358);
			this.lblDefaults.Name = "lblDefaults";
			this.lblDefaults.Size = new System.Drawing.Size(200, 16);
			this.lblDefaults.TabIndex = 92;
			this.lblDefaults.Text = "Options in BOLD are the default values";
			this.lblDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbLayout
			// 
			this.gbLayout.BackColor = System.Drawing.SystemColors.Window;
			this.gbLayout.Controls.Add(this.rbPortrait);
			this.gbLayout.Controls.Add(this.rbLandscape);
			this.gbLayout.Location = new System.Drawing.Point(68, 293);
			this.gbLayout.Name = "gbLayout";
			this.gbLayout.Size = new System.Drawing.Size(184, 48);
			this.gbLayout.TabIndex = 88;
			this.gbLayout.TabStop = false;
			this.gbLayout.Text = "Layout";
			// 
			// rbPortrait
			// 
			this.rbPortrait.BackColor = System.Drawing.SystemColors.Window;
			this.rbPortrait.Checked = true;
			this.rbPortrait.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbPortrait.Location = new System.Drawing.Point(16, 16);
			this.rbPortrait.Name = "rbPortrait";
			this.rbPortrait.Size = new System.Drawing.Size(72, 24);
			this.rbPortrait.TabIndex = 2;
			this.rbPortrait.TabStop = true;
			this.rbPortrait.Text = "Portrait";
			this.rbPortrait.UseVisualStyleBackColor = false;
			this.rbPortrait.CheckedChanged += new System.EventHandler(this.rbPortrait_CheckedChanged);
			// 
			// rbLandscape
			// 
			this.rbLandscape.BackColor = System.Drawing.SystemColors.Window;
			this.rbLandscape.Enabled = false;
			this.rbLandscape.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbLandscape.Location = new System.Drawing.Point(90, 16);
			this.rbLandscape.Name = "rbLandscape";
			this.rbLandscape.Size = new System.Drawing.Size(80, 24);
			this.rbLandscape.TabIndex = 1;
			this.rbLandscape.Text = "Landscape";
			this.rbLandscape.UseVisualStyleBackColor = false;
			this.rbLandscape.CheckedChanged += new System.EventHandler(this.rbLandscape_CheckedChanged);
			// 
			// gbPaperSize
			// 
			this.gbPaperSize.BackColor = System.Drawing.SystemColors.Window;
			this.gbPaperSize.Controls.Add(this.cboPaperSize);
			this.gbPaperSize.Location = new System.Drawing.Point(307, 293);
			this.gbPaperSize.Name = "gbPaperSize";
			this.gbPaperSize.Size = new System.Drawing.Size(198, 48);
			this.gbPaperSize.TabIndex = 91;
			this.gbPaperSize.TabStop = false;
			this.gbPaperSize.Text = "Paper Size";
			// 
			// cboPaperSize
			// 
			this.cboPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPaperSize.Items.AddRange(new object[] {
            "Select a scanner"});
			this.cboPaperSize.Location = new System.Drawing.Point(8, 16);
			this.cboPaperSize.Name = "cboPaperSize";
			this.cboPaperSize.Size = new System.Drawing.Size(184, 21);
			this.cboPaperSize.Sorted = true;
			this.cboPaperSize.TabIndex = 6;
			this.cboPaperSize.SelectedIndexChanged += new System.EventHandler(this.cboPaperSize_SelectedIndexChanged);
			// 
			// gbColor
			// 
			this.gbColor.BackColor = System.Drawing.SystemColors.Window;
			this.gbColor.Controls.Add(this.rbColor);
			this.gbColor.Controls.Add(this.rbBW);
			this.gbColor.Location = new System.Drawing.Point(304, 185);
			this.gbColor.Name = "gbColor";
			this.gbColor.Size = new System.Drawing.Size(201, 48);
			this.gbColor.TabIndex = 86;
			this.gbColor.TabStop = false;
			this.gbColor.Text = "Color";
			// 
			// rbColor
			// 
			this.rbColor.BackColor = System.Drawing.SystemColors.Window;
			this.rbColor.Enabled = false;
			this.rbColor.Location = new System.Drawing.Point(131, 16);
			this.rbColor.Name = "rbColor";
			this.rbColor.Size = new System.Drawing.Size(56, 24);
			this.rbColor.TabIndex = 2;
			this.rbColor.Text = "Color";
			this.rbColor.UseVisualStyleBackColor = false;
			this.rbColor.Click += new System.EventHandler(this.rbColor_Click);
			// 
			// rbBW
			// 
			this.rbBW.BackColor = System.Drawing.SystemColors.Window;
			this.rbBW.Checked = true;
			this.rbBW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbBW.Location = new System.Drawing.Point(16, 16);
			this.rbBW.Name = "rbBW";
			this.rbBW.Size = new System.Drawing.Size(109, 24);
			this.rbBW.TabIndex = 1;
			this.rbBW.TabStop = true;
			this.rbBW.Text = "Black && White";
			this.rbBW.UseVisualStyleBackColor = false;
			this.rbBW.Click += new System.EventHandler(this.rbBW_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cmdOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdOK.Location = new System.Drawing.Point(320, 495);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(81, 41);
			this.cmdOK.TabIndex = 93;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = false;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cmdCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdCancel.Location = new System.Drawing.Point(407, 495);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(81, 41);
			this.cmdCancel.TabIndex = 94;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = false;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdRestore
			// 
			this.cmdRestore.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.cmdRestore.Location = new System.Drawing.Point(307, 378);
			this.cmdRestore.Name = "cmdRestore";
			this.cmdRestore.Size = new System.Drawing.Size(197, 23);
			this.cmdRestore.TabIndex = 95;
			this.cmdRestore.Text = "Restore default settings";
			this.cmdRestore.UseVisualStyleBackColor = false;
			this.cmdRestore.Click += new System.EventHandler(this.cmdRestore_Click);
			// 
			// gbNoisePercentage
			// 
			this.gbNoisePercentage.BackColor = System.Drawing.SystemColors.Window;
			this.gbNoisePercentage.Controls.Add(this.chkDiscardBlankPage);
			this.gbNoisePercentage.Controls.Add(this.ctbNoiseLevel);
			this.gbNoisePercentage.Controls.Add(this.label1);
			this.gbNoisePercentage.Controls.Add(this.lblNoisePercentage);
			this.gbNoisePercentage.Controls.Add(this.lblNoiseHigh);
			this.gbNoisePercentage.Controls.Add(this.lblNoiseLow);
			this.gbNoisePercentage.Location = new System.Drawing.Point(551, 293);
			this.gbNoisePercentage.Name = "gbNoisePercentage";
			this.gbNoisePercentage.Size = new System.Drawing.Size(201, 108);
			this.gbNoisePercentage.TabIndex = 96;
			this.gbNoisePercentage.TabStop = false;
			this.gbNoisePercentage.Text = "Blank Page Noise Level (%)";
			// 
			// chkDiscardBlankPage
			// 
			this.chkDiscardBlankPage.AutoSize = true;
			this.chkDiscardBlankPage.Location = new System.Drawing.Point(18, 82);
			this.chkDiscardBlankPage.Name = "chkDiscardBlankPage";
			this.chkDiscardBlankPage.Size = new System.Drawing.Size(125, 17);
			this.chkDiscardBlankPage.TabIndex = 12;
			this.chkDiscardBlankPage.Text = "Discard Blank Pages";
			this.chkDiscardBlankPage.UseVisualStyleBackColor = true;
			this.chkDiscardBlankPage.CheckedChanged += new System.EventHandler(this.chkDiscardBlankPage_CheckedChanged);
			// 
			// ctbNoiseLevel
			// 
			this.ctbNoiseLevel.BarBorderColor = System.Drawing.Color.Black;
			this.ctbNoiseLevel.BarColor = System.Drawing.Color.White;
			this.ctbNoiseLevel.BarOrientation = GradientControls.Orientations.horizontal;
			this.ctbNoiseLevel.ControlCornerStyle = GradientControls.CornerStyles.rounded;
			this.ctbNoiseLevel.Location = new System.Drawing.Point(16, 24);
			this.ctbNoiseLevel.Maximum = 100;
			this.ctbNoiseLevel.MaximumValueSide = GradientControls.Poles.positive;
			this.ctbNoiseLevel.Minimum = 0;
			this.ctbNoiseLevel.Name = "ctbNoiseLevel";
			this.ctbNoiseLevel.Size = new System.Drawing.Size(168, 25);
			this.ctbNoiseLevel.TabIndex = 11;
			this.ctbNoiseLevel.TrackerBorderColor = System.Drawing.Color.Black;
			this.ctbNoiseLevel.TrackerColor = System.Drawing.Color.Red;
			this.ctbNoiseLevel.TrackerSize = 25;
			this.ctbNoiseLevel.Value = 5;
			this.ctbNoiseLevel.ValueChanged += new GradientControls.ColorTrackBar.ValueChangedEventHandler(this.ctbNoiseLevel_ValueChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(111, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 11);
			this.label1.TabIndex = 10;
			this.label1.Text = "%";
			// 
			// lblNoisePercentage
			// 
			this.lblNoisePercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNoisePercentage.Location = new System.Drawing.Point(88, 56);
			this.lblNoisePercentage.Name = "lblNoisePercentage";
			this.lblNoisePercentage.Size = new System.Drawing.Size(24, 13);
			this.lblNoisePercentage.TabIndex = 9;
			this.lblNoisePercentage.Text = "5";
			this.lblNoisePercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNoiseHigh
			// 
			this.lblNoiseHigh.BackColor = System.Drawing.SystemColors.Window;
			this.lblNoiseHigh.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNoiseHigh.Location = new System.Drawing.Point(153, 56);
			this.lblNoiseHigh.Name = "lblNoiseHigh";
			this.lblNoiseHigh.Size = new System.Drawing.Size(31, 13);
			this.lblNoiseHigh.TabIndex = 7;
			this.lblNoiseHigh.Text = "High";
			// 
			// lblNoiseLow
			// 
			this.lblNoiseLow.BackColor = System.Drawing.SystemColors.Window;
			this.lblNoiseLow.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNoiseLow.Location = new System.Drawing.Point(16, 56);
			this.lblNoiseLow.Name = "lblNoiseLow";
			this.lblNoiseLow.Size = new System.Drawing.Size(38, 12);
			this.lblNoiseLow.TabIndex = 6;
			this.lblNoiseLow.Text = "Low";
			// 
			// FDeviceSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(794, 568);
			this.Controls.Add(this.gbNoisePercentage);
			this.Controls.Add(this.cmdRestore);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.gbBrightness);
			this.Controls.Add(this.gbDuplex);
			this.Controls.Add(this.gbFeeder);
			this.Controls.Add(this.gbResolution);
			this.Controls.Add(this.lblDefaults);
			this.Controls.Add(this.gbLayout);
			this.Controls.Add(this.gbPaperSize);
			this.Controls.Add(this.gbColor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FDeviceSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Scanner/Device Settings";
			this.Load += new System.EventHandler(this.FDeviceSettings_Load);
			this.gbBrightness.ResumeLayout(false);
			this.gbDuplex.ResumeLayout(false);
			this.gbFeeder.ResumeLayout(false);
			this.gbResolution.ResumeLayout(false);
			this.gbLayout.ResumeLayout(false);
			this.gbPaperSize.ResumeLayout(false);
			this.gbColor.ResumeLayout(false);
			this.gbNoisePercentage.ResumeLayout(false);
			this.gbNoisePercentage.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

    }
}
