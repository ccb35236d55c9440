/*
 * Both values are read from CIni when the form is built, copied into the spin boxes on Load and
 * copied back only when OK is clicked. Callers should therefore read ImageThreshold and
 * PollingInterval after ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace GoScan
{
	/// <summary>
	/// Hot Folder > Settings: the file count that starts processing (0 for every poll) and the
	/// polling interval in seconds, starting from GoScan.ini's HotFolder section. OK takes the
	/// values, Cancel keeps the last ones.
	/// </summary>
	public class FHotFolderSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblThreshold;
		private System.Windows.Forms.NumericUpDown nudThreshold;
		private System.Windows.Forms.Label lblInterval;
		private System.Windows.Forms.NumericUpDown nudInterval;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private int m_iImageThreshold;
		private int m_iPollingInterval;

		public FHotFolderSettings()
		{
			InitializeComponent();
			CIni oIni = new CIni();
			m_iImageThreshold = Convert.ToInt32(oIni.ImageProcessingThreshold);
			m_iPollingInterval = Convert.ToInt32(oIni.PollingInterval);
		}

		public int ImageThreshold
		{
			get { return m_iImageThreshold; }
		}

		public int PollingInterval
		{
			get { return m_iPollingInterval; }
		}

		private void FHotFolderSettings_Load(object sender, System.EventArgs e)
		{
			// NumericUpDown throws ArgumentOutOfRangeException for a value outside its range, here
			// 0 to 9999 and 0 to 3600, so a larger ini value fails when the form loads.
			nudThreshold.Value = m_iImageThreshold;
			nudInterval.Value = m_iPollingInterval;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			m_iImageThreshold = (int)nudThreshold.Value;
			m_iPollingInterval = (int)nudInterval.Value;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel leaves the fields as the ini gave them or as the last OK set them.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblThreshold = new System.Windows.Forms.Label();
			this.nudThreshold = new System.Windows.Forms.NumericUpDown();
			this.lblInterval = new System.Windows.Forms.Label();
			this.nudInterval = new System.Windows.Forms.NumericUpDown();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// lblThreshold
			// 
			this.lblThreshold.Location = new System.Drawing.Point(12, 14);
			this.lblThreshold.Name = "lblThreshold";
			this.lblThreshold.Size = new System.Drawing.Size(230, 16);
			this.lblThreshold.TabIndex = 0;
			this.lblThreshold.Text = "Image threshold (files, 0 = every poll):";
			// 
			// nudThreshold
			// 
			this.nudThreshold.Location = new System.Drawing.Point(248, 12);
			this.nudThreshold.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.nudThreshold.Name = "nudThreshold";
			this.nudThreshold.Size = new System.Drawing.Size(70, 20);
			this.nudThreshold.TabIndex = 1;
			// 
			// lblInterval
			// 
			this.lblInterval.Location = new System.Drawing.Point(12, 40);
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.Size = new System.Drawing.Size(230, 16);
			this.lblInterval.TabIndex = 2;
			this.lblInterval.Text = "Polling interval (seconds):";
			// 
			// nudInterval
			// 
			this.nudInterval.Location = new System.Drawing.Point(248, 38);
			this.nudInterval.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
			this.nudInterval.Name = "nudInterval";
			this.nudInterval.Size = new System.Drawing.Size(70, 20);
			this.nudInterval.TabIndex = 3;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(162, 70);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 25);
			this.cmdOK.TabIndex = 4;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(243, 70);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 25);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// FHotFolderSettings
			// 
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(330, 107);
			this.Controls.Add(this.lblThreshold);
			this.Controls.Add(this.nudThreshold);
			this.Controls.Add(this.lblInterval);
			this.Controls.Add(this.nudInterval);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FHotFolderSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Hot Folder Settings";
			this.Load += new System.EventHandler(this.FHotFolderSettings_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
