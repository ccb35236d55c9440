// Stand-in for TenTec.Windows.iGridLib (10Tec iGrid): columns, rows and cells of the grid.
// Own code, written from FCoverSheet's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace TenTec.Windows.iGridLib
{
	public class iGCol
	{
		internal iGCol(iGrid grid, iGColPattern pattern)
		{
			Grid = grid;
			Key = pattern.Key;
			Text = pattern.Text;
			Width = pattern.Width;
			Visible = pattern.Visible;
			CellStyle = pattern.CellStyle ?? new iGCellStyle();
			IncludeInSelect = true;
		}
		internal iGrid Grid;
		public int Index { get { return Grid.Cols.IndexOf(this); } }
		public string Key { get; set; }
		public string Text { get; set; }
		public int Width { get; set; }
		public bool Visible { get; set; }
		public iGCellStyle CellStyle { get; set; }
		public bool IncludeInSelect { get; set; }
		public object DefaultCellValue { get; set; }
		/// <summary>
		/// Position of the column in the sort order; -1 when the grid is not sorted by it.
		/// </summary>
		public int SortIndex { get { return Grid.SortObject.IndexOf(Key); } }
	}

	public class iGColCollection : IEnumerable<iGCol>
	{
		private readonly iGrid m_Grid;
		private readonly List<iGCol> m_Cols = new List<iGCol>();
		internal iGColCollection(iGrid grid) { m_Grid = grid; }

		public int Count { get { return m_Cols.Count; } }
		public iGCol this[int index] { get { return m_Cols[index]; } }
		public iGCol this[string key]
		{
			get
			{
				foreach (iGCol col in m_Cols)
					if (col.Key == key)
						return col;
				throw new ArgumentException("No column with key " + key);
			}
		}
		internal int IndexOf(iGCol col) { return m_Cols.IndexOf(col); }
		internal int IndexOf(string key)
		{
			for (int i = 0; i < m_Cols.Count; i++)
				if (m_Cols[i].Key == key)
					return i;
			throw new ArgumentException("No column with key " + key);
		}

		public iGCol Add(iGColPattern pattern)
		{
			iGCol col = new iGCol(m_Grid, pattern);
			m_Cols.Add(col);
			foreach (iGRow row in m_Grid.Rows)
				row.AddCell();
			m_Grid.Invalidate();
			return col;
		}

		public void AddRange(iGColPattern[] patterns)
		{
			foreach (iGColPattern p in patterns)
				Add(p);
		}

		/// <summary>
		/// Columns can't be moved in this stub, so the display order is the same as the column
		/// index; in iGrid the two differ once the user reorders columns.
		/// </summary>
		public iGCol FromOrder(int order) { return m_Cols[order]; }

		/// <summary>
		/// The visible column under the client x coordinate, the last one past the right edge.
		/// </summary>
		public iGCol FromX(int x)
		{
			int left = iGrid.RowHeaderWidth;
			iGCol last = null;
			foreach (iGCol col in m_Cols)
			{
				if (!col.Visible) continue;
				last = col;
				if (x < left + col.Width) return col;
				left += col.Width;
			}
			return last;
		}

		public IEnumerator<iGCol> GetEnumerator() { return m_Cols.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_Cols.GetEnumerator(); }
	}

	public class iGCell
	{
		private object m_Value;
		internal iGCell(iGRow row) { Row = row; }
		public iGRow Row { get; private set; }
		public int RowIndex { get { return Row.Index; } }
		public int ColIndex { get { return Row.Cells.IndexOf(this); } }
		public iGCol Col { get { return Row.Grid.Cols[ColIndex]; } }
		public object Value
		{
			get { return m_Value; }
			set { m_Value = value; Row.Grid.Invalidate(); }
		}
		/// <summary>
		/// The value as text; null for no value.
		/// </summary>
		public string Text { get { return m_Value == null ? null : Convert.ToString(m_Value); } }
		public iGBool ReadOnly { get; set; }
		public iGCellStyle Style { get; set; }
		public Color BackColor { get; set; }
		public iGContentAlignment TextAlign { get; set; }
		/// <summary>
		/// The cell's text, empty for no value.
		/// </summary>
		public override string ToString() { return Text ?? ""; }

		// Read-only when the cell, else its style, else its column's style says so.
		internal bool IsReadOnly
		{
			get
			{
				if (ReadOnly != iGBool.NotSet) return ReadOnly == iGBool.True;
				if (Style != null && Style.ReadOnly != iGBool.NotSet) return Style.ReadOnly == iGBool.True;
				return Col.CellStyle.ReadOnly == iGBool.True;
			}
		}
	}

	public class iGRowCellCollection : IEnumerable<iGCell>
	{
		private readonly iGRow m_Row;
		private readonly List<iGCell> m_Cells = new List<iGCell>();
		internal iGRowCellCollection(iGRow row) { m_Row = row; }
		internal void Add(iGCell cell) { m_Cells.Add(cell); }
		internal int IndexOf(iGCell cell) { return m_Cells.IndexOf(cell); }
		public int Count { get { return m_Cells.Count; } }
		public iGCell this[int index] { get { return m_Cells[index]; } }
		public iGCell this[string key] { get { return m_Cells[m_Row.Grid.Cols.IndexOf(key)]; } }
		public IEnumerator<iGCell> GetEnumerator() { return m_Cells.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_Cells.GetEnumerator(); }
	}

	public class iGRow
	{
		private iGRowType m_Type;
		internal iGRow(iGrid grid)
		{
			Grid = grid;
			Cells = new iGRowCellCollection(this);
			RowTextCell = new iGCell(this);
			Height = grid.DefaultRow.Height;
			for (int i = 0; i < grid.Cols.Count; i++)
				AddCell();
		}
		internal iGrid Grid;
		internal void AddCell() { Cells.Add(new iGCell(this)); }
		public int Index { get { return Grid.Rows.IndexOf(this); } }
		public int Height { get; set; }
		public object Tag { get; set; }
		public iGRowType Type
		{
			get { return m_Type; }
			set { m_Type = value; Grid.Invalidate(); }
		}
		public iGCell RowTextCell { get; private set; }
		public iGRowCellCollection Cells { get; private set; }
		public void AutoHeight() { Height = Grid.GetPreferredRowHeight(true, false); }
		/// <summary>
		/// This stub only repaints here; iGrid scrolls the grid so that the row comes into view.
		/// </summary>
		public void EnsureVisible() { Grid.Invalidate(); }
	}

	public class iGRowCollection : IEnumerable<iGRow>
	{
		private readonly iGrid m_Grid;
		private readonly List<iGRow> m_Rows = new List<iGRow>();
		internal iGRowCollection(iGrid grid) { m_Grid = grid; }
		internal int IndexOf(iGRow row) { return m_Rows.IndexOf(row); }
		internal List<iGRow> List { get { return m_Rows; } }

		public int Count { get { return m_Rows.Count; } }
		public iGRow this[int index] { get { return m_Rows[index]; } }
		public iGRow Add() { return Insert(m_Rows.Count); }
		public iGRow Insert(int index)
		{
			iGRow row = new iGRow(m_Grid);
			m_Rows.Insert(index, row);
			m_Grid.Invalidate();
			return row;
		}
		public void RemoveAt(int index)
		{
			m_Rows.RemoveAt(index);
			m_Grid.RowsChanged();
		}
		public void Clear()
		{
			m_Rows.Clear();
			m_Grid.RowsChanged();
		}
		public IEnumerator<iGRow> GetEnumerator() { return m_Rows.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_Rows.GetEnumerator(); }
	}

	public class iGCellCollection
	{
		private readonly iGrid m_Grid;
		internal iGCellCollection(iGrid grid) { m_Grid = grid; }
		public iGCell this[int rowIndex, int colIndex] { get { return m_Grid.Rows[rowIndex].Cells[colIndex]; } }
		public iGCell this[int rowIndex, string colKey] { get { return m_Grid.Rows[rowIndex].Cells[colKey]; } }
	}

	/// <summary>
	/// Keys carry no direction in this stub, so Sort always orders ascending; iGrid sort items also
	/// hold a sort order.
	/// </summary>
	public class iGSortObject
	{
		private readonly List<string> m_Keys = new List<string>();
		public void Add(string colKey) { m_Keys.Add(colKey); }
		public void Clear() { m_Keys.Clear(); }
		public int Count { get { return m_Keys.Count; } }
		internal int IndexOf(string key) { return m_Keys.IndexOf(key); }
		internal IEnumerable<string> Keys { get { return m_Keys; } }
	}
}
