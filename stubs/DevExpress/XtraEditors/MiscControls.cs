// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Calendar;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	/// <summary>Something a RangeControl shows its range over.</summary>
	public partial interface IRangeControlClient {
	}

	/// <summary>A selected range of a range control.</summary>
	public partial class RangeControlRange {
		public RangeControlRange() { }
		public RangeControlRange(object minimum, object maximum) { Minimum = minimum; Maximum = maximum; }
		public virtual object Minimum { get; set; }
		public virtual object Maximum { get; set; }
	}

	/// <summary>A range selector over a client; it keeps the client and the selected range.</summary>
	public partial class RangeControl : Control {
		RangeControlRange selectedRange = new RangeControlRange();
		public RangeControl() { Size = new Size(300, 100); }
		public virtual IRangeControlClient Client { get; set; }
		public virtual RangeControlRange SelectedRange {
			get { return selectedRange; }
			set { selectedRange = value ?? new RangeControlRange(); Invalidate(); }
		}
		/// <summary>
		/// Draws only a border and the range as centred text, whereas the DevExpress RangeControl
		/// draws its client's content with a selection area and thumbs.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
			string text = string.Format("{0} - {1}", selectedRange.Minimum, selectedRange.Maximum);
			TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}

	/// <summary>A calendar: the base MonthCalendar with the display settings kept.</summary>
	public partial class CalendarControl : MonthCalendar {
		public CalendarControl() { }
		public virtual int RowCount {
			get { return CalendarDimensions.Height; }
			set { CalendarDimensions = new Size(CalendarDimensions.Width, Math.Max(1, value)); }
		}
		public virtual int ColumnCount {
			get { return CalendarDimensions.Width; }
			set { CalendarDimensions = new Size(Math.Max(1, value), CalendarDimensions.Height); }
		}
		public virtual bool ShowMonthHeaders { get; set; } = true;
		public virtual DefaultBoolean CalendarTimeEditing { get; set; }
		public virtual CalendarView CalendarView { get; set; }
		public virtual bool ShowTodayButton { get { return ShowToday; } set { ShowToday = value; } }
		public virtual bool ShowClearButton { get; set; }
		public new virtual bool ShowWeekNumbers { get { return base.ShowWeekNumbers; } set { base.ShowWeekNumbers = value; } }
		ICalendarSpecialDateProvider specialDateProvider;
		/// <summary>Marks dates as special; special dates of the shown months are drawn bold.</summary>
		public virtual ICalendarSpecialDateProvider SpecialDateProvider {
			get { return specialDateProvider; }
			set { specialDateProvider = value; UpdateBoldedDates(); }
		}
		/// <summary>Marks dates as disabled; a disabled date cannot be picked.</summary>
		public virtual ICalendarDisabledDateProvider DisabledDateProvider { get; set; }
		/// <summary>
		/// Bold dates are worked out only when the provider is set, over the month before the
		/// selection and the months after it. DevExpress asks the provider about each date as it
		/// draws.
		/// </summary>
		void UpdateBoldedDates() {
			var bold = new System.Collections.Generic.List<DateTime>();
			if(specialDateProvider != null) {
				DateTime first = new DateTime(SelectionStart.Year, SelectionStart.Month, 1).AddMonths(-1);
				for(DateTime d = first; d < first.AddMonths(3 + CalendarDimensions.Width * CalendarDimensions.Height); d = d.AddDays(1))
					if(specialDateProvider.IsSpecialDate(d)) bold.Add(d);
			}
			BoldedDates = bold.ToArray();
		}
		protected override void OnDateChanged(DateRangeEventArgs drevent) {
			// The selection still moves to a disabled date, and only DateChanged is held back.
			// DevExpress does not let a disabled date be selected.
			if(DisabledDateProvider != null && DisabledDateProvider.IsDisabledDate(drevent.Start)) return;
			base.OnDateChanged(drevent);
		}
	}

	/// <summary>Record navigation buttons over a data source: first, previous, next, last.</summary>
	public partial class DataNavigator : Control {
		UserLookAndFeel lookAndFeel;
		readonly BindingSource source = new BindingSource();
		readonly Label position = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };
		/// <summary>
		/// There are only four move buttons and a plain position label. The DevExpress navigator
		/// also has page, append, remove, end-edit and cancel-edit buttons.
		/// </summary>
		public DataNavigator() {
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Left, AutoSize = true, WrapContents = false };
			panel.Controls.Add(MakeButton("|<", () => source.MoveFirst()));
			panel.Controls.Add(MakeButton("<", () => source.MovePrevious()));
			panel.Controls.Add(MakeButton(">", () => source.MoveNext()));
			panel.Controls.Add(MakeButton(">|", () => source.MoveLast()));
			Controls.Add(position);
			Controls.Add(panel);
			source.PositionChanged += (s, e) => UpdatePosition();
			source.ListChanged += (s, e) => UpdatePosition();
			Size = new Size(300, 24);
		}
		Button MakeButton(string text, Action action) {
			Button b = new Button { Text = text, Width = 28, Margin = Padding.Empty };
			b.Click += (s, e) => action();
			return b;
		}
		void UpdatePosition() { position.Text = source.Count == 0 ? string.Empty : string.Format("{0} of {1}", source.Position + 1, source.Count); }
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public virtual object DataSource { get { return source.DataSource; } set { source.DataSource = value; UpdatePosition(); } }
	}

	/// <summary>A step of a step progress bar.</summary>
	public partial class StepProgressBarItem : Component {
		public StepProgressBarItem() { }
	}

	public partial class StepProgressBarItemCollection : Collection<StepProgressBarItem> {
		readonly StepProgressBar owner;
		public StepProgressBarItemCollection(StepProgressBar owner) { this.owner = owner; }
		public virtual void AddRange(StepProgressBarItem[] items) { foreach(StepProgressBarItem i in items) Add(i); }
		protected override void InsertItem(int index, StepProgressBarItem item) { base.InsertItem(index, item); owner.Invalidate(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Invalidate(); }
	}

	/// <summary>A row of steps drawn as circles joined by a line; steps up to SelectedItemIndex are filled.</summary>
	public partial class StepProgressBar : Control {
		int selectedItemIndex = -1;
		public StepProgressBar() {
			Items = new StepProgressBarItemCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}
		public virtual StepProgressBarItemCollection Items { get; private set; }
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			int n = Items.Count;
			if(n == 0) return;
			int d = Math.Max(8, Math.Min(Height / 3, 20));
			int y = Height / 2;
			int step = n > 1 ? (Width - d) / (n - 1) : 0;
			if(n > 1) e.Graphics.DrawLine(SystemPens.ControlDark, d / 2, y, d / 2 + step * (n - 1), y);
			for(int i = 0; i < n; i++) {
				Rectangle r = new Rectangle(i * step, y - d / 2, d, d);
				e.Graphics.FillEllipse(i <= selectedItemIndex ? SystemBrushes.Highlight : SystemBrushes.Control, r);
				e.Graphics.DrawEllipse(SystemPens.ControlDark, r);
			}
		}
	}

	/// <summary>A button that can stay pushed.</summary>
	public partial class CalculatorButton : SimpleButton {
		bool pushed;
		public CalculatorButton() { }
		public virtual bool Pushed { get { return pushed; } set { pushed = value; Invalidate(); } }
	}
}

namespace DevExpress.XtraEditors {
	/// <summary>How a chart range control client draws one series.</summary>
	public partial class ChartRangeControlClientView {
		public ChartRangeControlClientView() { }
		public virtual Color Color { get; set; }
	}
	public partial class AreaChartRangeControlClientView : ChartRangeControlClientView { public AreaChartRangeControlClientView() { } }

	public delegate void ClientDataSourceProviderCustomizeSeriesEventHandler(object sender, ClientDataSourceProviderCustomizeSeriesEventArgs e);
	/// <summary>Lets a handler choose the view of the series made for one series value of the data source.</summary>
	public partial class ClientDataSourceProviderCustomizeSeriesEventArgs : EventArgs {
		public object DataSourceValue { get; private set; }
		public ChartRangeControlClientView View { get; set; }
	}
}
