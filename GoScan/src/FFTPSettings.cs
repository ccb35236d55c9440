/*
 * A read-only view: the constructor puts the given server name into a text box the user cannot
 * edit, and OK, also the accept button, closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace GoScan
{
	/// <summary>
	/// File > FTP Server > Settings: shows the configured FTP server.
	/// </summary>
	public class FFTPSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.Button cmdOK;

		public FFTPSettings(string sServer)
		{
			InitializeComponent();
			txtServer.Text = sServer;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblServer = new System.Windows.Forms.Label();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblServer
			// 
			this.lblServer.Location = new System.Drawing.Point(12, 15);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(70, 16);
			this.lblServer.TabIndex = 0;
			this.lblServer.Text = "FTP Server:";
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(88, 12);
			this.txtServer.Name = "txtServer";
			this.txtServer.ReadOnly = true;
			this.txtServer.Size = new System.Drawing.Size(224, 20);
			this.txtServer.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(237, 44);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 25);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			// 
			// FFTPSettings
			// 
			this.AcceptButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(324, 81);
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FFTPSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FTP Settings";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
