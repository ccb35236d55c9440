/*
 * Lets the user keep a list of cover sheet records and, for the selected one, a table of field
 * settings built by scanning a sample page and reading its barcodes. The upper grid is filled from
 * the Sheets table, and each of its rows is tagged with its DataRow. Row 0 of that grid is an
 * input row for adding a sheet, and edits reach the database only when the adapter's Update runs
 * on Save. Selecting a sheet loads its Settings rows into the lower grid, and Auto Analyze scans a
 * page whose PostScan event turns each distinct barcode into one settings row. Settings are saved
 * by deleting every stored row for the sheet ID and inserting the checked ones, and OK saves once
 * more before copying the checked field names, ordered by output order, into FieldInfo for the
 * caller.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using TenTec.Windows.iGridLib;
using DTK.Barcode;
using System.IO;
using System.Text;

namespace GoScan
{
	/// <summary>
	/// Summary description for CoverSheet
	/// </summary>
	public partial class FCoverSheet : System.Windows.Forms.Form
	{ 
		/// <summary>
		/// Helper used for the direct SQL statements: the Settings queries and inserts, and the
		/// deletes run when a sheet is removed.
		/// </summary>
		private CDBFns db = new CDBFns();
        /// <summary>
        /// Connection, adapter and DataSet for the Sheets table; the adapter's update, insert and
        /// delete commands are built in the Load handler and used by the sheet Save button.
        /// </summary>
        private OleDbConnection coSheets;
        private OleDbCommand cmdSheets;
        private OleDbDataAdapter daSheets;
        private System.Data.DataSet dsSheets;

        /// <summary>
        /// Column indexes of the settings grid, in the order its columns are added by the designer;
        /// the hidden ID column at index 5 has no entry.
        /// </summary>
        private enum FIELD_COLS { eSelected = 0, eType, eFieldName, eFieldValue, eOutputOrder }

        /// <summary>
        /// Filled only when OK is pressed: maps a numeric key built from output order and row to
        /// the field name of each checked row, so iterating it yields names in output order.
        /// </summary>
        public SortedList FieldInfo = new SortedList();

        private int m_iTotalFields;
        private string m_sSV;
        private string m_sFN;
        /// <summary>
        /// Set whenever a settings cell is committed or a manual row is added, cleared after a
        /// successful settings save; the grid's Leave handler uses it to keep Save enabled.
        /// </summary>
        private bool fIsNewRecord = false;
        /// <summary>
        /// Set when a field name clashes with another row's name, so the next clean name commit
        /// knows to clear the red highlighting.
        /// </summary>
        private bool fIsNonUnique = false;

        /// <summary>
        /// User-facing texts shown in the status box, in message boxes and in the balloon tooltips
        /// of the settings grid.
        /// </summary>
        private string sOK = "Please insert a coversheet to be analyzed.";
        private string sDup = "You've already selected this output value - please select another.";
        private string sSel = "Please select a cover sheet prior to analyzing!";
        private string sNoDat = "No data related to this coversheet - please analyze a coversheet!";
        private string sNoBarcodes = "No barcodes detected on page!";
        private string sNotUnique = "Please make sure that all field names are unique!";
        private string sAnalyzing = "Analyzing coversheet - please standby ...";
        private string sAbort = "Aborting analysis ...";
        private string sErase = "Erase old settings information?";
        private string sConfirmDelete = "Are you sure you want to delete this coversheet?";
        private string sSaveCS = "Coversheet saved!";
        private string sCSAnalyzed = "Coversheet analyzed successfully!";
        private string sInvalidFieldName = "Invalid Field Name";
        private string sNoBlankEntries = "Blank entries are not allowed in this field!\nPlease enter a valid entry (e.g. no empty fields or illegal characters).";
        private string sSelDel = "A selected field will be saved into the coversheet database.  If you wish to\ndelete a field simply un-check it and click on the Save button.";
        private string sIllegalChars = "The following characters are not allowed: !@#$%^&*()\\/\nnor are spaces in the fieldname.";
        private string sOut = "The output order controls the appearance (e.g. order of values) in the extracted data file.";
        private string sFieldValues = "Field values are applicable only to static fields.\nDynamic values will be gathered at runtime.";
        private int[] m_iOutputOrder;

		public FCoverSheet()
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();
		}	

        #region Public Variables
        /// <summary>
        /// Filled by the OK handler from the checked Static row; if several rows are Static, the
        /// last one in grid order wins.
        /// </summary>
        public string StaticValue { get { return m_sSV; } set { m_sSV = value; } }
        public string StaticFieldName { get { return m_sFN; } set { m_sFN = value; } }
        /// <summary>
        /// Set to the settings row count when OK is pressed and reset to 0 on load.
        /// </summary>
        public int TotalFields { get { return m_iTotalFields; } set { m_iTotalFields = value; } }

        public int OutputOrder(int iIdx) { return m_iOutputOrder[iIdx]; }
        /// <summary>
        /// Reads the field name straight from the settings grid, so it is only meaningful while the
        /// grid still holds its rows.
        /// </summary>
        public string FieldName(int iRow) { return igCS.Rows[iRow].Cells["FieldName"].Value.ToString(); }
        #endregion


        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            int iFields;
            // The assignment records the row count in TotalFields before testing it; with no rows
            // nothing is saved or collected.
            if ((TotalFields = igCS.Rows.Count) > 0)
            {
                // Runs the same save as the Save button, including its empty-cell checks, before
                // the grid is read into FieldInfo.
                cmdSaveSettings_Click(sender, e);
                m_iOutputOrder = new int[TotalFields];
                for (iFields = 0; iFields < igCS.Rows.Count; iFields++)
                {
                    // Only checked rows reach FieldInfo, matching what the settings save writes.
                    if (Convert.ToBoolean(igCS.Cells[iFields, "Selected"].Value))
                    { 
                        // Keyed by output order as a number, then by row, so orders sort past 9
                        // and equal orders (both reset to 0) keep both fields.
                        FieldInfo.Add(Convert.ToInt32(igCS.Rows[iFields].Cells["OutputOrder"].Value) * igCS.Rows.Count + iFields, igCS.Rows[iFields].Cells["FieldName"].Value.ToString());
                        // A Static row carries a fixed value; its value and name are kept for the
                        // caller through the public properties.
                        if (igCS.Rows[iFields].Cells["FieldType"].Value.Equals("Static"))
                        {
                            StaticValue = igCS.Rows[iFields].Cells["FieldValue"].Value.ToString();
                            StaticFieldName = igCS.Rows[iFields].Cells["FieldName"].Value.ToString();
                        }
                    }
                }
            }
            // The scanner control is released before the dialog closes.
            vsTwain.Dispose();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FCoverSheet_Load(object sender, System.EventArgs e)
        {

            // Load resets the field count and shows the prompt, then sets up the scanner list
            // before reading the Sheets table.
            TotalFields = 0;
            txtStatus.Text = sOK;

            RegisterTwain();

            try
            {
                igSheets.BeginUpdate();
                // The connection is opened only for Fill and closed straight after; the adapter
                // reopens it on its own when Update runs later.
                coSheets = new OleDbConnection(db.DBConnectionString);
                coSheets.Open();

                daSheets = new OleDbDataAdapter("SELECT * FROM Sheets", coSheets);

                // OLE DB parameters are matched by position, not by name, so each Parameters.Add
                // order below has to follow the order of the question marks in its SQL text.
                cmdSheets = new OleDbCommand("UPDATE Sheets SET Name=? WHERE (CSID=?)", coSheets);

                cmdSheets.Parameters.Add("Name", OleDbType.VarWChar, 50, "Name");
                cmdSheets.Parameters.Add("CSID", OleDbType.BigInt, 0, "CSID");
                daSheets.UpdateCommand = cmdSheets;

                // Insert command used for DataRows added through the input row.
                cmdSheets = new OleDbCommand("INSERT INTO Sheets(CSID, Name) VALUES(?, ?)", coSheets);

                cmdSheets.Parameters.Add("CSID", OleDbType.BigInt, 0, "CSID");
                cmdSheets.Parameters.Add("Name", OleDbType.VarChar, 50, "Name");
                daSheets.InsertCommand = cmdSheets;

                // Delete command used for DataRows marked deleted by RemoveRow.
                cmdSheets = new OleDbCommand("DELETE FROM Sheets WHERE (CSID=?)", coSheets);
                cmdSheets.Parameters.Add("CSID", OleDbType.BigInt, 0, "CSID");
                daSheets.DeleteCommand = cmdSheets;

                dsSheets = new System.Data.DataSet();
                daSheets.Fill(dsSheets);
                coSheets.Close();

                // The grid is built from the table, so grid row n and table row n describe the
                // same sheet until the input row is inserted below.
                igSheets.FillWithData(dsSheets.Tables[0]);

                // Setup appropriate database settings. 
                dsSheets.Tables[0].Columns["CSID"].AutoIncrement = true;
                // New rows get IDs above every loaded one: with stored CSIDs 3 and 7 the seed is
                // 8; with an empty table GetMaxID returns 0 and the seed is 1.
                dsSheets.Tables[0].Columns["CSID"].AutoIncrementSeed = GetMaxID() + 1;
                dsSheets.Tables[0].Columns["CSID"].Unique = true;

                // The ID column is read-only and left out of selection, so only the name can be
                // edited in the sheet grid.
                igSheets.Cols["CSID"].CellStyle.ReadOnly = iGBool.True;
                igSheets.Cols["CSID"].IncludeInSelect = false;
                igSheets.SilentValidation = true;

                // Every loaded row is set to the same preferred height as the default row.
                igSheets.DefaultRow.Height = igSheets.GetPreferredRowHeight(true, false);
                foreach (iGRow row in igSheets.Rows)
                {
                    row.Height = igSheets.DefaultRow.Height;
                }

                // Tags link each grid row to its DataRow; this has to run before the input row is
                // inserted at index 0, after which grid indexes are one higher than table indexes
                // while the tags stay with their rows.
                for (int iRows = 0; iRows < igSheets.Rows.Count; iRows++)
                {
                    igSheets.Rows[iRows].Tag = dsSheets.Tables[0].Rows[iRows];
                }

                // Widens the Name column to fill the grid beside column 0, leaving 5 pixels spare.
                igSheets.Cols["Name"].Width = igSheets.Width - igSheets.Cols[0].Width - 5;

                // Freezing one row pins the input row at the top, with a thick edge drawn below
                // it.
                igSheets.FrozenArea.RowCount = 1;
                igSheets.FrozenArea.RowsEdge.Color = SystemColors.ControlDarkDark;
                igSheets.FrozenArea.RowsEdge.Width = 4;

                igSheets.RowTextCol.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;

                // Add an empty row 
                iGRow row1 = igSheets.Rows.Insert(0);
                // An Empty-type row shows only its row text; its type is switched to Normal while
                // a new sheet is typed into it, which is how IsEditingEmptyRow tells editing from
                // idle.
                row1.Type = iGRowType.Empty;
                row1.RowTextCell.Value = "Click here to add a new coversheet";
                row1.Cells[0].TextAlign = iGContentAlignment.MiddleCenter;
                row1.AutoHeight();

                igSheets.SortObject.Add("CSID");
                igSheets.Sort();
            }
            catch (Exception exError)
            {
                System.Windows.Forms.MessageBox.Show("Exception in Load event: " + exError.Message);
            }
            finally
            {
                // Runs even after an exception, so the connection is closed and the grid's update
                // mode is ended.
                if (coSheets != null) coSheets.Close();
                igSheets.EndUpdate();
            }
        }

        /// <summary>
        /// Scans the loaded Sheets rows for the largest CSID; the value is cast straight to int, so
        /// the column must hold Int32 values with no nulls.
        /// </summary>
        public int GetMaxID()
        {
            int iTemp;
            int iMaxID = 0;
            foreach (System.Data.DataRow dr in dsSheets.Tables[0].Rows)
            {
                iTemp = (int)dr["CSID"];
                if (iTemp > iMaxID)
                {
                    iMaxID = iTemp;
                }
            }
            return iMaxID;
        }

        private void cmdAnalyze_Click(object sender, System.EventArgs e)
        {
            DialogResult drSel;
            bool fDoIt = true;
            string sCap = "Coversheet Analysis";

            // A result of 0 means no saved sheet is current, including when the input row is
            // current.
            if (GetCurrentSheetID() > 0)
            {
                // Existing settings rows are only replaced after the user agrees; answering No
                // leaves them and stops the scan.
                if (igCS.Rows.Count > 0)
                {
                    drSel = MessageBox.Show(sErase, sCap, MessageBoxButtons.YesNo);

                    if (drSel == DialogResult.Yes)
                    {
                        igCS.Rows.Clear();
                    }
                    else
                    {
                        fDoIt = false;
                        Msg(sCap, sAbort);
                    }
                }

                if (fDoIt == true)
                {
                    txtStatus.Text = sAnalyzing;
                    // Enables the sheet Save button so cmdSaveSettings can save any pending sheet
                    // change before it writes settings.
                    cmdSaveSheets.Enabled = true;
                    // Scans without the device's own dialog at 300 dpi in black and white with
                    // memory transfer; Acquire only starts the scan, and the results arrive later
                    // in the PostScan handler.
                    vsTwain.showUI = 0;
                    vsTwain.resolution = 300;
                    vsTwain.pixelType = VSTWAINLib.enumPixelType.vsTWPT_BW;
                    vsTwain.disableAfterAcquire = 1;
                    vsTwain.tiffCompression = VSTWAINLib.enumTiffCompression.vsTWTF_ADOBE_DEFLATE;
                    vsTwain.transferMode = VSTWAINLib.enumTransferMode.vsTWSX_MEMORY;
                    vsTwain.Acquire();
                }
            }
            else
            {
                Msg(sCap, sSel);
            }
        }

        private void vsTwain_PostScan(object sender, AxVSTWAINLib._IVintaSoftTwainEvents_PostScanEvent e)
        {
            // Save the image in TIF format, grab barcode out of Upper-Right corner, 
            // and close the data source if we're done.
            txtStatus.Text = sCSAnalyzed;

            // Saves the scanned pages, reads their barcodes and fills the settings grid with them.
            SaveImageFull();

            // Moves focus to the settings grid so the new rows can be edited at once.
            igCS.Focus();
        }

        /// <summary>
        /// Starts the TWAIN control, registers it, and lists every source's product name in the
        /// device combo; each step runs only if the previous call returned 1.
        /// </summary>
        private void RegisterTwain()
        {
            // Register TWAIN license
            string RegistrationCode = "VINTASOFT_REGISTRATION_CODE";

            // Find all available TWAIN sources installed on the system and 
            // open default TWAIN device  (also can be sourceindex=-1 to open default
            // user-selectable device or sourceindex = >=0 to select TWAIN device from
            // the list loaded (for instance, 0 for the first device, 1 for the second)
            if (vsTwain.StartDevice() == 1)
            {
                // Register key for commercial version
                if (vsTwain.Register("Sample Licensee", "licensee@scanning-office.example", RegistrationCode) == 1)
                {
                    // Setting SelectedIndex to 0 raises the combo's SelectedIndexChanged handler,
                    // which opens and checks that first device; with no sources the combo stays
                    // empty.
                    if (vsTwain.sourcesCount > 0)
                    {
                        cboScanners.BeginUpdate();
                        for (int i = 0; i < vsTwain.sourcesCount; i++)
                        {
                            cboScanners.Items.Add(vsTwain.GetSourceProductName(i));
                        }
                        cboScanners.EndUpdate();
                        cboScanners.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the acquired pages to a temporary TIFF, reads barcodes from it and turns each
        /// distinct barcode string into one settings row.
        /// </summary>
        private void SaveImageFull()
        {
            string sCap = "Saving Image";
            BarcodeReader br = new BarcodeReader();
            Barcode[] code;

            br.SetRegistrationCode("DTK_REGISTRATION_CODE_1");
            br.SetRegistrationCode("DTK_REGISTRATION_CODE_2");
            br.SetRegistrationCode("DTK_REGISTRATION_CODE_3");

            // The reader looks for Code 39, Code 128 and PDF417 symbols.
            br.ReadCode39 = true;
            br.ReadCode128 = true;
            br.ReadPDF417 = true;

            br.ScanRight = true;
            br.ThresholdLevel = 0;
            br.ScanInterval = 1;
            int i;

            // The file lives in the folder named by the TEMP variable and is deleted first so no
            // earlier scan is read back.
            string sFileName = Environment.GetEnvironmentVariable("TEMP") + "\\Analysis.tif";
            if (File.Exists(sFileName)) { File.Delete(sFileName); }

            try
            {
                // Each acquired image is saved to the same path; a return of 0 shows an error box
                // and the loop goes on with the next image.
                for (i = 0; i < vsTwain.numImages; i++)
                {
                    if (vsTwain.SaveImage(i, sFileName) == 0)
                    {
                        Msg(sCap, "Error writing MASTER TIF!");
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("Exception error while saving MASTER file: " + e1.Message);
            }

            ArrayList ArrayBarCode = new ArrayList();
            ArrayList ArrayPageNumber = new ArrayList();

            // Scanning starts from page 1 and runs in the right, up and down directions.
            br.ScanPage = 1;
            br.ScanRight = true;
            br.ScanUp = true;
            br.ScanDown = true;

            code = br.Read(sFileName);
            // Shows the raw count before duplicates are removed: four barcodes read where two
            // share the same text show 4 here but give three rows.
            txtBC.Text = code.Length.ToString();
            // Barcodes are kept in the order returned, and only the first occurrence of each
            // string is kept, with its page number.
            if (code.Length > 0)
            {
                try
                {
                    foreach (Barcode b in code)
                    {
                        //Goes though the barcodes in the returned code and adds each to an array.
                        if (!ArrayBarCode.Contains(b.BarcodeString))
                        {
                            ArrayBarCode.Add(b.BarcodeString);
                            ArrayPageNumber.Add(b.Page);
                        }
                    }
                }
                catch (Exception e2)
                {
                    MessageBox.Show("Exception error while extracting barcode values: " + e2.Message);
                }
                // The output order drop-down lists 1 up to the barcode count, and the cell cannot
                // be typed into, so orders can only be picked from that list.
                iGDropDownList ComboOrder = new iGDropDownList();
                igCS.BeginUpdate();

                iGCellStyle c1 = igCS.Cols["OutputOrder"].CellStyle;
                //set celltype to DropDown so that the DropDownControl can be shown as specified
                c1.Type = iGCellType.DropDown;
                c1.DropDownControl = ComboOrder;
                c1.TextAlign = iGContentAlignment.MiddleRight;
                //only allows DropDownControl to specify the cell's value
                c1.TypeFlags = iGCellTypeFlags.NoKeyEdit;
                //add content to the DropDownList

                iGDropDownList ComboType = new iGDropDownList();
                // Item 0 is Static and item 1 is Variable; the rows below use these indexes.
                ComboType.Items.Add("Static");
                ComboType.Items.Add("Variable");

                iGCellStyle c2 = igCS.Cols["FieldType"].CellStyle;
                //set celltype to DropDown so that the DropDownControl can be shown as specified
                c2.Type = iGCellType.DropDown;
                c2.DropDownControl = ComboType;

                iGCellStyle c3 = igCS.Cols["Selected"].CellStyle;
                c3.Type = iGCellType.CheckBox;

                //check returned barcodes
                for (int i1 = 1; i1 <= ArrayBarCode.Count; i1++)
                {
                    // Each barcode becomes row i1-1 with the name Field-i1, the barcode text as
                    // value, and output order i1, so three barcodes give orders 1, 2 and 3.
                    ComboOrder.Items.Add(i1.ToString());
                    igCS.Rows.Add();
                    i = i1 - 1;
                    igCS.Rows[i].Cells["Selected"].Value = true;
                    igCS.Rows[i].Cells["FieldType"].Value = ComboType.Items[1].Value;
                    igCS.Rows[i].Cells["FieldName"].Value = "Field-" + i1.ToString();
                    igCS.Rows[i].Cells["FieldValue"].Value = ArrayBarCode[i];
                    igCS.Rows[i].Cells["OutputOrder"].Value = i1;
                }
                //Reset the first row to a static field so that it can contain a factility name, etc.
                igCS.Rows[0].Cells["FieldType"].Value = ComboType.Items[0].Value;

                // The Save button for settings is enabled whether or not barcodes were found, and
                // the data source is opened again afterwards.
                igCS.EndUpdate();
            }
            else
            {
                Msg(sCap, sNoBarcodes);
            }
            cmdSaveSettings.Enabled = true;
            vsTwain.OpenDataSource();
        }

        private void cboScanners_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The source of the item's name, as a device removed from the list shifts the
                // items after it.
                vsTwain.sourceIndex = cboScanners.SelectedIndex;
                // The loop runs from the last source down to the first, so the lowest source index
                // with the same product name is kept; with names at 0 and 2 both matching, the
                // source index ends at 0.
                for (int i = vsTwain.sourcesCount - 1; i >= 0; i--)
                    if (vsTwain.GetSourceProductName(i).Equals(cboScanners.SelectedItem))
                        vsTwain.sourceIndex = i;
                // A device that opens but fails the check is dropped from the combo, and selecting
                // index 0 runs this handler again for the first entry.
                if (vsTwain.OpenDataSource() == 1 && ValidateDevice() == false)
                {
                    cboScanners.Items.RemoveAt(cboScanners.SelectedIndex);
                    cboScanners.SelectedIndex = 0;
                }
            }
            catch (Exception exSel)
            {
                MessageBox.Show("Exception in cboScanners_SelectedIndexChanged(): " + exSel.Message);
            }
        }

        /// <summary>
        /// Accepts a device only when the control reports support for capability 1 and its product
        /// name does not contain "Camera".
        /// </summary>
        private bool ValidateDevice()
        {
            bool fOK = false;
            vsTwain.capability = 1;
            if (vsTwain.IsCapSupported() == 1 && cboScanners.SelectedItem.ToString().Contains("Camera") == false)
            {
                fOK = true;
            }

            return fOK;
        }

        /// <summary>
        /// Update sends every added, changed and deleted row of the Sheets DataSet through the
        /// three commands set up on load.
        /// </summary>
        private void cmdSaveSheets_Click(object sender, System.EventArgs e)
        {
            try
            {
                daSheets.Update(dsSheets);
                txtStatus.Text = sSaveCS;
                // The button is turned off only on success; cmdSaveSettings relies on a
                // still-enabled button to tell that the sheet save failed.
                cmdSaveSheets.Enabled = false;
            }
            catch (Exception exSave)
            {
                MessageBox.Show("Exception in cmdSaveSheets(): " + exSave.Message);
            }
            finally
            {
                // The barcode count box is cleared whether the save worked or not.
                txtBC.Text = "";
            }
        }

        /// <summary>
        /// Only the space character is removed; other whitespace stays, so "Field 1" becomes
        /// "Field1".
        /// </summary>
        private string TrimAll(string sIn)
        {
            // removes all the spaces from a given string...
            StringBuilder sbNew = new StringBuilder();
            for (int i = 0; i < sIn.Length; i++)
            {
                if (sIn[i] != ' ')
                    sbNew.Append(sIn[i]);
            }
            return Convert.ToString(sbNew);
        }

        /// <summary>
        /// For example it's becomes it''s, which the database reads back as the single quote.
        /// </summary>
        private string SqlText(string sIn)
        {
            // doubles single quotes so the value can sit inside a SQL string literal
            return sIn.Replace("'", "''");
        }

        /// <summary>
        /// Each column except the type column has its own balloon tooltip; the text is attached to
        /// the whole grid while the pointer is over that column and removed again by the leave
        /// handler.
        /// </summary>
        private void igCS_CellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            switch (e.ColIndex)
            {
                case (int)FIELD_COLS.eSelected:
                    ttSelDel.SetToolTip(igCS, sSelDel);
                    break;
                case (int)FIELD_COLS.eOutputOrder:
                    ttOutputOrder.SetToolTip(igCS, sOut);
                    break;
                case (int)FIELD_COLS.eFieldName:
                    ttIllegals.SetToolTip(igCS, sIllegalChars);
                    break;
                case (int)FIELD_COLS.eFieldValue:
                    ttFieldValue.SetToolTip(igCS, sFieldValues);
                    break;
                case (int)FIELD_COLS.eType:
                default: break;
            }
        }

        private void igCS_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            switch (e.ColIndex)
            {
                case (int)FIELD_COLS.eSelected:
                    ttSelDel.SetToolTip(igCS, null);
                    break;
                case (int)FIELD_COLS.eOutputOrder:
                    ttOutputOrder.SetToolTip(igCS, null);
                    break;
                case (int)FIELD_COLS.eFieldName:
                    ttIllegals.SetToolTip(igCS, null);
                    break;
                case (int)FIELD_COLS.eFieldValue:
                    ttFieldValue.SetToolTip(igCS, null);
                    break;
                case (int)FIELD_COLS.eType:
                default: break;
            }
        }


        /// <summary>
        /// Checks each settings edit before it is kept: blank values, illegal characters in names,
        /// duplicate output orders and duplicate names.
        /// </summary>
        private void igCS_BeforeCommitEdit(object sender, TenTec.Windows.iGridLib.iGBeforeCommitEditEventArgs e)
        {
            bool fEmpty = false;
            bool fInvalid = false;
            char[] illChars = new char[]{'!','@','#','$','%','^','&','*','(',')',' ','\\','/'};
            StringBuilder sbNew = new StringBuilder();

            try
            {
                if (e.Exception != null)
                {
                    MessageBox.Show(e.Exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Result = iGEditResult.Cancel;
                }
                else
                {
                    // An edit on a row whose type cell reads Variable and whose name cell is
                    // non-empty skips the blank check; otherwise a null or empty new value is
                    // reported as an empty field and no further checks run.
                    if (igCS.Cells[e.RowIndex, (int)FIELD_COLS.eType].ToString().Equals("Variable") && igCS.Cells[e.RowIndex, (int)FIELD_COLS.eFieldName].ToString().Length > 0)
                    {
                        fEmpty = false;
                    }
                    else if (e.NewValue == null || e.NewValue.ToString().Length == 0)
                    {
                        fEmpty = true;
                        e.Result = iGEditResult.Continue;
                        Msg("Empty Field!", "Please enter a value for this field.");
                    }

                    if (fEmpty == false)
                    {
                        switch (e.ColIndex)
                        {
                            case (int)FIELD_COLS.eFieldName:
                                if (e.NewValue != null)
                                {
                                    // Illegal characters are stripped rather than refused: "a b!c"
                                    // is stored as "abc", since the space is in the list too.
                                    if (e.NewValue.ToString().IndexOfAny(illChars) != -1)
                                    {
                                        for (int i = 0; i < e.NewValue.ToString().Length; i++)
                                        {
                                            if (e.NewValue.ToString().IndexOfAny(illChars, i, 1) == -1)
                                            {
                                                sbNew.Append((e.NewValue.ToString())[i]);
                                            }
                                        }
                                        e.NewValue = sbNew.ToString();
                                    }
                                }
                                else
                                {
                                    // A null name shows the blank-entries warning and marks the
                                    // edit invalid, so neither the uniqueness check nor the write
                                    // below runs.
                                    MessageBox.Show(sNoBlankEntries, sInvalidFieldName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    e.Result = iGEditResult.Continue;
                                    fInvalid = true;
                                }
                                break;

                            case (int)FIELD_COLS.eOutputOrder:
                                // On a clash this resets the other row's order to 0 and shows a
                                // message; the new value is still written by the code below.
                                ValidateOutputOrder(e.ColIndex, e.RowIndex, e.NewValue.ToString());
                                break;

                            default:
                                break;
                        }

                        // Only name edits are compared against the other rows' names; other
                        // columns pass through the loops without a match.
                        if (!fInvalid)
                        {
                            // do a little uniqueness chk here
                            for (int i = 0; i < igCS.Rows.Count; i++)
                            {
                                for (int j = 0; j < igCS.Rows.Count; j++)
                                {
                                    if (e.RowIndex != j && e.ColIndex == (int)FIELD_COLS.eFieldName)
                                    {
                                        // On a clash both cells turn red and the method returns
                                        // before the new value is written, so the cell keeps its
                                        // old content.
                                        if (e.NewValue.Equals(igCS.Rows[j].Cells["FieldName"].Value))
                                        {
                                            // show an error message...
                                            Msg(sInvalidFieldName, sNotUnique);
                                            igCS.Rows[j].Cells["FieldName"].BackColor = Color.Red;
                                            igCS.Rows[e.RowIndex].Cells["FieldName"].BackColor = Color.Red;
                                            fIsNonUnique = true;
                                            return;
                                        }
                                    }
                                }
                            }
                            // After a clash, the next name commit that passes repaints the whole
                            // name column white.
                            if (fIsNonUnique == true)
                            {
                                fIsNonUnique = false;
                                SetupSettingsColor((int)FIELD_COLS.eFieldName, Color.White);
                            }

                            // The value is written into the cell here, and the edit marks the
                            // settings as changed and enables Save.
                            igCS.Cells[e.RowIndex, e.ColIndex].Value = e.NewValue;
                            fIsNewRecord = true;
                            cmdSaveSettings.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception exError)
            {
                MessageBox.Show(exError.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Result = iGEditResult.Cancel;
            }

        }

        /// <summary>
        /// Keeps the settings Save button enabled when focus leaves the grid after an edit.
        /// </summary>
        private void igCS_Leave(object sender, System.EventArgs e)
        {
            if (fIsNewRecord)
            {
                cmdSaveSettings.Enabled = true;
            }
        }

        /// <summary>
        /// All cells in the column share one new style object, which replaces any style set per
        /// cell there, such as the red clash colour.
        /// </summary>
        private void SetupSettingsColor(int colIndex, Color color)
        {
            // To setup an entire column or cell with a different back color.
            iGCellStyle Style = new iGCellStyle();
            Style.BackColor = color;
            for (int i = 0; i < igCS.Rows.Count; i++)
            {
                igCS.Cells[i, colIndex].Style = Style;
            }
        }

        /// <summary>
        /// Compares the new order text with the OutputOrder text of every other row; the first
        /// match is reset to 0 and the result is false.
        /// </summary>
        private bool ValidateOutputOrder(int iCol, int iRow, string sVal)
        {
            bool fIsOK = true;

            if (iCol == (int)FIELD_COLS.eOutputOrder)
            {
                for (int i = 0; i < igCS.Rows.Count; i++)
                {
                    if (i != iRow)
                    {
                        if (sVal.Equals(igCS.Rows[i].Cells["OutputOrder"].Value.ToString()))
                        {
                            Msg("Order Validation", sDup);
                            igCS.Rows[i].Cells["OutputOrder"].Value = 0;
                            fIsOK = false;
                            break;
                        }
                    }
                }
            }

            return fIsOK;
        }

        /// <summary>
        /// Clears only the grid; if settings are saved afterwards, the sheet's stored rows are
        /// deleted and none are inserted.
        /// </summary>
        private void cmdClearTable_Click(object sender, System.EventArgs e)
        {
            igCS.Rows.Clear();
        }

        private void igSheets_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            // A click on the input row that is not already being edited starts editing in the
            // clicked column instead of the grid's normal handling.
            if (e.RowIndex == 0 && !IsEditingEmptyRow())
            {
                iGCol col = this.igSheets.Cols.FromX(e.MousePos.X);
                StartEditEmptyRow(col.Index);
                e.DoDefault = false;
            }
        }

        private void igSheets_KeyDown(object sender, KeyEventArgs e)
        {
            if (igSheets.CurCell != null)
            {
                // Keys on a stored sheet row: Delete removes it after confirmation, and any key on
                // such a row enables the sheet Save button.
                if (igSheets.CurCell.RowIndex != 0)
                {
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (MessageBox.Show(sConfirmDelete,
                                "Delete Confirmation", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            // Both deletes use the ID of the current row, so they must run before
                            // RemoveRow takes that row out of the grid.
                            DeleteSheet();
                            DeleteSettings();

                            int rowIdx = this.igSheets.CurCell.RowIndex;
                            int colIdx = this.igSheets.CurCell.ColIndex;
                            RemoveRow(rowIdx);

                            // After removal the current cell stays at the same index, or moves up
                            // one when the last row was removed.
                            if (rowIdx < igSheets.Rows.Count)
                            {
                                igSheets.SetCurCell(rowIdx, colIdx);
                            }
                            else if (rowIdx > 0)
                            {
                                igSheets.SetCurCell(rowIdx - 1, colIdx);
                            }
                        }
                        e.Handled = true;
                    }
                    cmdSaveSheets.Enabled = true;
                }
                else
                {

                    // Keys on the input row: Escape drops a pending new sheet, and Enter either
                    // commits it or starts editing it.
                    if (e.KeyCode == Keys.Escape)
                    {
                        if (this.IsEditingEmptyRow())
                        {
                            this.CancelEditEmptyRow();

                            // This cause deselection of the previous current cell. 
                            this.igSheets.SetCurCell(0, -1);
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Enter)
                    {
                        bool handled = false;
                        cmdSaveSheets.Enabled = true;
                        if (this.IsEditingEmptyRow())
                        {

                            // Allow a user to enter only coversheet name and not empty. 
                            if (igSheets.Cells[0, 1].Text != null)
                            {
                                // Adds the new sheet and scrolls to it; if its name is empty
                                // nothing is added and the input row stays in editing state.
                                this.CommitEditEmptyRow(true);
                                // This cause deselection of the previous current cell. 
                                this.igSheets.SetCurCell(0, -1);
                                handled = true;
                            }

                        }
                        else
                        {

                            // Starting with column 0 makes StartEditEmptyRow pick the first column
                            // in display order instead.
                            this.StartEditEmptyRow(0);
                            handled = true;
                        }
                        e.Handled = handled;
                    }
                }
            }
        }

        /// <summary>
        /// Moving to another row while a new sheet is being typed commits it without scrolling to
        /// it.
        /// </summary>
        private void igSheets_CurCellChanged(object sender, System.EventArgs e)
        {
            // Commit New Row when the current cell lost focus
            if (this.IsEditingEmptyRow() && this.igSheets.CurCell != null)
            {
                if (this.igSheets.CurCell.RowIndex != 0)
                {
                    this.CommitEditEmptyRow(false);
                }
            }

        }

        /// <summary>
        /// Checks each sheet grid edit and writes accepted values into the DataRow held in the
        /// row's Tag, which for the input row is the new row made in StartEditEmptyRow.
        /// </summary>
        private void igSheets_BeforeCommitEdit(object sender, iGBeforeCommitEditEventArgs e)
        {
            try
            {
                if (e.Exception != null)
                {
                    MessageBox.Show(e.Exception.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Result = iGEditResult.Cancel;
                    return;
                }
                else
                {
                    // Column 1 holds the sheet name; a null name is refused with a message and the
                    // DataRow is left unchanged.
                    if ((e.ColIndex == 1) && (e.NewValue == null))
                    {
                        Msg("Coversheet Naming", "Blank coversheet names not allowed!");
                        e.Result = iGEditResult.Continue;
                    }
                    else
                    {
                        DataRow row = igSheets.Rows[e.RowIndex].Tag as DataRow;
                        // The grid column's key is used as the DataTable column name, so the two
                        // must share names.
                        row[igSheets.Cols[e.ColIndex].Key] = e.NewValue;
                    }

                    if (e.RowIndex != 0)
                    {
                        // Editing a column that is part of the current sort clears the sort so
                        // rows are not reordered under the user.
                        if (igSheets.Cols[e.ColIndex].SortIndex >= 0)
                        {
                            this.igSheets.SortObject.Clear();
                        }
                    }
                    else
                    {
                        // Typing a name into the input row unlocks the settings grid, which starts
                        // disabled.
                        igCS.Enabled = true;
                    }
                }
            }
            catch (Exception exError)
            {
                MessageBox.Show(exError.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Result = iGEditResult.Cancel;
            }
        }

        /// <summary>
        /// Loads the stored settings of the newly current sheet into the settings grid; the input
        /// row and a missing current cell leave the grid as it is.
        /// </summary>
        private void igSheets_CurRowChanged(object sender, System.EventArgs e)
        {
            if (igSheets.CurCell != null)
            {
                if (igSheets.CurCell.RowIndex > 0)
                {
                    igCS.Enabled = true;
                    igCS.Rows.Clear();
                    string sWhere = "SELECT * FROM Settings WHERE ID=" + GetCurrentSheetID().ToString();
                    ArrayList arList = new ArrayList();
                    int iRows = 0;
                    int iCols = 0;
                    int iPtr = 0;
                    iGDropDownList ComboOrder = new iGDropDownList();

                    // The helper returns all result values in one flat list, row by row, with the
                    // row and column counts: for 2 rows of 6 columns, row 1 column 0 is item 6.
                    db.Cmd(sWhere, ref arList, ref iRows, ref iCols);
                    // With no stored settings the grid stays empty and focus goes to the Analyze
                    // button.
                    if (iRows == 0)
                    {
                        Msg("Coversheet Data", sNoDat);
                        cmdAnalyze.Focus();
                        return; 
                    }

                    igCS.BeginUpdate();
                    igCS.SilentValidation = true;

                    // The drop-down and check-box setup matches that used after a scan.
                    iGCellStyle c1 = igCS.Cols["OutputOrder"].CellStyle;

                    //Set celltype to DropDown so that the DropDownControl can be shown as specified
                    c1.Type = iGCellType.DropDown;
                    c1.DropDownControl = ComboOrder;
                    c1.TextAlign = iGContentAlignment.MiddleRight;

                    //Only allows DropDownControl to specify the cell's value
                    c1.TypeFlags = iGCellTypeFlags.NoKeyEdit;

                    iGDropDownList ComboType = new iGDropDownList();
                    //Add contents to the DropDownList
                    ComboType.Items.Add("Static");
                    ComboType.Items.Add("Variable");

                    iGCellStyle c2 = igCS.Cols["FieldType"].CellStyle;
                    //Set celltype to DropDown so that the DropDownControl can be shown as specified
                    c2.Type = iGCellType.DropDown;
                    c2.DropDownControl = ComboType;

                    iGCellStyle c3 = igCS.Cols["Selected"].CellStyle;
                    c3.Type = iGCellType.CheckBox;

                    // Cells are filled by position, so the Settings columns returned by the query
                    // have to come in the grid's column order; every value is stored as text.
                    for (int r = 0; r < iRows; r++)
                    {
                        igCS.Rows.Add();
                        ComboOrder.Items.Add((r+1).ToString());
                        
                        for (int c = 0; c < iCols; c++)
                        {
                            igCS.Rows[r].Cells[c].Value = arList[iPtr++].ToString();
                        }
                        // Every loaded row starts checked, since only checked rows were saved.
                        igCS.Rows[r].Cells["Selected"].Value = true;
                        //Set specific fields to readonly/non-readonly as the case may be.
                        if(r > 0) { igCS.Cells[r, "FieldValue"].ReadOnly = iGBool.True; }
                    }

                    igCS.EndUpdate();
                }
            }
        }

        #region iGrid helper methods

        /// <summary>
        /// Turns the input row into an editable row: cells other than column 0 get their column
        /// defaults, a new DataRow from the Sheets table is tagged on it, and the editor opens on
        /// the chosen column.
        /// </summary>
        private void StartEditEmptyRow(int colIndex)
        {
            // Column 0 holds the read-only ID, so editing starts in the column shown first in
            // display order.
            if (colIndex == 0)
                colIndex = igSheets.Cols.FromOrder(1).Index;
            igSheets.Rows[0].Type = iGRowType.Normal;

            foreach (iGCell cell in igSheets.Rows[0].Cells)
            {
                if (cell.ColIndex != 0)
                {
                    cell.Value = cell.Col.DefaultCellValue;
                    if (cell.ColIndex == colIndex)
                        igSheets.SetCurCell(0, colIndex);
                }
            }
            // The new DataRow is not yet part of the table; CommitEditEmptyRow adds it.
            igSheets.Rows[0].Tag = dsSheets.Tables[0].NewRow();
            igSheets.RequestEditCurCell('\0');
        }

        /// <summary>
        /// Drops the pending DataRow and returns the input row to its idle look.
        /// </summary>
        private void CancelEditEmptyRow()
        {
            igSheets.Rows[0].Type = iGRowType.Empty;
            igSheets.Rows[0].Tag = null;
        }

        /// <summary>
        /// Moves a typed sheet from the input row to a new grid row at the end, and returns true
        /// only when the DataRow's second column, the name, is non-empty.
        /// </summary>
        private bool CommitEditEmptyRow(bool ensureVisibleNewRow)
        {
            bool handled = false;
            DataRow row = igSheets.Rows[0].Tag as DataRow;

            if (row.ItemArray.GetValue(1).ToString().Length > 0)
            {
                // Adding the row to the table marks it as added, so the next sheet save inserts
                // it.
                dsSheets.Tables[0].Rows.Add(row);

                igSheets.Rows[0].Tag = null;

                iGRow iRow = igSheets.Rows.Add();

                foreach (iGCell cell in igSheets.Rows[0].Cells)
                {
                    // Copies the input row's cells by column index, then ties the grid row to its
                    // DataRow.
                    iRow.Cells[cell.ColIndex].Value = cell.Value;
                }
                iRow.Tag = row;

                // The ID comes from the DataRow, which received the next auto-increment value when
                // NewRow created it, such as 8 when the seed is 8.
                iRow.Cells["CSID"].Value = row["CSID"];

                if (ensureVisibleNewRow)
                {
                    iRow.EnsureVisible();
                }

                // Sorting is cleared so the new row stays at the bottom, and the input row goes
                // back to idle.
                igSheets.SortObject.Clear();
                igSheets.Rows[0].Type = iGRowType.Empty;

                handled = true;
            }

            return handled;
        }

        private bool IsEditingEmptyRow()
        {
            return igSheets.Rows[0].Type == iGRowType.Normal;
        }

        /// <summary>
        /// Marks the bound DataRow deleted, so the next adapter update deletes it too, and removes
        /// the grid row; an error is shown and swallowed.
        /// </summary>
        private void RemoveRow(int rowIndex)
        {
            try
            {
                ((DataRow)igSheets.Rows[rowIndex].Tag).Delete();
                igSheets.Rows.RemoveAt(rowIndex);
            }
            catch (Exception exRow)
            {
                System.Windows.Forms.MessageBox.Show("Exception in RemoveRow(): " + exRow.Message);
            }
        }
        #endregion

        /// <summary>
        /// Returns the name text for a stored sheet row and an empty string for the input row.
        /// </summary>
        private string GetCurrentSheetName()
        {
            string sCore = "";
            int iPtr = igSheets.CurRow.Index;
            if (iPtr > 0)
            {
                sCore = igSheets.Rows[iPtr].Cells["Name"].ToString();
            }
            return sCore;
        }

        /// <summary>
        /// Returns the CSID of the current sheet row, or 0 when there is no current row, the input
        /// row is current, or the conversion throws; callers treat 0 as no sheet selected.
        /// </summary>
        private int GetCurrentSheetID()
        {
            int iPtr = 0;
            int newID = 0;
            try
            {
                if (igSheets.CurRow != null)
                {
                    iPtr = igSheets.CurRow.Index;
                    if (iPtr > 0)
                    {
                        newID = Convert.ToInt32(igSheets.Rows[iPtr].Cells["CSID"].Value);
                    }
                }
            }
            catch (Exception exCur)
            {
                System.Windows.Forms.MessageBox.Show("Exception in GetCurrentSheetID(): " + exCur.Message);
            }
            return newID;
        }

        /// <summary>
        /// Deletes the current sheet's row in Sheets directly through the helper.
        /// </summary>
        private void DeleteSheet()
        {
            db.Cmd("DELETE FROM Sheets WHERE CSID=" + GetCurrentSheetID().ToString());
        }

        /// <summary>
        /// Removes every stored settings row for the current sheet ID; the settings save calls this
        /// before inserting the current grid rows.
        /// </summary>
        private void DeleteSettings()
        {
            db.Cmd("DELETE FROM Settings WHERE ID=" + GetCurrentSheetID().ToString()); 
        }

        /// <summary>
        /// Saves the settings grid for the current sheet: rejects blank required cells, saves any
        /// pending sheet change, then replaces the sheet's stored rows with the checked grid rows.
        /// </summary>
        private void cmdSaveSettings_Click(object sender, System.EventArgs e)
        {
            bool fFoundEmpty = false;
            // Check for empty fieldnames and fieldtypes somewhere about here. 
            for (int i = 0; i < igCS.Rows.Count; i++)
            {
                // The loop skips column 0 and the last column, so with six columns it checks type,
                // name, value and order; the value column is required only in row 0.
                for (int j = 1; j < igCS.Cols.Count - 1; j++)
                {
                    if (i <= 0 || j != (int)FIELD_COLS.eFieldValue)
                    {
                        if (igCS.Cells[i, j].Value == null)
                        {
                            fFoundEmpty = true;
                        }
                        else if (igCS.Cells[i, j].Value.ToString().Length == 0)
                        {
                            fFoundEmpty = true;
                        }

                        // Stops at the first blank cell, selects it, shows the warning and turns
                        // Save off until an edit enables it again.
                        if (fFoundEmpty == true)
                        {
                            igCS.SetCurCell(i, j);
                            Msg("Empty Field Detected!", sNoBlankEntries);
                            cmdSaveSettings.Enabled = false;
                            return;
                        }
                    }
                }
            }

            // A still-enabled sheet Save button means a sheet change has not been written yet, and
            // it is written first so the settings refer to a stored sheet.
            if (cmdSaveSheets.Enabled == true)
            {
                cmdSaveSheets_Click(this, e);
                // A failed sheet save leaves its button on; no settings are written for it.
                if (cmdSaveSheets.Enabled == true)
                    return;
            }

            try
            {
                // Old settings are deleted first, so an unchecked row is not written again and is
                // removed from the database.
                DeleteSettings();

                for (int i = 0; i < igCS.Rows.Count; i++)
                {
                    if(Convert.ToBoolean(igCS.Rows[i].Cells["Selected"].Value) == true)
                    {
                        for (int j = 0; j < igCS.Cols.Count; j++)
                        {
                            // Null cells become empty strings so the string building below can
                            // call ToString on every cell.
                            if (igCS.Rows[i].Cells[j].Value == null)
                            {
                                igCS.Rows[i].Cells[j].Value = "";
                            }
                        }

                        // Text columns are quoted with single quotes doubled; the checked state
                        // and output order are written unquoted, and the name loses its spaces.
                        string sCore = "INSERT INTO Settings (Selected, FieldType, FieldName, FieldValue, OutputOrder, ID) VALUES (" + 
                                igCS.Rows[i].Cells["Selected"].Value.ToString() + ", '" + 
                                SqlText(igCS.Rows[i].Cells["FieldType"].Value.ToString()) + "', '" + 
                                SqlText(TrimAll(igCS.Rows[i].Cells["FieldName"].Value.ToString())) + "', '" +
                                SqlText(igCS.Rows[i].Cells["FieldValue"].Value.ToString()) + "', " +
                                igCS.Rows[i].Cells["OutputOrder"].Value.ToString() + ", " +
                                GetCurrentSheetID().ToString() + ")"; 
                        db.Cmd(sCore);
                    }
                }
                cmdSaveSettings.Enabled = false;
                fIsNewRecord = false;
            }
            catch (Exception exSave)
            {
                MessageBox.Show("Exception in cmdSaveSettings(): " + exSave.Message);
            }
        }

        /// <summary>
        /// Shows a modal message with a stop icon; most notices in this form go through it.
        /// </summary>
        private void Msg(string sCap, string sMsg)
        {
            MessageBox.Show(sMsg, sCap, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Runs once per start: it stops itself and clears the status box.
        /// </summary>
        private void tmrMsg_Tick(object sender, System.EventArgs e)
        {
            tmrMsg.Stop();
            txtStatus.Text = "";
        }

        /// <summary>
        /// Appends one blank settings row for a field not read from a barcode, checked, with its
        /// value cell read-only.
        /// </summary>
        private void cmdManual_Click(object sender, System.EventArgs e)
        {
            igCS.Rows.Add();
            igCS.SilentValidation = true;

            iGDropDownList ComboType = new iGDropDownList();
            //Add contents to the DropDownList
            ComboType.Items.Add("Static");
            ComboType.Items.Add("Variable");

            iGCellStyle c1 = igCS.Cols["FieldType"].CellStyle;
            //Set celltype to DropDown so that the DropDownControl can be shown as specified
            c1.Type = iGCellType.DropDown;
            c1.DropDownControl = ComboType;

            iGCellStyle c2 = igCS.Cols["Selected"].CellStyle;
            c2.Type = iGCellType.CheckBox;

            igCS.Rows[igCS.Rows.Count-1].Cells["Selected"].Value = true;
            igCS.Cells[igCS.Rows.Count-1, "FieldValue"].ReadOnly = iGBool.True;
            // The output order is the new row count, so adding to three rows gives order 4; the
            // type and name are left blank, so the settings save stops on them until they are
            // filled in.
            igCS.Rows[igCS.Rows.Count-1].Cells["OutputOrder"].Value = igCS.Rows.Count;
            fIsNewRecord = true;
            cmdSaveSettings.Enabled = true;
        }
    }

}
