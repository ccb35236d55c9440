// Stand-in for TenTec.Windows.iGridLib (10Tec iGrid), the grid control of FCoverSheet: the
// styles, columns, rows, cells and event types it uses. Own code, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace TenTec.Windows.iGridLib
{
	/// <summary>
	/// Enums and plain property-holder classes for the grid's styles, column patterns, drop-down
	/// lists, frozen area, header and rows, plus three event-argument types and their handler
	/// delegates; only the event-argument constructors set defaults beyond what they are given,
	/// Result to Proceed and DoDefault to true.
	/// </summary>
	public enum iGBool { NotSet, True, False }
	public enum iGContentAlignment { NotSet, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
	public enum iGCellType { NotSet, Text, CheckBox, DropDown }
	[Flags]
	public enum iGCellTypeFlags { NotSet = 0, NoKeyEdit = 1 }
	public enum iGRowType { Normal, Empty }
	public enum iGEditResult { Proceed, Cancel, Continue }

	public class iGCellStyle
	{
		public iGCellStyle() { }
		public iGCellStyle(bool isDefault) { }
		public iGBool ReadOnly { get; set; }
		public iGContentAlignment TextAlign { get; set; }
		public iGCellType Type { get; set; }
		public iGCellTypeFlags TypeFlags { get; set; }
		public iGDropDownList DropDownControl { get; set; }
		public Color BackColor { get; set; }
	}

	public class iGColHdrStyle
	{
		public iGColHdrStyle() { }
		public iGColHdrStyle(bool isDefault) { }
	}

	public class iGColPattern
	{
		public iGColPattern() { Visible = true; Width = 80; CellStyle = new iGCellStyle(); }
		public iGCellStyle CellStyle { get; set; }
		public iGColHdrStyle ColHdrStyle { get; set; }
		public string Key { get; set; }
		public string Text { get; set; }
		public int Width { get; set; }
		public bool Visible { get; set; }
	}

	public class iGDropDownListItem
	{
		public object Value { get; set; }
		public string Text { get { return Convert.ToString(Value); } }
	}

	public class iGDropDownListItemCollection : IEnumerable<iGDropDownListItem>
	{
		private readonly List<iGDropDownListItem> m_Items = new List<iGDropDownListItem>();
		public iGDropDownListItem Add(object value)
		{
			iGDropDownListItem item = new iGDropDownListItem { Value = value };
			m_Items.Add(item);
			return item;
		}
		public int Count { get { return m_Items.Count; } }
		public iGDropDownListItem this[int index] { get { return m_Items[index]; } }
		public IEnumerator<iGDropDownListItem> GetEnumerator() { return m_Items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_Items.GetEnumerator(); }
	}

	public class iGDropDownList
	{
		private readonly iGDropDownListItemCollection m_Items = new iGDropDownListItemCollection();
		public iGDropDownListItemCollection Items { get { return m_Items; } }
	}

	public class iGPenStyle
	{
		public Color Color { get; set; }
		public int Width { get; set; }
	}

	public class iGFrozenArea
	{
		private readonly iGPenStyle m_RowsEdge = new iGPenStyle();
		public int RowCount { get; set; }
		public iGPenStyle RowsEdge { get { return m_RowsEdge; } }
	}

	public class iGHeader
	{
		public int Height { get; set; }
	}

	public class iGDefaultRow
	{
		public int Height { get; set; }
	}

	public class iGRowTextCol
	{
		public iGRowTextCol() { CellStyle = new iGCellStyle(); }
		public iGCellStyle CellStyle { get; set; }
	}

	public class iGBeforeCommitEditEventArgs : EventArgs
	{
		public iGBeforeCommitEditEventArgs(int rowIndex, int colIndex, object newValue)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			NewValue = newValue;
			Result = iGEditResult.Proceed;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public object NewValue { get; set; }
		public iGEditResult Result { get; set; }
		public Exception Exception { get; internal set; }
	}

	public class iGCellMouseEnterLeaveEventArgs : EventArgs
	{
		public iGCellMouseEnterLeaveEventArgs(int rowIndex, int colIndex)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}

	public class iGCellMouseDownEventArgs : EventArgs
	{
		public iGCellMouseDownEventArgs(int rowIndex, int colIndex, Point mousePos)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			MousePos = mousePos;
			DoDefault = true;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public Point MousePos { get; private set; }
		public bool DoDefault { get; set; }
	}

	public delegate void iGBeforeCommitEditEventHandler(object sender, iGBeforeCommitEditEventArgs e);
	public delegate void iGCellMouseEnterLeaveEventHandler(object sender, iGCellMouseEnterLeaveEventArgs e);
	public delegate void iGCellMouseDownEventHandler(object sender, iGCellMouseDownEventArgs e);
}
