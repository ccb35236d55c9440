// Stand-in for GradientControls.ColorTrackBar, the gradient track bar of FDeviceSettings.
// Own code, written from its callers: a plain working track bar (mouse and keys move Value within
// Minimum..Maximum and raise ValueChanged), drawn flat.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GradientControls
{
	/// <summary>
	/// Draws a flat horizontal track bar. Value is clamped to Minimum..Maximum, and setting either
	/// bound clamps it again. A left click or drag sets Value from the mouse x, arrow keys step by
	/// 1, Page keys by 10, and Home and End jump to the ends. Each change repaints and raises
	/// ValueChanged. BarOrientation, ControlCornerStyle and MaximumValueSide are stored but never
	/// read.
	/// </summary>
	public enum Orientations { horizontal, vertical }
	public enum CornerStyles { squared, rounded }
	public enum Poles { positive, negative }

	public class ColorTrackBar : Control
	{
		public delegate void ValueChangedEventHandler(object sender, EventArgs e);
		public event ValueChangedEventHandler ValueChanged;

		private int m_iMinimum = 0;
		private int m_iMaximum = 100;
		private int m_iValue = 0;
		private int m_iTrackerSize = 10;

		public ColorTrackBar()
		{
			SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		public Color BarBorderColor { get; set; }
		public Color BarColor { get; set; }
		public Color TrackerBorderColor { get; set; }
		public Color TrackerColor { get; set; }
		public Orientations BarOrientation { get; set; }
		public CornerStyles ControlCornerStyle { get; set; }
		public Poles MaximumValueSide { get; set; }

		public int TrackerSize
		{
			get { return m_iTrackerSize; }
			set { m_iTrackerSize = value; Invalidate(); }
		}

		public int Minimum
		{
			get { return m_iMinimum; }
			set { m_iMinimum = value; Value = m_iValue; }
		}

		public int Maximum
		{
			get { return m_iMaximum; }
			set { m_iMaximum = value; Value = m_iValue; }
		}

		/// <summary>
		/// Kept within Minimum..Maximum; a change raises ValueChanged.
		/// </summary>
		public int Value
		{
			get { return m_iValue; }
			set
			{
				int v = Math.Max(m_iMinimum, Math.Min(m_iMaximum, value));
				if (v == m_iValue)
					return;
				m_iValue = v;
				Invalidate();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		// The value under x, along the bar between the tracker's half widths.
		private int ValueAt(int x)
		{
			int span = Math.Max(1, Width - m_iTrackerSize);
			return m_iMinimum + (int)Math.Round((double)(x - m_iTrackerSize / 2) * (m_iMaximum - m_iMinimum) / span);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (e.Button == MouseButtons.Left)
				Value = ValueAt(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
				Value = ValueAt(e.X);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			switch (e.KeyCode)
			{
				case Keys.Left: case Keys.Down: Value = m_iValue - 1; break;
				case Keys.Right: case Keys.Up: Value = m_iValue + 1; break;
				case Keys.PageDown: Value = m_iValue - 10; break;
				case Keys.PageUp: Value = m_iValue + 10; break;
				case Keys.Home: Value = m_iMinimum; break;
				case Keys.End: Value = m_iMaximum; break;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int bar = Height / 3;
			Rectangle rBar = new Rectangle(m_iTrackerSize / 2, bar, Math.Max(1, Width - m_iTrackerSize), bar);
			using (SolidBrush b = new SolidBrush(BarColor)) e.Graphics.FillRectangle(b, rBar);
			using (Pen p = new Pen(BarBorderColor)) e.Graphics.DrawRectangle(p, rBar);
			int span = Math.Max(1, m_iMaximum - m_iMinimum);
			int x = (m_iValue - m_iMinimum) * Math.Max(1, Width - m_iTrackerSize) / span;
			Rectangle rTracker = new Rectangle(x, 0, Math.Max(1, m_iTrackerSize / 2), Height - 1);
			using (SolidBrush b = new SolidBrush(TrackerColor)) e.Graphics.FillRectangle(b, rTracker);
			using (Pen p = new Pen(TrackerBorderColor)) e.Graphics.DrawRectangle(p, rTracker);
		}
	}
}
