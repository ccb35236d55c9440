/*
 * Each button sets RetCode and closes, Abort with DialogResult.Abort and Continue with
 * DialogResult.OK; the codes run opposite to FPageCount's, where 1 discards.
 */
using System;
using System.Windows.Forms;

namespace GoScan
{
	/// <summary>
	/// Shown when a file transmission failed. RetCode 1 goes on with the work, 0 aborts it.
	/// </summary>
	public class FXMIT : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button cmdAbort;
		private System.Windows.Forms.Button cmdContinue;
		/// <summary>
		/// Defaults to 0, so closing the window from its title bar reports the same RetCode as
		/// Abort.
		/// </summary>
		private int m_iRetCode;

		public FXMIT()
		{
			InitializeComponent();
		}

		public int RetCode
		{
			get { return m_iRetCode; }
		}

		private void cmdAbort_Click(object sender, System.EventArgs e)
		{
			m_iRetCode = 0;
			this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		private void cmdContinue_Click(object sender, System.EventArgs e)
		{
			m_iRetCode = 1;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.cmdAbort = new System.Windows.Forms.Button();
			this.cmdContinue = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(360, 40);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "The file transmission failed.\nContinue without the upload or abort?";
			// 
			// cmdAbort
			// 
			this.cmdAbort.Location = new System.Drawing.Point(196, 64);
			this.cmdAbort.Name = "cmdAbort";
			this.cmdAbort.Size = new System.Drawing.Size(85, 25);
			this.cmdAbort.TabIndex = 1;
			this.cmdAbort.Text = "Abort";
			this.cmdAbort.Click += new System.EventHandler(this.cmdAbort_Click);
			// 
			// cmdContinue
			// 
			this.cmdContinue.Location = new System.Drawing.Point(287, 64);
			this.cmdContinue.Name = "cmdContinue";
			this.cmdContinue.Size = new System.Drawing.Size(85, 25);
			this.cmdContinue.TabIndex = 2;
			this.cmdContinue.Text = "Continue";
			this.cmdContinue.Click += new System.EventHandler(this.cmdContinue_Click);
			// 
			// FXMIT
			// 
			this.ClientSize = new System.Drawing.Size(384, 101);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.cmdAbort);
			this.Controls.Add(this.cmdContinue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FXMIT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Transmission Failed";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
