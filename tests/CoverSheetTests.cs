/*
 * xUnit tests that drive the cover-sheet dialog through FGoScan's Edit menu handler. Each test
 * builds a TestEnv, resets the Sheets and Settings tables with Seed, and starts GoScan. It then
 * passes Open a lambda that works the FCoverSheet grids, keys and buttons through TestEnv's
 * reflection helpers. The extra actions given to Open answer the message boxes in the order they
 * appear. Afterwards the test checks the texts Dialogs collected, the database rows, and FGoScan's
 * fields and menu state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;
using Xunit;

namespace GoScan.Tests
{
	public class CoverSheetTests
	{
		/// <summary>
		/// Empties the cover-sheet database and adds the sheets given as "id:name".
		/// </summary>
		internal static void Seed(params string[] sheets)
		{
			// Both tables are emptied first, so every test starts from exactly the rows it seeds.
			CDBFns db = new CDBFns();
			db.Cmd("DELETE FROM Sheets");
			db.Cmd("DELETE FROM Settings");
			// Each entry is split on ':', with part 0 going unquoted in as CSID and part 1 quoted
			// in as Name; "2:Beta" gives CSID 2 and Name 'Beta', and anything after a second colon
			// is dropped.
			foreach (string s in sheets)
				db.Cmd("INSERT INTO Sheets (CSID, Name) VALUES (" + s.Split(':')[0] + ", '" + s.Split(':')[1] + "')");
		}

		/// <summary>
		/// Opens Edit > Coversheet from FGoScan and does the work in the dialog, its scanner list
		/// filled as after a registration; the dialogs that come up take the answers in order.
		/// </summary>
		internal static Dialogs Open(FGoScan f, Action<FCoverSheet> work, params Action<Form>[] answers)
		{
			// The first dialog to appear must be the cover-sheet form, because this handler casts
			// it to FCoverSheet; the answers handle only the dialogs that follow it.
			Action<Form> inDialog = dlg =>
			{
				TestEnv.FillScanners(dlg, "vsTwain");
				work((FCoverSheet)dlg);
			};
			Dialogs d = new Dialogs(new[] { inDialog }.Concat(answers).ToArray());
			TestEnv.Call(f, "miCoverSheet_Click", f, EventArgs.Empty);
			// The menu handler returns only after the modal form has closed; callers still read
			// d.Messages and d.Captions after this Dispose.
			d.Dispose();
			return d;
		}

		internal static void Edit(iGrid grid, int row, string col, string text)
		{
			// Mirrors a user edit: select the cell, open its editor, type into the grid's first
			// child control, then commit, so the form's commit handling sees the new text.
			grid.SetCurCell(row, grid.Cols[col].Index);
			grid.RequestEditCurCell('\0');
			grid.Controls[0].Text = text;
			grid.CommitEditCurCell();
		}

		private static void Key(FCoverSheet cs, Keys key)
		{
			// Calls the form's private key handler directly with a synthetic KeyEventArgs, so no
			// window focus or real key message is needed.
			TestEnv.Call(cs, "igSheets_KeyDown", TestEnv.Get<iGrid>(cs, "igSheets"), new KeyEventArgs(key));
		}

		private static void Press(FCoverSheet cs, string button)
		{
			TestEnv.Get<Button>(cs, button).PerformClick();
		}

		[Fact]
		public void SheetsAreListedAddedRenamedAndDeleted()
		{
			TestEnv env = new TestEnv();
			Seed("2:Beta", "1:Alpha");
			// This Settings row belongs to CSID 2, Beta, as the ID=2 query in the last test shows;
			// the final count of 0 expects it to go when Beta is deleted.
			new CDBFns().Cmd("INSERT INTO Settings VALUES (TRUE, 'Static', 'F1', 'S', 1, 2)");
			FGoScan f = TestEnv.StartGoScan();
			string[] listed = null;
			Dialogs d = Open(f, cs =>
			{
				iGrid sheets = TestEnv.Get<iGrid>(cs, "igSheets");
				// Captured before any edit: the Empty row contributes its row text, and each other
				// row its Name; Alpha, with CSID 1, is expected first although it was inserted
				// second.
				listed = sheets.Rows.Select(r => r.Type == iGRowType.Empty ? r.RowTextCell.Value + "" : r.Cells["Name"].Text).ToArray();
				// A mouse-down on row 0, the add-new row, opens the editor for a new sheet; the
				// Enter below commits "Gamma".
				TestEnv.Call(cs, "igSheets_CellMouseDown", sheets, new iGCellMouseDownEventArgs(0, 1, new Point(100, 25)));
				sheets.Controls[0].Text = "Gamma";
				sheets.CommitEditCurCell();
				Key(cs, Keys.Enter);
				// A second new sheet with an empty name, left with Escape; the final Name list
				// shows that no blank sheet was saved.
				TestEnv.Call(cs, "igSheets_CellMouseDown", sheets, new iGCellMouseDownEventArgs(0, 1, new Point(100, 25)));
				sheets.Controls[0].Text = "";
				sheets.CommitEditCurCell();
				Key(cs, Keys.Enter);
				Key(cs, Keys.Escape);
				Edit(sheets, 1, "Name", "Alpha2");
				Press(cs, "cmdSaveSheets");
				// Row 2 is Beta here; the final names, Alpha2 and Gamma by CSID, expect it deleted
				// once the confirmation is answered.
				sheets.SetCurCell(2, 1);
				Key(cs, Keys.Delete);
				Press(cs, "cmdCancel");
			});
			Assert.Equal(new[] { "Click here to add a new coversheet", "Alpha", "Beta" }, listed);
			Assert.Contains("No data related to this coversheet - please analyze a coversheet!", d.Messages);
			Assert.Contains("Are you sure you want to delete this coversheet?", d.Messages);
			ArrayList names = new ArrayList();
			new CDBFns().Cmd("SELECT Name FROM Sheets ORDER BY CSID", ref names);
			Assert.Equal(new[] { "Alpha2", "Gamma" }, names.Cast<string>().ToArray());
			long settings = -1;
			new CDBFns().Cmd("SELECT COUNT(*) FROM Settings", ref settings);
			Assert.Equal(0, settings);
			// Cancel leaves the menu item unchecked, whereas OK in the third test checks it.
			Assert.False(TestEnv.Get<MenuItem>(f, "miCoverSheet").Checked);
			f.Dispose();
		}

		[Fact]
		public void ManualFieldsAreCheckedAndSaveNeedsEveryField()
		{
			TestEnv env = new TestEnv();
			Seed("1:Sheet");
			FGoScan f = TestEnv.StartGoScan();
			string[] names = null;
			Color[] colors = null;
			int rowsAfterClear = -1;
			bool saveOn = false;
			Dialogs d = Open(f, cs =>
			{
				iGrid sheets = TestEnv.Get<iGrid>(cs, "igSheets");
				iGrid fields = TestEnv.Get<iGrid>(cs, "igCS");
				sheets.SetCurCell(1, 1);
				// Two presses give the two field rows that names and colors read back.
				Press(cs, "cmdManual");
				Press(cs, "cmdManual");
				Edit(fields, 0, "FieldType", "Variable");
				// The expected names show that the space and '#' are stripped, leaving
				// "Facility1".
				Edit(fields, 0, "FieldName", "Fa cility#1");
				Edit(fields, 1, "FieldType", "Variable");
				// Row 1 repeats row 0's name, which gives the uniqueness message and the red back
				// color on both rows.
				Edit(fields, 1, "FieldName", "Facility1");
				Edit(fields, 1, "OutputOrder", "1");
				// Blanking the name brings the blank-entry message, and names shows the cell keeps
				// "Facility1".
				Edit(fields, 1, "FieldName", "");
				names = fields.Rows.Select(r => r.Cells["FieldName"].Text).ToArray();
				colors = fields.Rows.Select(r => r.Cells["FieldName"].BackColor).ToArray();
				// Going from the grid to Save keeps Save on while changes are unsaved.
				fields.Focus();
				TestEnv.Get<Button>(cs, "cmdSaveSettings").Focus();
				saveOn = TestEnv.Get<Button>(cs, "cmdSaveSettings").Enabled;
				Press(cs, "cmdSaveSettings");
				Press(cs, "cmdClearTable");
				// Clear Table must leave no field rows; 0 is expected here.
				rowsAfterClear = fields.Rows.Count;
				Press(cs, "cmdCancel");
			});
			Assert.Equal(new[] { "Facility1", "Facility1" }, names);
			Assert.Equal(new[] { Color.Red, Color.Red }, colors);
			Assert.Contains("Please make sure that all field names are unique!", d.Messages);
			Assert.Contains("You've already selected this output value - please select another.", d.Messages);
			Assert.Contains(d.Messages, m => m.StartsWith("Blank entries are not allowed in this field!"));
			Assert.Contains("Empty Field Detected!", d.Captions);
			Assert.Equal(0, rowsAfterClear);
			Assert.True(saveOn);
			f.Dispose();
		}

		[Fact]
		public void AutoAnalyzeFillsFieldsAndOkHandsThemBack()
		{
			TestEnv env = new TestEnv();
			env.Source("Canon DR-C225", Pages.Sheet("STATIC1", "V1", "V2"));
			env.Source("Epson DS-530", Pages.Sheet("STATIC2", "W1", "W2", "W3"));
			Seed("1:Sheet");
			FGoScan f = TestEnv.StartGoScan();
			string[] types = null, second = null;
			string count = null;
			Func<FCoverSheet, string[]> grid = cs => TestEnv.Get<iGrid>(cs, "igCS").Rows
				.Select(r => r.Cells["FieldType"].Text + "=" + r.Cells["FieldValue"].Text).ToArray();
			Dialogs d = Open(f, cs =>
			{
				TestEnv.Get<ComboBox>(cs, "cboScanners").SelectedIndex = 0;
				// With no sheet selected, this analysis gives Messages[0]; answers are consumed in
				// order, so Yes is the third one, to the erase prompt.
				Press(cs, "cmdAnalyze");
				TestEnv.Get<iGrid>(cs, "igSheets").SetCurCell(1, 1);
				Press(cs, "cmdAnalyze");
				types = grid(cs);
				// txtBC shows 3, the same as the number of fields found on the first sheet.
				count = TestEnv.Get<TextBox>(cs, "txtBC").Text;
				// A second analysis, from another scanner, erasing the first one's fields.
				TestEnv.Get<ComboBox>(cs, "cboScanners").SelectedIndex = 1;
				Press(cs, "cmdAnalyze");
				second = grid(cs);
				// Two fields both reset to output order 0 keep their row order.
				iGrid fields = TestEnv.Get<iGrid>(cs, "igCS");
				Edit(fields, 1, "OutputOrder", "1");
				Edit(fields, 2, "OutputOrder", "1");
				Press(cs, "cmdOK");
			}, Dialogs.Button("OK"), Dialogs.Button("OK"), Dialogs.Button("Yes"));
			Assert.Equal("Please select a cover sheet prior to analyzing!", d.Messages[0]);
			Assert.Equal("Erase old settings information?", d.Messages[2]);
			Assert.Equal(new[] { "Static=STATIC1", "Variable=V1", "Variable=V2" }, types);
			Assert.Equal("3", count);
			Assert.Equal(new[] { "Static=STATIC2", "Variable=W1", "Variable=W2", "Variable=W3" }, second);
			Assert.True(TestEnv.Get<MenuItem>(f, "miCoverSheet").Checked);
			Assert.Equal("STATIC2", TestEnv.Get<string>(f, "m_sStaticBC"));
			SortedList info = TestEnv.Get<SortedList>(f, "FieldInfo");
			// OK hands FGoScan one FieldInfo value per field, Field-1 to Field-4, and writes four
			// Settings rows for CSID 1.
			Assert.Equal(new[] { "Field-1", "Field-2", "Field-3", "Field-4" }, info.Values.Cast<string>().ToArray());
			long saved = 0;
			new CDBFns().Cmd("SELECT COUNT(*) FROM Settings WHERE ID=1", ref saved);
			Assert.Equal(4, saved);
			f.Dispose();
		}

		[Fact]
		public void FailedSheetSaveIsReportedAndWritesNoSettings()
		{
			TestEnv env = new TestEnv();
			env.Source("Scanner", Pages.Sheet("STATIC1", "V1"));
			Seed("1:Alpha");
			FGoScan f = TestEnv.StartGoScan();
			Dialogs d = Open(f, cs =>
			{
				TestEnv.Get<ComboBox>(cs, "cboScanners").SelectedIndex = 0;
				iGrid sheets = TestEnv.Get<iGrid>(cs, "igSheets");
				// Adds sheet "Beta" from the add-new row; it is then selected as row 2 before
				// another row takes CSID 2.
				TestEnv.Call(cs, "igSheets_CellMouseDown", sheets, new iGCellMouseDownEventArgs(0, 1, new Point(100, 25)));
				sheets.Controls[0].Text = "Beta";
				sheets.CommitEditCurCell();
				Key(cs, Keys.Enter);
				sheets.SetCurCell(2, 1);
				// Meanwhile another station takes the new sheet's CSID, with a field of its own.
				new CDBFns().Cmd("INSERT INTO Sheets VALUES (2, 'Other')");
				new CDBFns().Cmd("INSERT INTO Settings VALUES (TRUE, 'Static', 'F1', 'S', 1, 2)");
				Press(cs, "cmdAnalyze");
				// Save Settings first saves the pending sheet; the inserted CSID 2 row makes that
				// save fail, and the failure is reported as the cmdSaveSheets exception.
				Press(cs, "cmdSaveSettings");
				Press(cs, "cmdCancel");
			});
			Assert.Contains(d.Messages, m => m.StartsWith("Exception in cmdSaveSheets(): "));
			ArrayList names = new ArrayList();
			new CDBFns().Cmd("SELECT FieldName FROM Settings WHERE ID=2", ref names);
			// Only the other station's F1 is left for ID 2, so the failed save added no fields
			// there.
			Assert.Equal(new[] { "F1" }, names.Cast<string>().ToArray());
			f.Dispose();
		}
	}
}
