namespace GoScan
{
    partial class FCoverSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            TenTec.Windows.iGridLib.iGColPattern iGColPattern1 = new TenTec.Windows.iGridLib.iGColPattern();
            TenTec.Windows.iGridLib.iGColPattern iGColPattern2 = new TenTec.Windows.iGridLib.iGColPattern();
            TenTec.Windows.iGridLib.iGColPattern iGColPattern3 = new TenTec.Windows.iGridLib.iGColPattern();
            TenTec.Windows.iGridLib.iGColPattern iGColPattern4 = new TenTec.Windows.iGridLib.iGColPattern();
            TenTec.Windows.iGridLib.iGColPattern iGColPattern5 = new TenTec.Windows.iGridLib.iGColPattern();
            TenTec.Windows.iGridLib.iGColPattern iGColPattern6 = new TenTec.Windows.iGridLib.iGColPattern();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FCoverSheet));
            this.igCSCol1CellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.igCSCol1ColHdrStyle = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.igCSCol0CellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.igCSCol0ColHdrStyle = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.igCSCol2CellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.igCSCol2ColHdrStyle = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.igCSCol3CellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.igCSCol3ColHdrStyle = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.igCSCol4CellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.igCSCol4ColHdrStyle = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.igCSCol5CellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.igCSCol5ColHdrStyle = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.igCS = new TenTec.Windows.iGridLib.iGrid("IGRID_LICENSE_KEY");
            this.iGrid1DefaultCellStyle1 = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.iGrid1DefaultColHdrStyle1 = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.iGrid1RowTextColCellStyle1 = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.cmdClearTable = new System.Windows.Forms.Button();
            this.ttOutputOrder = new System.Windows.Forms.ToolTip(this.components);
            this.gbCS = new System.Windows.Forms.GroupBox();
            this.cmdSaveSheets = new System.Windows.Forms.Button();
            this.lblDeviceSelect = new System.Windows.Forms.Label();
            this.txtBC = new System.Windows.Forms.TextBox();
            this.lblBC = new System.Windows.Forms.Label();
            this.cboScanners = new System.Windows.Forms.ComboBox();
            this.igSheets = new TenTec.Windows.iGridLib.iGrid("IGRID_LICENSE_KEY");
            this.iGrid1DefaultCellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.iGrid1DefaultColHdrStyle = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.iGrid1RowTextColCellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.cmdAnalyze = new System.Windows.Forms.Button();
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.cmdManual = new System.Windows.Forms.Button();
            this.cmdSaveSettings = new System.Windows.Forms.Button();
            this.vsTwain = new AxVSTWAINLib.AxVintaSoftTwain();
            this.tmrMsg = new System.Windows.Forms.Timer(this.components);
            this.ttSelDel = new System.Windows.Forms.ToolTip(this.components);
            this.ttIllegals = new System.Windows.Forms.ToolTip(this.components);
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.ttFieldValue = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.igCS)).BeginInit();
            this.gbCS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.igSheets)).BeginInit();
            this.gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vsTwain)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cmdOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdOK.Location = new System.Drawing.Point(603, 518);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(81, 41);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cmdCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.Location = new System.Drawing.Point(690, 518);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(81, 41);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // igCS
            // 
            iGColPattern1.CellStyle = this.igCSCol1CellStyle;
            iGColPattern1.ColHdrStyle = this.igCSCol1ColHdrStyle;
            iGColPattern1.Key = "Selected";
            iGColPattern1.Width = 19;
            iGColPattern2.CellStyle = this.igCSCol0CellStyle;
            iGColPattern2.ColHdrStyle = this.igCSCol0ColHdrStyle;
            iGColPattern2.Key = "FieldType";
            iGColPattern2.Text = "Field Type";
            iGColPattern2.Width = 69;
            iGColPattern3.CellStyle = this.igCSCol2CellStyle;
            iGColPattern3.ColHdrStyle = this.igCSCol2ColHdrStyle;
            iGColPattern3.Key = "FieldName";
            iGColPattern3.Text = "Field Name";
            iGColPattern3.Width = 189;
            iGColPattern4.CellStyle = this.igCSCol3CellStyle;
            iGColPattern4.ColHdrStyle = this.igCSCol3ColHdrStyle;
            iGColPattern4.Key = "FieldValue";
            iGColPattern4.Text = "Field Value";
            iGColPattern4.Width = 262;
            iGColPattern5.CellStyle = this.igCSCol4CellStyle;
            iGColPattern5.ColHdrStyle = this.igCSCol4ColHdrStyle;
            iGColPattern5.Key = "OutputOrder";
            iGColPattern5.Text = "Output Order";
            iGColPattern5.Width = 111;
            iGColPattern6.CellStyle = this.igCSCol5CellStyle;
            iGColPattern6.ColHdrStyle = this.igCSCol5ColHdrStyle;
            iGColPattern6.Key = "ID";
            iGColPattern6.Text = "ID";
            iGColPattern6.Visible = false;
            this.igCS.Cols.AddRange(new TenTec.Windows.iGridLib.iGColPattern[] {
            iGColPattern1,
            iGColPattern2,
            iGColPattern3,
            iGColPattern4,
            iGColPattern5,
            iGColPattern6});
            this.igCS.DefaultCol.CellStyle = this.iGrid1DefaultCellStyle1;
            this.igCS.DefaultCol.ColHdrStyle = this.iGrid1DefaultColHdrStyle1;
            this.igCS.Enabled = false;
            this.igCS.Header.Height = 19;
            this.igCS.Location = new System.Drawing.Point(8, 19);
            this.igCS.Name = "igCS";
            this.igCS.RowTextCol.CellStyle = this.iGrid1RowTextColCellStyle1;
            this.igCS.Size = new System.Drawing.Size(654, 234);
            this.igCS.TabIndex = 11;
            this.igCS.CellMouseLeave += new TenTec.Windows.iGridLib.iGCellMouseEnterLeaveEventHandler(this.igCS_CellMouseLeave);
            this.igCS.BeforeCommitEdit += new TenTec.Windows.iGridLib.iGBeforeCommitEditEventHandler(this.igCS_BeforeCommitEdit);
            this.igCS.CellMouseEnter += new TenTec.Windows.iGridLib.iGCellMouseEnterLeaveEventHandler(this.igCS_CellMouseEnter);
            this.igCS.Leave += new System.EventHandler(this.igCS_Leave);
            // 
            // cmdClearTable
            // 
            this.cmdClearTable.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cmdClearTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClearTable.Location = new System.Drawing.Point(677, 212);
            this.cmdClearTable.Name = "cmdClearTable";
            this.cmdClearTable.Size = new System.Drawing.Size(81, 41);
            this.cmdClearTable.TabIndex = 6;
            this.cmdClearTable.Text = "Clear Table";
            this.cmdClearTable.UseVisualStyleBackColor = false;
            this.cmdClearTable.Click += new System.EventHandler(this.cmdClearTable_Click);
            // 
            // ttOutputOrder
            // 
            this.ttOutputOrder.IsBalloon = true;
            this.ttOutputOrder.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttOutputOrder.ToolTipTitle = "Output Order";
            // 
            // gbCS
            // 
            this.gbCS.Controls.Add(this.cmdSaveSheets);
            this.gbCS.Controls.Add(this.lblDeviceSelect);
            this.gbCS.Controls.Add(this.txtBC);
            this.gbCS.Controls.Add(this.lblBC);
            this.gbCS.Controls.Add(this.cboScanners);
            this.gbCS.Controls.Add(this.igSheets);
            this.gbCS.Controls.Add(this.cmdAnalyze);
            this.gbCS.Location = new System.Drawing.Point(13, 13);
            this.gbCS.Name = "gbCS";
            this.gbCS.Size = new System.Drawing.Size(764, 186);
            this.gbCS.TabIndex = 14;
            this.gbCS.TabStop = false;
            this.gbCS.Text = "Cover Sheets";
            // 
            // cmdSaveSheets
            // 
            this.cmdSaveSheets.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cmdSaveSheets.Enabled = false;
            this.cmdSaveSheets.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSaveSheets.Location = new System.Drawing.Point(677, 91);
            this.cmdSaveSheets.Name = "cmdSaveSheets";
            this.cmdSaveSheets.Size = new System.Drawing.Size(81, 41);
            this.cmdSaveSheets.TabIndex = 2;
            this.cmdSaveSheets.Text = "Save";
            this.cmdSaveSheets.UseVisualStyleBackColor = false;
            this.cmdSaveSheets.Click += new System.EventHandler(this.cmdSaveSheets_Click);
            // 
            // lblDeviceSelect
            // 
            this.lblDeviceSelect.AutoSize = true;
            this.lblDeviceSelect.Location = new System.Drawing.Point(429, 20);
            this.lblDeviceSelect.Name = "lblDeviceSelect";
            this.lblDeviceSelect.Size = new System.Drawing.Size(88, 13);
            this.lblDeviceSelect.TabIndex = 20;
            this.lblDeviceSelect.Text = "Device Selection";
            // 
            // txtBC
            // 
            this.txtBC.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtBC.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBC.Location = new System.Drawing.Point(584, 167);
            this.txtBC.Name = "txtBC";
            this.txtBC.Size = new System.Drawing.Size(24, 13);
            this.txtBC.TabIndex = 19;
            this.txtBC.TabStop = false;
            // 
            // lblBC
            // 
            this.lblBC.AutoSize = true;
            this.lblBC.Location = new System.Drawing.Point(426, 166);
            this.lblBC.Name = "lblBC";
            this.lblBC.Size = new System.Drawing.Size(157, 13);
            this.lblBC.TabIndex = 18;
            this.lblBC.Text = "Barcodes found during analysis:";
            // 
            // cboScanners
            // 
            this.cboScanners.FormattingEnabled = true;
            this.cboScanners.Location = new System.Drawing.Point(429, 41);
            this.cboScanners.Name = "cboScanners";
            this.cboScanners.Size = new System.Drawing.Size(196, 21);
            this.cboScanners.TabIndex = 9;
            this.cboScanners.SelectedIndexChanged += new System.EventHandler(this.cboScanners_SelectedIndexChanged);
            // 
            // igSheets
            // 
            this.igSheets.DefaultCol.CellStyle = this.iGrid1DefaultCellStyle;
            this.igSheets.DefaultCol.ColHdrStyle = this.iGrid1DefaultColHdrStyle;
            this.igSheets.Header.Height = 19;
            this.igSheets.Location = new System.Drawing.Point(10, 20);
            this.igSheets.Name = "igSheets";
            this.igSheets.RowTextCol.CellStyle = this.iGrid1RowTextColCellStyle;
            this.igSheets.Size = new System.Drawing.Size(390, 160);
            this.igSheets.TabIndex = 10;
            this.igSheets.CurCellChanged += new System.EventHandler(this.igSheets_CurCellChanged);
            this.igSheets.BeforeCommitEdit += new TenTec.Windows.iGridLib.iGBeforeCommitEditEventHandler(this.igSheets_BeforeCommitEdit);
            this.igSheets.CurRowChanged += new System.EventHandler(this.igSheets_CurRowChanged);
            this.igSheets.KeyDown += new System.Windows.Forms.KeyEventHandler(this.igSheets_KeyDown);
            this.igSheets.CellMouseDown += new TenTec.Windows.iGridLib.iGCellMouseDownEventHandler(this.igSheets_CellMouseDown);
            // 
            // cmdAnalyze
            // 
            this.cmdAnalyze.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cmdAnalyze.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAnalyze.Location = new System.Drawing.Point(677, 138);
            this.cmdAnalyze.Name = "cmdAnalyze";
            this.cmdAnalyze.Size = new System.Drawing.Size(81, 41);
            this.cmdAnalyze.TabIndex = 1;
            this.cmdAnalyze.Text = "Auto Analyze";
            this.cmdAnalyze.UseVisualStyleBackColor = false;
            this.cmdAnalyze.Click += new System.EventHandler(this.cmdAnalyze_Click);
            // 
            // gbSettings
            // 
            this.gbSettings.Controls.Add(this.cmdManual);
            this.gbSettings.Controls.Add(this.cmdSaveSettings);
            this.gbSettings.Controls.Add(this.igCS);
            this.gbSettings.Controls.Add(this.cmdClearTable);
            this.gbSettings.Location = new System.Drawing.Point(13, 206);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(764, 259);
            this.gbSettings.TabIndex = 15;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Coversheet Settings";
            // 
            // cmdManual
            // 
            this.cmdManual.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cmdManual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdManual.Location = new System.Drawing.Point(677, 165);
            this.cmdManual.Name = "cmdManual";
            this.cmdManual.Size = new System.Drawing.Size(81, 41);
            this.cmdManual.TabIndex = 12;
            this.cmdManual.Text = "Manual Entry";
            this.cmdManual.UseVisualStyleBackColor = false;
            this.cmdManual.Click += new System.EventHandler(this.cmdManual_Click);
            // 
            // cmdSaveSettings
            // 
            this.cmdSaveSettings.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cmdSaveSettings.CausesValidation = false;
            this.cmdSaveSettings.Enabled = false;
            this.cmdSaveSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSaveSettings.Location = new System.Drawing.Point(677, 118);
            this.cmdSaveSettings.Name = "cmdSaveSettings";
            this.cmdSaveSettings.Size = new System.Drawing.Size(81, 41);
            this.cmdSaveSettings.TabIndex = 4;
            this.cmdSaveSettings.Text = "Save";
            this.cmdSaveSettings.UseVisualStyleBackColor = false;
            this.cmdSaveSettings.Click += new System.EventHandler(this.cmdSaveSettings_Click);
            // 
            // vsTwain
            // 
            this.vsTwain.Enabled = true;
            this.vsTwain.Location = new System.Drawing.Point(743, 471);
            this.vsTwain.Name = "vsTwain";
            this.vsTwain.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("vsTwain.OcxState")));
            this.vsTwain.Size = new System.Drawing.Size(34, 34);
            this.vsTwain.TabIndex = 16;
            this.vsTwain.PostScan += new AxVSTWAINLib._IVintaSoftTwainEvents_PostScanEventHandler(this.vsTwain_PostScan);
            // 
            // tmrMsg
            // 
            this.tmrMsg.Interval = 6000;
            this.tmrMsg.Tick += new System.EventHandler(this.tmrMsg_Tick);
            // 
            // ttSelDel
            // 
            this.ttSelDel.IsBalloon = true;
            this.ttSelDel.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttSelDel.ToolTipTitle = "Selection to Save/Delete";
            // 
            // ttIllegals
            // 
            this.ttIllegals.IsBalloon = true;
            this.ttIllegals.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.ttIllegals.ToolTipTitle = "FieldName Characters";
            // 
            // txtStatus
            // 
            this.txtStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.Location = new System.Drawing.Point(13, 519);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(583, 38);
            this.txtStatus.TabIndex = 17;
            // 
            // ttFieldValue
            // 
            this.ttFieldValue.IsBalloon = true;
            this.ttFieldValue.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttFieldValue.ToolTipTitle = "Field Values";
            // 
            // FCoverSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(794, 568);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.vsTwain);
            this.Controls.Add(this.gbSettings);
            this.Controls.Add(this.gbCS);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FCoverSheet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GoScan Coversheet Values";
            this.Load += new System.EventHandler(this.FCoverSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.igCS)).EndInit();
            this.gbCS.ResumeLayout(false);
            this.gbCS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.igSheets)).EndInit();
            this.gbSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vsTwain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private TenTec.Windows.iGridLib.iGrid igCS;
        private TenTec.Windows.iGridLib.iGCellStyle iGrid1DefaultCellStyle1;
        private TenTec.Windows.iGridLib.iGColHdrStyle iGrid1DefaultColHdrStyle1;
        private TenTec.Windows.iGridLib.iGCellStyle iGrid1RowTextColCellStyle1;
        private System.Windows.Forms.Button cmdClearTable;
        private System.Windows.Forms.ToolTip ttOutputOrder;
        private System.Windows.Forms.GroupBox gbCS;
        private System.Windows.Forms.Button cmdAnalyze;
        private TenTec.Windows.iGridLib.iGrid igSheets;
        private TenTec.Windows.iGridLib.iGCellStyle iGrid1DefaultCellStyle;
        private TenTec.Windows.iGridLib.iGColHdrStyle iGrid1DefaultColHdrStyle;
        private TenTec.Windows.iGridLib.iGCellStyle iGrid1RowTextColCellStyle;
        private System.Windows.Forms.GroupBox gbSettings;
        private AxVSTWAINLib.AxVintaSoftTwain vsTwain;
        private System.Windows.Forms.ComboBox cboScanners;
        private System.Windows.Forms.TextBox txtBC;
        private System.Windows.Forms.Label lblBC;
        private System.Windows.Forms.Label lblDeviceSelect;
        private TenTec.Windows.iGridLib.iGCellStyle igCSCol0CellStyle;
        private TenTec.Windows.iGridLib.iGColHdrStyle igCSCol0ColHdrStyle;
        private TenTec.Windows.iGridLib.iGCellStyle igCSCol1CellStyle;
        private TenTec.Windows.iGridLib.iGColHdrStyle igCSCol1ColHdrStyle;
        private TenTec.Windows.iGridLib.iGCellStyle igCSCol2CellStyle;
        private TenTec.Windows.iGridLib.iGColHdrStyle igCSCol2ColHdrStyle;
        private TenTec.Windows.iGridLib.iGCellStyle igCSCol3CellStyle;
        private TenTec.Windows.iGridLib.iGColHdrStyle igCSCol3ColHdrStyle;
        private TenTec.Windows.iGridLib.iGCellStyle igCSCol4CellStyle;
        private TenTec.Windows.iGridLib.iGColHdrStyle igCSCol4ColHdrStyle;
        private TenTec.Windows.iGridLib.iGCellStyle igCSCol5CellStyle;
        private TenTec.Windows.iGridLib.iGColHdrStyle igCSCol5ColHdrStyle;
        private System.Windows.Forms.Button cmdSaveSheets;
        private System.Windows.Forms.Button cmdSaveSettings;
        private System.Windows.Forms.Timer tmrMsg;
        private System.Windows.Forms.Button cmdManual;
        private System.Windows.Forms.ToolTip ttSelDel;
        private System.Windows.Forms.ToolTip ttIllegals;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.ToolTip ttFieldValue;
    }
}
