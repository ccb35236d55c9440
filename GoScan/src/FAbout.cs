/*
 * An about dialog titled and captioned from the constructor's argument. The Count setter stores
 * the images left and rewrites the count label, and OK closes the dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace GoScan
{
	/// <summary>
	/// Help > About: the product caption and, in an evaluation, the images left to scan.
	/// </summary>
	public class FAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.Button cmdOK;
		private int m_iCount;

		public FAbout(string sCaption)
		{
			InitializeComponent();
			this.Text = "About " + sCaption;
			lblCaption.Text = sCaption;
		}

		/// <summary>
		/// Images left in the evaluation.
		/// </summary>
		public int Count
		{
			get { return m_iCount; }
			set
			{
				m_iCount = value;
				// Count 12 shows "12 image(s) left in this evaluation."; until Count is set the
				// label stays empty.
				lblCount.Text = value.ToString() + " image(s) left in this evaluation.";
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblCaption = new System.Windows.Forms.Label();
			this.lblCount = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCaption
			// 
			this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblCaption.Location = new System.Drawing.Point(12, 12);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(300, 24);
			this.lblCaption.TabIndex = 0;
			// 
			// lblCount
			// 
			this.lblCount.Location = new System.Drawing.Point(12, 44);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(300, 16);
			this.lblCount.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(237, 72);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 25);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			// 
			// FAbout
			// 
			this.AcceptButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(324, 109);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.lblCount);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
