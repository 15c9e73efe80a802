// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	/// <summary>An image editor: EditValue is the Image (or its bytes), drawn centred and shrunk to fit.</summary>
	public partial class PictureEdit : BaseEdit {
		public PictureEdit() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); }
		public override string EditorTypeName { get { return "PictureEdit"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemPictureEdit(); }
		public virtual Image Image {
			get {
				Image img = EditValue as Image;
				if(img != null) return img;
				byte[] bytes = EditValue as byte[];
				if(bytes != null && bytes.Length > 0) {
					try { using(var ms = new System.IO.MemoryStream(bytes)) return new Bitmap(ms); } catch(ArgumentException) { }
				}
				return null;
			}
			set { EditValue = value; }
		}
		protected override void OnEditValueChanged() {
			base.OnEditValueChanged();
			Invalidate();
		}
		/// <summary>
		/// The image is always centred and scaled down to fit, never enlarged, whatever the size
		/// mode; DevExpress sizes it by Properties.SizeMode, which offers clip, stretch, zoom and
		/// squeeze.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Image img = Image;
			if(img == null) return;
			Rectangle r = ClientRectangle;
			float k = Math.Min(1f, Math.Min((float)r.Width / Math.Max(1, img.Width), (float)r.Height / Math.Max(1, img.Height)));
			int w = (int)(img.Width * k), h = (int)(img.Height * k);
			e.Graphics.DrawImage(img, new Rectangle(r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h));
		}
	}


	/// <summary>A check box editor: a Control hosting a CheckBox; Checked/CheckState and EditValue are kept together.</summary>
	public partial class CheckEdit : BaseEdit {
		readonly CheckBox box;
		bool syncing;
		public CheckEdit() {
			box = new CheckBox { Dock = DockStyle.Fill, AutoSize = false };
			box.CheckStateChanged += OnBoxCheckStateChanged;
			box.Click += (s, e) => OnClick(e);
			box.MouseDown += (s, e) => OnMouseDown(e);
			box.MouseUp += (s, e) => OnMouseUp(e);
			box.KeyDown += (s, e) => OnKeyDown(e);
			Controls.Add(box);
			Size = new Size(75, 19);
			SetCheckState(CheckState.Unchecked, false);
		}
		public override string EditorTypeName { get { return "CheckEdit"; } }
		public new RepositoryItemCheckEdit Properties { get { return base.Properties as RepositoryItemCheckEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemCheckEdit(); }
		protected CheckBox CheckBox { get { return box; } }
		public override string Text {
			get { return Properties.Caption; }
			set { Properties.Caption = value; }
		}
		public virtual bool Checked {
			get { return CheckState == CheckState.Checked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}
		public virtual CheckState CheckState {
			get { return Properties.ValueToCheckState(EditValue); }
			set { EditValue = Properties.CheckStateToValue(value); }
		}
		public event EventHandler CheckedChanged;
		public override object EditValue {
			get { return base.EditValue; }
			set {
				CheckState old = CheckState;
				if(SetEditValue(value)) SetCheckState(Properties.ValueToCheckState(base.EditValue), old != CheckState);
			}
		}
		void SetCheckState(CheckState state, bool changed) {
			syncing = true;
			try { box.CheckState = state; }
			finally { syncing = false; }
			if(changed) OnCheckedChanged(EventArgs.Empty);
		}
		protected virtual void OnCheckedChanged(EventArgs e) {
			CheckedChanged?.Invoke(this, e);
			Properties.RaiseCheckedChanged(this, e);
		}
		void OnBoxCheckStateChanged(object sender, EventArgs e) {
			if(syncing) return;
			if(Properties.ReadOnly) { SetCheckState(CheckState, false); return; }
			CheckState old = CheckState;
			if(SetEditValue(Properties.CheckStateToValue(box.CheckState))) {
				if(old != CheckState) OnCheckedChanged(EventArgs.Empty);
			}
			else SetCheckState(CheckState, false);
		}
		protected internal override void OnPropertiesChanged() {
			RepositoryItemCheckEdit p = Properties;
			if(p != null && box != null) box.Text = p.Caption;
			base.OnPropertiesChanged();
		}
	}

	/// <summary>An on/off switch; IsOn is the Checked state and Toggled follows each change.</summary>
	public partial class ToggleSwitch : CheckEdit {
		public ToggleSwitch() { }
		public override string EditorTypeName { get { return "ToggleSwitch"; } }
		public new RepositoryItemToggleSwitch Properties { get { return base.Properties as RepositoryItemToggleSwitch; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemToggleSwitch(); }
		public virtual bool IsOn { get { return Checked; } set { Checked = value; } }
		public event EventHandler Toggled;
		protected override void OnCheckedChanged(EventArgs e) {
			base.OnCheckedChanged(e);
			Toggled?.Invoke(this, e);
		}
		protected internal override void OnPropertiesChanged() {
			base.OnPropertiesChanged();
			RepositoryItemToggleSwitch p = Properties;
			// The caption takes OnText or OffText only when properties change, so toggling does
			// not update it in this stub; DevExpress shows the text that matches the current state
			// after every toggle.
			if(p != null && p.ShowText && CheckBox != null) CheckBox.Text = Checked ? p.OnText : p.OffText;
		}
	}

	/// <summary>A group of radio buttons, one per item; the checked item's Value is the EditValue.</summary>
	public partial class RadioGroup : BaseEdit {
		readonly TableLayoutPanel panel;
		bool syncing;
		public RadioGroup() {
			panel = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = false };
			Controls.Add(panel);
			Size = new Size(100, 96);
		}
		public override string EditorTypeName { get { return "RadioGroup"; } }
		public new RepositoryItemRadioGroup Properties { get { return base.Properties as RepositoryItemRadioGroup; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemRadioGroup(); }
		public virtual int SelectedIndex {
			get { return Properties.Items.GetItemIndexByValue(EditValue); }
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
		}
		public event EventHandler SelectedIndexChanged;
		int lastIndex = -1;
		/// <summary>SelectedIndexChanged follows only the changes that move the selection to another item.</summary>
		protected override void OnEditValueChanged() {
			UpdateChecks();
			base.OnEditValueChanged();
			int index = SelectedIndex;
			if(index == lastIndex) return;
			lastIndex = index;
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty);
		}
		protected internal override void OnPropertiesChanged() {
			RebuildItems();
			base.OnPropertiesChanged();
		}
		void RebuildItems() {
			if(panel == null || Properties == null) return;
			panel.SuspendLayout();
			panel.Controls.Clear();
			int count = Properties.Items.Count;
			int columns = Properties.Columns > 0 ? Properties.Columns : 1;
			panel.ColumnCount = columns;
			panel.RowCount = Math.Max(1, (count + columns - 1) / columns);
			for(int i = 0; i < count; i++) {
				RadioGroupItem item = Properties.Items[i];
				RadioButton rb = new RadioButton { Text = item.Description, Enabled = item.Enabled, AutoSize = true, Tag = item };
				rb.CheckedChanged += OnRadioCheckedChanged;
				panel.Controls.Add(rb);
			}
			panel.ResumeLayout();
			UpdateChecks();
		}
		void UpdateChecks() {
			if(panel == null) return;
			syncing = true;
			try {
				int index = SelectedIndex;
				for(int i = 0; i < panel.Controls.Count; i++) ((RadioButton)panel.Controls[i]).Checked = i == index;
			}
			finally { syncing = false; }
		}
		void OnRadioCheckedChanged(object sender, EventArgs e) {
			if(syncing) return;
			RadioButton rb = (RadioButton)sender;
			if(!rb.Checked) return;
			if(Properties.ReadOnly) { UpdateChecks(); return; }
			EditValue = ((RadioGroupItem)rb.Tag).Value;
		}
	}

	/// <summary>A track bar: a Control hosting a TrackBar; Value (int) is the EditValue.</summary>
	public partial class TrackBarControl : BaseEdit {
		readonly TrackBar bar;
		bool syncing;
		public TrackBarControl() {
			bar = new TrackBar { Dock = DockStyle.Fill };
			bar.ValueChanged += OnBarValueChanged;
			bar.MouseWheel += (s, e) => OnMouseWheel(e);
			Controls.Add(bar);
			Size = new Size(104, 45);
			base.EditValue = 0;
		}
		public override string EditorTypeName { get { return "TrackBarControl"; } }
		public new RepositoryItemTrackBar Properties { get { return base.Properties as RepositoryItemTrackBar; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemTrackBar(); }
		public virtual int Value {
			get { try { return EditValue == null ? 0 : Convert.ToInt32(EditValue, CultureInfo.InvariantCulture); } catch(FormatException) { return 0; } catch(InvalidCastException) { return 0; } catch(OverflowException) { return 0; } }
			set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
		}
		protected override void OnEditValueChanged() {
			SyncBar();
			base.OnEditValueChanged();
		}
		void SyncBar() {
			if(bar == null || Properties == null) return;
			syncing = true;
			try {
				bar.Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
				bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
				bar.SmallChange = Math.Max(1, Properties.SmallChange);
				bar.TickFrequency = Math.Max(1, Properties.TickFrequency);
				bar.TickStyle = Properties.TickStyle;
				bar.Orientation = Properties.Orientation;
				bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Value));
			}
			finally { syncing = false; }
		}
		void OnBarValueChanged(object sender, EventArgs e) {
			if(syncing) return;
			if(Properties.ReadOnly) { SyncBar(); return; }
			if(!SetEditValue(bar.Value)) SyncBar();
		}
		protected internal override void OnPropertiesChanged() { SyncBar(); base.OnPropertiesChanged(); }
	}

	public partial class RangeTrackBarControl : TrackBarControl {
		/// <summary>
		/// This stub keeps the single int Value and single thumb of TrackBarControl; the DevExpress
		/// range track bar has two thumbs and a Value that holds a minimum and a maximum.
		/// </summary>
		public RangeTrackBarControl() { }
		public override string EditorTypeName { get { return "RangeTrackBarControl"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemRangeTrackBar(); }
	}

	public partial class ZoomTrackBarControl : TrackBarControl {
		public ZoomTrackBarControl() { }
		public override string EditorTypeName { get { return "ZoomTrackBarControl"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemZoomTrackBar(); }
	}

	/// <summary>A progress bar: a Control hosting a ProgressBar; Position is the EditValue.</summary>
	public partial class ProgressBarControl : BaseEdit {
		readonly ProgressBar bar;
		public ProgressBarControl() {
			bar = new ProgressBar { Dock = DockStyle.Fill };
			Controls.Add(bar);
			Size = new Size(100, 18);
			base.EditValue = 0;
		}
		public override string EditorTypeName { get { return "ProgressBarControl"; } }
		public new RepositoryItemProgressBar Properties { get { return base.Properties as RepositoryItemProgressBar; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemProgressBar(); }
		protected ProgressBar Bar { get { return bar; } }
		public virtual int Position {
			get { try { return EditValue == null ? 0 : Convert.ToInt32(EditValue, CultureInfo.InvariantCulture); } catch(FormatException) { return 0; } catch(InvalidCastException) { return 0; } catch(OverflowException) { return 0; } }
			set { EditValue = value; }
		}
		protected override void OnEditValueChanged() { Sync(); base.OnEditValueChanged(); }
		protected internal override void OnPropertiesChanged() { Sync(); base.OnPropertiesChanged(); }
		void Sync() {
			if(bar == null || Properties == null) return;
			bar.Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
			bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
			bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
		}
	}

	public partial class MarqueeProgressBarControl : ProgressBarControl {
		public MarqueeProgressBarControl() { Bar.Style = ProgressBarStyle.Marquee; }
		public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemMarqueeProgressBar(); }
	}

	/// <summary>A star rating; EditValue is the rating number.</summary>
	public partial class RatingControl : BaseEdit {
		public RatingControl() { Size = new Size(100, 20); }
		public override string EditorTypeName { get { return "RatingControl"; } }
		public new RepositoryItemRatingControl Properties { get { return base.Properties as RepositoryItemRatingControl; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemRatingControl(); }
		decimal Rating {
			get { try { return EditValue == null ? 0m : Convert.ToDecimal(EditValue, CultureInfo.InvariantCulture); } catch(FormatException) { return 0m; } catch(InvalidCastException) { return 0m; } }
			set { EditValue = value; }
		}
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			int count = Math.Max(1, Properties.ItemCount);
			// Fractional ratings are cut down to whole filled stars here, e.g. 3.7 of 5 draws
			// three filled and two empty stars, and a click only sets whole numbers; DevExpress
			// can fill stars by halves or exactly, following its fill precision setting.
			string text = new string('\u2605', (int)Math.Min(count, Math.Max(0m, Rating))) + new string('\u2606', Math.Max(0, count - (int)Math.Min(count, Math.Max(0m, Rating))));
			TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
		}
		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			if(Properties.ReadOnly) return;
			int count = Math.Max(1, Properties.ItemCount);
			Rating = Math.Min(count, e.X * count / Math.Max(1, Width) + 1);
			Invalidate();
		}
	}

	/// <summary>A token editor: the tokens are the text's parts separated by the separator characters.</summary>
	public partial class TokenEdit : TextEdit {
		/// <summary>
		/// This stub adds nothing to TextEdit, so tokens are plain text with no separate boxes and
		/// no list to pick from, unlike DevExpress, which draws each token as its own box and
		/// offers the entries of Properties.Tokens.
		/// </summary>
		public TokenEdit() { }
		public override string EditorTypeName { get { return "TokenEdit"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemTokenEdit(); }
	}

	/// <summary>A sparkline: EditValue is the list of numbers, drawn as a line.</summary>
	public partial class SparklineEdit : BaseEdit {
		public SparklineEdit() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); Size = new Size(100, 40); }
		public override string EditorTypeName { get { return "SparklineEdit"; } }
		public new RepositoryItemSparklineEdit Properties { get { return base.Properties as RepositoryItemSparklineEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemSparklineEdit(); }
		protected override void OnEditValueChanged() { base.OnEditValueChanged(); Invalidate(); }
		/// <summary>
		/// Only a line is drawn in this stub, whatever view Properties asks for; DevExpress can
		/// also draw the values as bars, an area or win/loss marks.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			System.Collections.IEnumerable values = EditValue as System.Collections.IEnumerable;
			if(values == null || EditValue is string) return;
			var list = new System.Collections.Generic.List<double>();
			foreach(object v in values) {
				try { list.Add(Convert.ToDouble(v, CultureInfo.InvariantCulture)); } catch(FormatException) { } catch(InvalidCastException) { }
			}
			if(list.Count < 2) return;
			double min = double.MaxValue, max = double.MinValue;
			foreach(double d in list) { min = Math.Min(min, d); max = Math.Max(max, d); }
			double range = max - min; if(range <= 0) range = 1;
			PointF[] pts = new PointF[list.Count];
			for(int i = 0; i < list.Count; i++)
				pts[i] = new PointF((float)(i * (Width - 1) / (double)(list.Count - 1)), (float)((Height - 1) - (list[i] - min) / range * (Height - 1)));
			e.Graphics.DrawLines(SystemPens.Highlight, pts);
		}
	}
}
