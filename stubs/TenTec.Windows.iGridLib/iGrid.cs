// Stand-in for TenTec.Windows.iGridLib.iGrid (10Tec iGrid), the grid control of FCoverSheet.
// Own code, written from its callers: a plain drawn grid with a current cell, text, drop-down and
// check-box cells edited in place, BeforeCommitEdit before a value is taken, frozen top rows and
// sorting by column keys. The licence key its constructor takes is kept; nothing checks it.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TenTec.Windows.iGridLib
{
	public class iGrid : Control, ISupportInitialize
	{
		internal const int RowHeaderWidth = 0;

		private readonly string m_sLicenseKey;
		private readonly iGColCollection m_Cols;
		private readonly iGRowCollection m_Rows;
		private readonly iGCellCollection m_Cells;
		private readonly iGColPattern m_DefaultCol = new iGColPattern();
		private readonly iGDefaultRow m_DefaultRow = new iGDefaultRow();
		private readonly iGHeader m_Header = new iGHeader();
		private readonly iGRowTextCol m_RowTextCol = new iGRowTextCol();
		private readonly iGFrozenArea m_FrozenArea = new iGFrozenArea();
		private readonly iGSortObject m_SortObject = new iGSortObject();
		private iGCell m_CurCell;
		private iGRow m_CurRow;
		private iGCell m_HotCell;
		private iGCell m_EditCell;
		private Control m_Editor;
		private int m_iUpdates;

		public event EventHandler CurCellChanged;
		public event EventHandler CurRowChanged;
		public event iGBeforeCommitEditEventHandler BeforeCommitEdit;
		public event iGCellMouseEnterLeaveEventHandler CellMouseEnter;
		public event iGCellMouseEnterLeaveEventHandler CellMouseLeave;
		public event iGCellMouseDownEventHandler CellMouseDown;

		public iGrid(string licenseKey)
		{
			m_sLicenseKey = licenseKey;
			m_Cols = new iGColCollection(this);
			m_Rows = new iGRowCollection(this);
			m_Cells = new iGCellCollection(this);
			m_Header.Height = 19;
			m_DefaultRow.Height = 18;
			BackColor = SystemColors.Window;
			SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public void BeginInit() { }
		public void EndInit() { }

		public iGColCollection Cols { get { return m_Cols; } }
		public iGRowCollection Rows { get { return m_Rows; } }
		public iGCellCollection Cells { get { return m_Cells; } }
		public iGColPattern DefaultCol { get { return m_DefaultCol; } }
		public iGDefaultRow DefaultRow { get { return m_DefaultRow; } }
		public iGHeader Header { get { return m_Header; } }
		public iGRowTextCol RowTextCol { get { return m_RowTextCol; } }
		public iGFrozenArea FrozenArea { get { return m_FrozenArea; } }
		public iGSortObject SortObject { get { return m_SortObject; } }
		public bool SilentValidation { get; set; }
		public iGCell CurCell { get { return m_CurCell; } }
		public iGRow CurRow { get { return m_CurRow; } }

		public void BeginUpdate() { m_iUpdates++; }

		public void EndUpdate()
		{
			if (m_iUpdates > 0) m_iUpdates--;
			Invalidate();
		}

		/// <summary>
		/// Both arguments are ignored in this stub, and the height comes from the font alone, so
		/// every row gets the same height whatever its cells hold; iGrid measures the cells'
		/// contents instead.
		/// </summary>
		public int GetPreferredRowHeight(bool includeCells, bool includeRowText)
		{
			return Font.Height + 4;
		}

		/// <summary>
		/// Adds a column for each column of the table that has none, then a row for each of its
		/// rows.
		/// </summary>
		public void FillWithData(DataTable table)
		{
			foreach (DataColumn dc in table.Columns)
			{
				bool found = false;
				foreach (iGCol col in m_Cols)
					found |= col.Key == dc.ColumnName;
				if (!found)
					m_Cols.Add(new iGColPattern { Key = dc.ColumnName, Text = dc.ColumnName });
			}
			foreach (DataRow dr in table.Rows)
			{
				iGRow row = m_Rows.Add();
				foreach (DataColumn dc in table.Columns)
					row.Cells[dc.ColumnName].Value = dr[dc];
			}
		}

		/// <summary>
		/// Sorts the rows below the frozen ones by the columns of SortObject.
		/// </summary>
		public void Sort()
		{
			int frozen = Math.Min(m_FrozenArea.RowCount, m_Rows.Count);
			System.Collections.Generic.List<iGRow> rows = m_Rows.List.GetRange(frozen, m_Rows.Count - frozen);
			System.Collections.Generic.List<iGRow> sorted = new System.Collections.Generic.List<iGRow>(rows);
			sorted.Sort((a, b) =>
			{
				foreach (string key in m_SortObject.Keys)
				{
					int c = Compare(a.Cells[key].Value, b.Cells[key].Value);
					if (c != 0) return c;
				}
				return rows.IndexOf(a).CompareTo(rows.IndexOf(b));
			});
			m_Rows.List.RemoveRange(frozen, sorted.Count);
			m_Rows.List.AddRange(sorted);
			Invalidate();
		}

		private static int Compare(object a, object b)
		{
			if (a == null || a == DBNull.Value) return (b == null || b == DBNull.Value) ? 0 : -1;
			if (b == null || b == DBNull.Value) return 1;
			if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
			return string.CompareOrdinal(a.ToString(), b.ToString());
		}

		/// <summary>
		/// Makes the cell current; a negative column leaves no current cell in that row.
		/// </summary>
		public void SetCurCell(int rowIndex, int colIndex)
		{
			if (m_Editor != null)
				CommitEditCurCell();
			iGRow row = (rowIndex >= 0 && rowIndex < m_Rows.Count) ? m_Rows[rowIndex] : null;
			iGCell cell = (row != null && colIndex >= 0 && colIndex < m_Cols.Count) ? row.Cells[colIndex] : null;
			bool rowChanged = row != m_CurRow;
			bool cellChanged = cell != m_CurCell;
			m_CurRow = row;
			m_CurCell = cell;
			Invalidate();
			if (cellChanged && CurCellChanged != null)
				CurCellChanged(this, EventArgs.Empty);
			if (rowChanged && CurRowChanged != null)
				CurRowChanged(this, EventArgs.Empty);
		}

		internal void RowsChanged()
		{
			if (m_CurRow != null && m_CurRow.Index < 0)
			{
				CancelEditCurCell();
				m_CurRow = null;
				m_CurCell = null;
			}
			Invalidate();
		}

		private iGCellStyle StyleOf(iGCell cell)
		{
			return (cell.Style != null && cell.Style.Type != iGCellType.NotSet) ? cell.Style : cell.Col.CellStyle;
		}

		/// <summary>
		/// Starts editing the current cell: a check box toggles at once, a drop-down cell gets a
		/// list of its items, any other cell a text box.
		/// </summary>
		public void RequestEditCurCell(char c)
		{
			if (m_CurCell == null || m_CurCell.IsReadOnly)
				return;
			CancelEditCurCell();
			iGCellStyle style = StyleOf(m_CurCell);
			m_EditCell = m_CurCell;
			if (style.Type == iGCellType.CheckBox)
			{
				Commit(!Convert.ToBoolean(m_CurCell.Value));
				m_EditCell = null;
				return;
			}
			if (style.Type == iGCellType.DropDown && style.DropDownControl != null)
			{
				ComboBox cbo = new ComboBox();
				cbo.DropDownStyle = (style.TypeFlags & iGCellTypeFlags.NoKeyEdit) != 0 ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
				foreach (iGDropDownListItem item in style.DropDownControl.Items)
					cbo.Items.Add(item.Text);
				cbo.SelectedItem = m_CurCell.Text;
				m_Editor = cbo;
			}
			else
			{
				m_Editor = new TextBox();
				m_Editor.Text = (c == '\0') ? m_CurCell.Text : c.ToString();
			}
			m_Editor.Bounds = CellBounds(m_CurCell.RowIndex, m_CurCell.ColIndex);
			m_Editor.KeyDown += Editor_KeyDown;
			Controls.Add(m_Editor);
			m_Editor.Focus();
		}

		/// <summary>
		/// Offers the editor's text to BeforeCommitEdit (empty text as null) and takes it when the
		/// handler proceeds; Continue keeps the editor open.
		/// </summary>
		public bool CommitEditCurCell()
		{
			if (m_Editor == null)
				return false;
			string text = m_Editor.Text;
			return Commit(text.Length == 0 ? null : text);
		}

		private bool Commit(object value)
		{
			iGCell cell = m_EditCell;
			iGBeforeCommitEditEventArgs e = new iGBeforeCommitEditEventArgs(cell.RowIndex, cell.ColIndex, value);
			if (BeforeCommitEdit != null)
				BeforeCommitEdit(this, e);
			if (e.Result == iGEditResult.Continue)
				return false;
			if (e.Result == iGEditResult.Proceed)
				cell.Value = e.NewValue;
			CancelEditCurCell();
			return e.Result == iGEditResult.Proceed;
		}

		public void CancelEditCurCell()
		{
			if (m_Editor != null)
			{
				Control editor = m_Editor;
				m_Editor = null;
				Controls.Remove(editor);
				editor.Dispose();
				Focus();
			}
			m_EditCell = null;
			Invalidate();
		}

		private void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				CommitEditCurCell();
			else if (e.KeyCode == Keys.Escape)
				CancelEditCurCell();
			else
				return;
			OnKeyDown(e);
			e.Handled = true;
		}

		private Rectangle CellBounds(int rowIndex, int colIndex)
		{
			int top = m_Header.Height;
			for (int r = 0; r < rowIndex; r++)
				top += m_Rows[r].Height;
			int left = RowHeaderWidth;
			for (int c = 0; c < colIndex; c++)
				if (m_Cols[c].Visible)
					left += m_Cols[c].Width;
			return new Rectangle(left, top, m_Cols[colIndex].Width, m_Rows[rowIndex].Height);
		}

		// The row and column under a client point; -1 where there is none.
		private void HitTest(Point pt, out int rowIndex, out int colIndex)
		{
			rowIndex = -1;
			colIndex = -1;
			int top = m_Header.Height;
			for (int r = 0; r < m_Rows.Count && pt.Y >= top; r++)
			{
				if (pt.Y < top + m_Rows[r].Height) rowIndex = r;
				top += m_Rows[r].Height;
			}
			iGCol col = m_Cols.FromX(pt.X);
			if (col != null) colIndex = col.Index;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int r, c;
			HitTest(e.Location, out r, out c);
			if (r < 0 || c < 0)
				return;
			iGCellMouseDownEventArgs args = new iGCellMouseDownEventArgs(r, c, e.Location);
			if (CellMouseDown != null)
				CellMouseDown(this, args);
			if (!args.DoDefault)
				return;
			bool again = m_CurCell != null && m_CurCell.RowIndex == r && m_CurCell.ColIndex == c;
			SetCurCell(r, c);
			if (again || StyleOf(m_CurCell).Type == iGCellType.CheckBox)
				RequestEditCurCell('\0');
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int r, c;
			HitTest(e.Location, out r, out c);
			iGCell cell = (r >= 0 && c >= 0) ? m_Rows[r].Cells[c] : null;
			if (cell == m_HotCell)
				return;
			if (m_HotCell != null && m_HotCell.RowIndex >= 0 && CellMouseLeave != null)
				CellMouseLeave(this, new iGCellMouseEnterLeaveEventArgs(m_HotCell.RowIndex, m_HotCell.ColIndex));
			m_HotCell = cell;
			if (cell != null && CellMouseEnter != null)
				CellMouseEnter(this, new iGCellMouseEnterLeaveEventArgs(r, c));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return true;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || m_CurCell == null)
				return;
			if (e.KeyCode == Keys.Up && m_CurCell.RowIndex > 0)
				SetCurCell(m_CurCell.RowIndex - 1, m_CurCell.ColIndex);
			else if (e.KeyCode == Keys.Down && m_CurCell.RowIndex < m_Rows.Count - 1)
				SetCurCell(m_CurCell.RowIndex + 1, m_CurCell.ColIndex);
			else if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Space)
				RequestEditCurCell('\0');
		}

		/// <summary>
		/// This stub paints from the top-left corner of the control and has no scroll bars, so rows
		/// and columns past the client area are not shown; iGrid lets the user scroll them into
		/// view.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_iUpdates > 0)
				return;
			Graphics g = e.Graphics;
			int left = RowHeaderWidth;
			foreach (iGCol col in m_Cols)
			{
				if (!col.Visible) continue;
				Rectangle rc = new Rectangle(left, 0, col.Width, m_Header.Height);
				g.FillRectangle(SystemBrushes.Control, rc);
				g.DrawRectangle(SystemPens.ControlDark, rc);
				TextRenderer.DrawText(g, col.Text, Font, rc, ForeColor, TextFormatFlags.VerticalCenter);
				left += col.Width;
			}
			int top = m_Header.Height;
			for (int r = 0; r < m_Rows.Count; r++)
			{
				iGRow row = m_Rows[r];
				if (row.Type == iGRowType.Empty)
				{
					Rectangle rc = new Rectangle(0, top, Width, row.Height);
					TextRenderer.DrawText(g, Convert.ToString(row.RowTextCell.Value), Font, rc, ForeColor,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}
				else
				{
					for (int c = 0; c < m_Cols.Count; c++)
					{
						if (!m_Cols[c].Visible) continue;
						iGCell cell = row.Cells[c];
						Rectangle rc = CellBounds(r, c);
						Color back = cell.BackColor;
						if (back.IsEmpty && cell.Style != null) back = cell.Style.BackColor;
						if (cell == m_CurCell) back = SystemColors.Highlight;
						if (!back.IsEmpty)
							using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, rc);
						g.DrawRectangle(SystemPens.ControlLight, rc);
						string text = StyleOf(cell).Type == iGCellType.CheckBox
							? (Convert.ToBoolean(cell.Value) ? "[x]" : "[ ]") : cell.Text;
						TextRenderer.DrawText(g, text, Font, rc, ForeColor, TextFormatFlags.VerticalCenter);
					}
				}
				if (r == m_FrozenArea.RowCount - 1 && m_FrozenArea.RowsEdge.Width > 0)
					using (Pen p = new Pen(m_FrozenArea.RowsEdge.Color, m_FrozenArea.RowsEdge.Width))
						g.DrawLine(p, 0, top + row.Height, Width, top + row.Height);
				top += row.Height;
			}
		}
	}
}
