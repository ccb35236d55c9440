/*
 * Each button sets RetCode and a matching DialogResult before closing, Abort for discard and OK
 * for keep, so a caller may test either one.
 */
using System;
using System.Windows.Forms;

namespace GoScan
{
	/// <summary>
	/// Shown when the images scanned differ from the sheets typed. RetCode 1 discards the batch,
	/// 0 keeps it.
	/// </summary>
	public class FPageCount : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button cmdDiscard;
		private System.Windows.Forms.Button cmdKeep;
		/// <summary>
		/// Defaults to 0, so closing the window from its title bar reports the same RetCode as
		/// Keep.
		/// </summary>
		private int m_iRetCode;

		public FPageCount()
		{
			InitializeComponent();
		}

		public int RetCode
		{
			get { return m_iRetCode; }
		}

		private void cmdDiscard_Click(object sender, System.EventArgs e)
		{
			m_iRetCode = 1;
			this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		private void cmdKeep_Click(object sender, System.EventArgs e)
		{
			m_iRetCode = 0;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.cmdDiscard = new System.Windows.Forms.Button();
			this.cmdKeep = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(360, 40);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "The number of images scanned differs from the number of sheets entered.\nDiscard this batch or keep it?";
			// 
			// cmdDiscard
			// 
			this.cmdDiscard.Location = new System.Drawing.Point(196, 64);
			this.cmdDiscard.Name = "cmdDiscard";
			this.cmdDiscard.Size = new System.Drawing.Size(85, 25);
			this.cmdDiscard.TabIndex = 1;
			this.cmdDiscard.Text = "Discard";
			this.cmdDiscard.Click += new System.EventHandler(this.cmdDiscard_Click);
			// 
			// cmdKeep
			// 
			this.cmdKeep.Location = new System.Drawing.Point(287, 64);
			this.cmdKeep.Name = "cmdKeep";
			this.cmdKeep.Size = new System.Drawing.Size(85, 25);
			this.cmdKeep.TabIndex = 2;
			this.cmdKeep.Text = "Keep";
			this.cmdKeep.Click += new System.EventHandler(this.cmdKeep_Click);
			// 
			// FPageCount
			// 
			this.ClientSize = new System.Drawing.Size(384, 101);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.cmdDiscard);
			this.Controls.Add(this.cmdKeep);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FPageCount";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sheet Count Mismatch";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
