// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Repository), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository {
	public enum ExportMode { Default, Value, DisplayText }

	/// <summary>
	/// The settings of an editor (its Properties), also used alone by grids and bars as an in-place editor.
	/// A change of a setting tells the owning editor, which refreshes its plain controls.
	/// </summary>
	public partial class RepositoryItem : Component, ISupportInitialize {
		BaseEdit ownerEdit;
		int updateCount;
		bool readOnly, autoHeight = true, allowFocused = true;
		public RepositoryItem() { Appearance.Changed += (s, e) => OnPropertiesChanged(); }
		public virtual string EditorTypeName { get { return "BaseEdit"; } }
		public virtual string Name { get; set; } = string.Empty;
		public virtual object Tag { get; set; }
		internal void SetOwnerEdit(BaseEdit edit) { ownerEdit = edit; }
		public virtual bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
		public virtual bool AutoHeight { get { return autoHeight; } set { autoHeight = value; OnPropertiesChanged(); } }
		public virtual bool AllowFocused { get { return allowFocused; } set { allowFocused = value; OnPropertiesChanged(); } }
		public virtual AppearanceObject Appearance { get; } = new AppearanceObject();
		public virtual DefaultBoolean AllowHtmlDraw { get; set; }
		public virtual BorderStyles BorderStyle { get; set; }
		public virtual EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
		public virtual int EditValueChangedDelay { get; set; }
		public virtual string NullText { get; set; } = string.Empty;
		public virtual FormatInfo DisplayFormat { get; } = new FormatInfo();
		public virtual FormatInfo EditFormat { get; } = new FormatInfo();
		public virtual ExportMode ExportMode { get; set; }
		public new bool DesignMode { get { return base.DesignMode; } }

		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		protected internal virtual void RaiseEditValueChanged(object sender, EventArgs e) { EditValueChanged?.Invoke(sender, e); }
		protected internal virtual void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }

		public virtual void BeginUpdate() { updateCount++; }
		public virtual void EndUpdate() { if(updateCount > 0 && --updateCount == 0) OnPropertiesChanged(); }
		public virtual void BeginInit() { BeginUpdate(); }
		public virtual void EndInit() { EndUpdate(); }
		protected virtual void OnPropertiesChanged() {
			if(updateCount > 0) return;
			if(ownerEdit != null) ownerEdit.OnPropertiesChanged();
		}
		/// <summary>Called once when the owning editor is first created on screen.</summary>
		protected virtual void OnLoaded() { }
		internal void RaiseLoaded() { OnLoaded(); }
		/// <summary>Copies the settings of another item of the same kind.</summary>
		public virtual void Assign(RepositoryItem item) {
			if(item == null) return;
			BeginUpdate();
			try {
				readOnly = item.ReadOnly; autoHeight = item.AutoHeight; allowFocused = item.AllowFocused;
				Appearance.Assign(item.Appearance);
				AllowHtmlDraw = item.AllowHtmlDraw; BorderStyle = item.BorderStyle; NullText = item.NullText;
				EditValueChangedFiringMode = item.EditValueChangedFiringMode; EditValueChangedDelay = item.EditValueChangedDelay;
				DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat);
				Tag = item.Tag;
			}
			finally { EndUpdate(); }
		}
		/// <summary>The text shown for a value: DisplayFormat applied when set, else the value's own text.</summary>
		public virtual string GetDisplayText(object editValue) { return GetDisplayText(DisplayFormat, editValue); }
		public virtual string GetDisplayText(FormatInfo format, object editValue) {
			if(editValue == null || editValue is DBNull) return NullText ?? string.Empty;
			// The format string is applied whenever it is set, whatever its format type.
			// DevExpress applies a FormatInfo's format string only when its FormatType is set to a
			// kind other than None.
			if(format != null && !string.IsNullOrEmpty(format.FormatString)) {
				try {
					IFormattable f = editValue as IFormattable;
					if(format.FormatString.Contains("{")) return string.Format(CultureInfo.CurrentCulture, format.FormatString, editValue);
					if(f != null) return f.ToString(format.FormatString, CultureInfo.CurrentCulture);
				}
				catch(FormatException) { }
			}
			return editValue.ToString();
		}
	}

	public partial class RepositoryItemCollection : CollectionBase {
		public RepositoryItemCollection() { }
		public virtual int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
		public virtual void AddRange(RepositoryItem[] items) { foreach(RepositoryItem i in items) Add(i); }
	}

	public partial class RepositoryItemTextEdit : RepositoryItem {
		int maxLength;
		TextEditStyles textEditStyle;
		public RepositoryItemTextEdit() { }
		public override string EditorTypeName { get { return "TextEdit"; } }
		public virtual int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
		public virtual TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
		public virtual MaskProperties Mask { get; } = new MaskProperties();
		public virtual bool ValidateOnEnterKey { get; set; }
		public virtual TextEditContextImageOptions ContextImageOptions { get; } = new TextEditContextImageOptions();
		/// <summary>The image shown before the text (the context image's Image).</summary>
		public virtual Image ContextImage { get { return ContextImageOptions.Image; } set { ContextImageOptions.Image = value; } }
		/// <summary>The grey prompt shown while the editor is empty.</summary>
		public virtual string NullValuePrompt { get; set; } = string.Empty;
		/// <summary>
		/// Beyond the base settings, only the mask is copied here, so MaxLength, TextEditStyle,
		/// NullValuePrompt and ValidateOnEnterKey keep their old values. The DevExpress Assign
		/// copies these too.
		/// </summary>
		public override void Assign(RepositoryItem item) {
			BeginUpdate();
			try {
				base.Assign(item);
				RepositoryItemTextEdit source = item as RepositoryItemTextEdit;
				if(source != null) {
					Mask.Assign(source.Mask);
				}
			}
			finally { EndUpdate(); }
		}
	}

	public partial class TextEditContextImageOptions : DevExpress.XtraEditors.EditorImageOptionsBase {
		public TextEditContextImageOptions() { }
	}

	public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit {
		bool defaultButtons = true;
		public RepositoryItemButtonEdit() {
			Buttons.Add(new EditorButton());
			Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
		}
		/// <summary>Designer code lists every button itself after BeginInit, so the default buttons go first.</summary>
		public override void BeginInit() {
			if(defaultButtons) { defaultButtons = false; Buttons.Clear(); }
			base.BeginInit();
		}
		public override string EditorTypeName { get { return "ButtonEdit"; } }
		public virtual EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		public virtual int ActionButtonIndex { get; set; }
		public event ButtonPressedEventHandler ButtonClick;
		protected internal virtual void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
		public override void Assign(RepositoryItem item) {
			BeginUpdate();
			try {
				base.Assign(item);
				RepositoryItemButtonEdit source = item as RepositoryItemButtonEdit;
				if(source != null && source != this) {
					Buttons.Clear();
					foreach(EditorButton b in source.Buttons)
						Buttons.Add(new EditorButton(b.Kind, b.Caption, b.Width, b.Enabled, b.Visible, b.IsLeft, b.ImageOptions) { Tag = b.Tag, ToolTip = b.ToolTip, SuperTip = b.SuperTip, Shortcut = b.Shortcut });
					ActionButtonIndex = source.ActionButtonIndex;
					ButtonClick = source.ButtonClick;
				}
			}
			finally { EndUpdate(); }
		}
	}


	public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit {
		public RepositoryItemPopupBase() { Buttons[0].Kind = ButtonPredefines.Combo; }
		public override string EditorTypeName { get { return "PopupBaseEdit"; } }
		public virtual AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
	}

	public partial class RepositoryItemComboBox : RepositoryItemPopupBase {
		ComboBoxItemCollection items;
		public RepositoryItemComboBox() { }
		public override string EditorTypeName { get { return "ComboBoxEdit"; } }
		public ComboBoxItemCollection Items {
			get {
				if(items == null) {
					items = CreateItemCollection();
					items.CollectionChanged += (s, e) => OnPropertiesChanged();
				}
				return items;
			}
		}
		protected virtual ComboBoxItemCollection CreateItemCollection() { return new ComboBoxItemCollection(); }
		public virtual int DropDownRows { get; set; } = 7;
		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedValueChanged;
		public event MeasureItemEventHandler MeasureItem;
		protected internal virtual void RaiseSelectedIndexChanged(object sender, EventArgs e) { SelectedIndexChanged?.Invoke(sender, e); SelectedValueChanged?.Invoke(sender, e); }
		protected internal virtual void RaiseMeasureItem(object sender, MeasureItemEventArgs e) { MeasureItem?.Invoke(sender, e); }
		public override void Assign(RepositoryItem item) {
			BeginUpdate();
			try {
				base.Assign(item);
				RepositoryItemComboBox source = item as RepositoryItemComboBox;
				if(source != null && source != this) {
					Items.Clear();
					foreach(object o in source.Items) Items.Add(o);
				}
			}
			finally { EndUpdate(); }
		}
	}

	public partial class RepositoryItemImageComboBox : RepositoryItemComboBox {
		public RepositoryItemImageComboBox() { }
		public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
		public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)base.Items; } }
		protected override ComboBoxItemCollection CreateItemCollection() { return new ImageComboBoxItemCollection(); }
		public override string GetDisplayText(FormatInfo format, object editValue) {
			ImageComboBoxItem item = Items.GetItem(editValue);
			return item != null ? item.Description : base.GetDisplayText(format, editValue);
		}
	}

	public partial class RepositoryItemMRUEdit : RepositoryItemComboBox {
		public RepositoryItemMRUEdit() { }
		public override string EditorTypeName { get { return "MRUEdit"; } }
	}

	public partial class RepositoryItemSearchControl : RepositoryItemMRUEdit {
		public RepositoryItemSearchControl() { Buttons.Clear(); }
		public override string EditorTypeName { get { return "SearchControl"; } }
		public virtual object Client { get; set; }
		public virtual int FindDelay { get; set; } = 1000;
		public virtual bool ShowSearchByButton { get; set; }
		public virtual string SearchByMembers { get; set; }
	}

	/// <summary>The clear button of a search control.</summary>
	public partial class ClearButton : EditorButton {
		public ClearButton() : base(ButtonPredefines.Clear) { }
	}
	/// <summary>The search (magnifier) button of a search control.</summary>
	public partial class SearchButton : EditorButton {
		public SearchButton() : base(ButtonPredefines.Search) { }
	}
	/// <summary>The button that opens a search control's search-by menu.</summary>
	public partial class SearchByButton : EditorButton {
		public SearchByButton() : base(ButtonPredefines.Glyph) { }
	}

	/// <summary>A lookup's settings: the rows come from DataSource and DisplayMember is shown; the chosen row is the value.</summary>
	public partial class RepositoryItemLookUpEditBase : RepositoryItemPopupBase {
		public RepositoryItemLookUpEditBase() { }
		public virtual object DataSource { get; set; }
		public virtual string DisplayMember { get; set; } = string.Empty;
		public virtual AppearanceObject AppearanceDropDownHeader { get; } = new AppearanceObject();
		/// <summary>The rows of the data source (a list, a list source or any enumerable).</summary>
		public virtual IList GetRows() {
			object source = DataSource;
			IListSource ls = source as IListSource;
			if(ls != null) source = ls.GetList();
			IList list = source as IList;
			if(list != null) return list;
			ArrayList result = new ArrayList();
			IEnumerable en = source as IEnumerable;
			if(en != null && !(source is string)) foreach(object o in en) result.Add(o);
			return result;
		}
		static object GetMember(object row, string member) {
			if(row == null || string.IsNullOrEmpty(member)) return row;
			PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
			return pd != null ? pd.GetValue(row) : null;
		}
		public virtual string GetDisplayMemberValue(object row) { object v = GetMember(row, DisplayMember); return v == null ? string.Empty : v.ToString(); }
		/// <summary>
		/// A value is matched against whole rows with Equals. DevExpress matches it against the
		/// ValueMember field of each row, so a key value as edit value finds no row here and the
		/// text falls back to the base display text.
		/// </summary>
		public virtual object GetRowByKeyValue(object keyValue) {
			foreach(object row in GetRows()) if(Equals(row, keyValue)) return row;
			return null;
		}
		public override string GetDisplayText(FormatInfo format, object editValue) {
			object row = GetRowByKeyValue(editValue);
			return row != null ? GetDisplayMemberValue(row) : base.GetDisplayText(format, editValue);
		}
	}


	public partial class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase {
		public RepositoryItemLookUpEdit() { }
		public override string EditorTypeName { get { return "LookUpEdit"; } }
		public virtual LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
	}

	public enum CalendarView { Default }
	public partial class RepositoryItemDateEdit : RepositoryItemPopupBase {
		public RepositoryItemDateEdit() { }
		public override string EditorTypeName { get { return "DateEdit"; } }
		public virtual DefaultBoolean VistaDisplayMode { get; set; }
	}

	public partial class RepositoryItemCalcEdit : RepositoryItemPopupBase {
		public RepositoryItemCalcEdit() { }
		public override string EditorTypeName { get { return "CalcEdit"; } }
	}

	/// <summary>A colour editor's settings; edit values of any form (Color, name, #hex, argb number) are turned into a Color.</summary>
	public partial class RepositoryItemColorEdit : RepositoryItemPopupBase {
		public RepositoryItemColorEdit() { }
		public override string EditorTypeName { get { return "ColorEdit"; } }
		public virtual HorzAlignment ColorAlignment { get; set; }
		internal Color ConvertToColorCore(object editValue) { return ConvertToColor(editValue); }
		protected virtual Color ConvertToColor(object editValue) {
			if(editValue == null || editValue is DBNull) return Color.Empty;
			if(editValue is Color) return (Color)editValue;
			if(editValue is int) return Color.FromArgb((int)editValue);
			string s = editValue as string;
			if(s != null) {
				s = s.Trim();
				if(s.Length == 0) return Color.Empty;
				try {
					if(s.StartsWith("#", StringComparison.Ordinal)) {
						string hex = s.Substring(1);
						int v = int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
						return hex.Length <= 6 ? Color.FromArgb(255, Color.FromArgb(v)) : Color.FromArgb(v);
					}
					Color named = Color.FromName(s);
					if(named.IsKnownColor) return named;
					object c = new ColorConverter().ConvertFromInvariantString(s);
					if(c is Color) return (Color)c;
				}
				catch(Exception) { }
				return Color.Empty;
			}
			return Color.Empty;
		}
		protected virtual string GetColorDisplayText(Color editValue) {
			if(editValue.IsEmpty) return string.Empty;
			if(editValue.IsNamedColor) return editValue.Name;
			return editValue.A == 255
				? string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", editValue.R, editValue.G, editValue.B)
				: string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", editValue.A, editValue.R, editValue.G, editValue.B);
		}
		public override string GetDisplayText(FormatInfo format, object editValue) {
			if(editValue == null || editValue is DBNull) return NullText ?? string.Empty;
			return GetColorDisplayText(ConvertToColor(editValue));
		}
	}

	public partial class RepositoryItemColorPickEdit : RepositoryItemColorEdit {
		public RepositoryItemColorPickEdit() { }
		public override string EditorTypeName { get { return "ColorPickEdit"; } }
		public virtual Color AutomaticColor { get; set; } = Color.Black;
	}

	/// <summary>A spin editor's settings: the value range, the step and whether fractions are kept.</summary>
	public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit {
		public RepositoryItemSpinEdit() { Buttons.Clear(); Buttons.Add(new EditorButton(ButtonPredefines.SpinUp)); }
		public override string EditorTypeName { get { return "SpinEdit"; } }
		public virtual decimal MinValue { get; set; }
		public virtual decimal MaxValue { get; set; }
		public virtual decimal Increment { get; set; } = 1m;
		public virtual bool IsFloatValue { get; set; } = true;
		public virtual bool UseCtrlIncrement { get; set; }
		/// <summary>Keeps a value within MinValue..MaxValue (when a range is set) and drops the fraction when IsFloatValue is off.</summary>
		public virtual decimal ClampValue(decimal value) {
			if(!IsFloatValue) value = Math.Round(value);
			if(MinValue != 0m || MaxValue != 0m) {
				if(MaxValue >= MinValue) value = Math.Max(MinValue, Math.Min(MaxValue, value));
			}
			return value;
		}
		public override void Assign(RepositoryItem item) {
			BeginUpdate();
			try {
				base.Assign(item);
				RepositoryItemSpinEdit source = item as RepositoryItemSpinEdit;
				if(source != null) { MinValue = source.MinValue; MaxValue = source.MaxValue; Increment = source.Increment; IsFloatValue = source.IsFloatValue; UseCtrlIncrement = source.UseCtrlIncrement; }
			}
			finally { EndUpdate(); }
		}
	}

	public partial class RepositoryItemTimeSpanEdit : RepositoryItemPopupBase {
		public RepositoryItemTimeSpanEdit() { }
		public override string EditorTypeName { get { return "TimeSpanEdit"; } }
		public virtual bool AllowEditDays { get; set; } = true;
		public virtual bool AllowEditHours { get; set; } = true;
		public virtual bool AllowEditSeconds { get; set; } = true;
	}

	public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit {
		public RepositoryItemMemoEdit() { }
		public override string EditorTypeName { get { return "MemoEdit"; } }
	}

	public partial class RepositoryItemMemoExEdit : RepositoryItemPopupBase {
		public RepositoryItemMemoExEdit() { }
		public override string EditorTypeName { get { return "MemoExEdit"; } }
	}

	public partial class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit {
		public RepositoryItemHyperLinkEdit() { Buttons.Clear(); }
		public override string EditorTypeName { get { return "HyperLinkEdit"; } }
	}

	public partial class RepositoryItemBreadCrumbEdit : RepositoryItemPopupBase {
		public RepositoryItemBreadCrumbEdit() { }
		public override string EditorTypeName { get { return "BreadCrumbEdit"; } }
	}

	public partial class RepositoryItemPictureEdit : RepositoryItem {
		public RepositoryItemPictureEdit() { }
		public override string EditorTypeName { get { return "PictureEdit"; } }
	}

	/// <summary>A check editor's settings: its caption and the values stored for checked, unchecked and grayed.</summary>
	public partial class RepositoryItemCheckEdit : RepositoryItem {
		string caption = "Check";
		public RepositoryItemCheckEdit() { }
		public override string EditorTypeName { get { return "CheckEdit"; } }
		public virtual string Caption { get { return caption; } set { caption = value ?? string.Empty; OnPropertiesChanged(); } }
		public virtual CheckStyles CheckStyle { get; set; }
		public virtual HorzAlignment GlyphAlignment { get; set; }
		public event EventHandler CheckedChanged;
		protected internal virtual void RaiseCheckedChanged(object sender, EventArgs e) { CheckedChanged?.Invoke(sender, e); }
		/// <summary>
		/// The mapping is fixed: true, false and null, with any other value counting as unchecked.
		/// DevExpress compares against its ValueChecked, ValueUnchecked and ValueGrayed settings
		/// instead.
		/// </summary>
		public virtual CheckState ValueToCheckState(object value) {
			if(value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
			if(value is CheckState) return (CheckState)value;
			return value == null ? CheckState.Indeterminate : CheckState.Unchecked;
		}
		public virtual object CheckStateToValue(CheckState state) {
			switch(state) {
				case CheckState.Checked: return true;
				case CheckState.Indeterminate: return null;
				default: return false;
			}
		}
		public override string GetDisplayText(FormatInfo format, object editValue) { return ValueToCheckState(editValue) == CheckState.Checked ? "Checked" : "Unchecked"; }
		public override void Assign(RepositoryItem item) {
			BeginUpdate();
			try {
				base.Assign(item);
				RepositoryItemCheckEdit source = item as RepositoryItemCheckEdit;
				if(source != null) {
					caption = source.Caption;
					CheckStyle = source.CheckStyle; GlyphAlignment = source.GlyphAlignment;
				}
			}
			finally { EndUpdate(); }
		}
	}

	public partial class RepositoryItemToggleSwitch : RepositoryItemCheckEdit {
		string onText = "On", offText = "Off";
		bool showText = true;
		public RepositoryItemToggleSwitch() { }
		public override string EditorTypeName { get { return "ToggleSwitch"; } }
		public virtual string OnText { get { return onText; } set { onText = value; OnPropertiesChanged(); } }
		public virtual string OffText { get { return offText; } set { offText = value; OnPropertiesChanged(); } }
		public virtual bool ShowText { get { return showText; } set { showText = value; OnPropertiesChanged(); } }
	}

	public partial class RepositoryItemRadioGroup : RepositoryItem {
		int columns;
		public RepositoryItemRadioGroup() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
		public override string EditorTypeName { get { return "RadioGroup"; } }
		public virtual RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
		public virtual int Columns { get { return columns; } set { columns = value; OnPropertiesChanged(); } }
		public event EventHandler SelectedIndexChanged;
		protected internal virtual void RaiseSelectedIndexChanged(object sender, EventArgs e) { SelectedIndexChanged?.Invoke(sender, e); }
		public override string GetDisplayText(FormatInfo format, object editValue) {
			int i = Items.GetItemIndexByValue(editValue);
			return i >= 0 ? Items[i].Description : base.GetDisplayText(format, editValue);
		}
		public override void Assign(RepositoryItem item) {
			BeginUpdate();
			try {
				base.Assign(item);
				RepositoryItemRadioGroup source = item as RepositoryItemRadioGroup;
				if(source != null && source != this) {
					Items.Clear();
					foreach(RadioGroupItem i in source.Items) Items.Add(new RadioGroupItem(i.Value, i.Description, i.Enabled));
					columns = source.Columns;
				}
			}
			finally { EndUpdate(); }
		}
	}

	public enum SmallChangeUseMode { ArrowKeys, ArrowKeysAndMouse }

	/// <summary>A label under a track bar at a value.</summary>
	public partial class TrackBarLabel : INotifyPropertyChanged {
		string label = string.Empty;
		int value;
		public TrackBarLabel() { }
		public virtual string Label { get { return label; } set { label = value; Raise("Label"); } }
		public virtual int Value { get { return value; } set { this.value = value; Raise("Value"); } }
		public event PropertyChangedEventHandler PropertyChanged;
		void Raise(string name) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name)); }
	}

	public partial class TrackBarLabelCollection : CollectionBase {
		public TrackBarLabelCollection() { }
		public TrackBarLabel this[int index] { get { return (TrackBarLabel)List[index]; } }
		public virtual void AddRange(TrackBarLabel[] labels) { foreach(TrackBarLabel l in labels) List.Add(l); }
	}

	/// <summary>A track bar's settings: range, steps and ticks.</summary>
	public partial class RepositoryItemTrackBar : RepositoryItem {
		int minimum, maximum = 10, smallChange = 1, tickFrequency = 1;
		TickStyle tickStyle = TickStyle.BottomRight;
		Orientation orientation = Orientation.Horizontal;
		public RepositoryItemTrackBar() { }
		public override string EditorTypeName { get { return "TrackBarControl"; } }
		public virtual int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
		public virtual int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
		public virtual int SmallChange { get { return smallChange; } set { smallChange = value; OnPropertiesChanged(); } }
		public virtual int TickFrequency { get { return tickFrequency; } set { tickFrequency = value; OnPropertiesChanged(); } }
		public virtual TickStyle TickStyle { get { return tickStyle; } set { tickStyle = value; OnPropertiesChanged(); } }
		public virtual Orientation Orientation { get { return orientation; } set { orientation = value; OnPropertiesChanged(); } }
		public virtual SmallChangeUseMode SmallChangeUseMode { get; set; }
		public virtual bool ShowValueToolTip { get; set; }
		public virtual bool AutoSize { get; set; } = true;
		public virtual TrackBarLabelCollection Labels { get; } = new TrackBarLabelCollection();
		public virtual AppearanceObject LabelAppearance { get; } = new AppearanceObject();
		public override void Assign(RepositoryItem item) {
			BeginUpdate();
			try {
				base.Assign(item);
				RepositoryItemTrackBar source = item as RepositoryItemTrackBar;
				if(source != null) {
					minimum = source.Minimum; maximum = source.Maximum; smallChange = source.SmallChange;
					tickFrequency = source.TickFrequency; tickStyle = source.TickStyle; orientation = source.Orientation;
					SmallChangeUseMode = source.SmallChangeUseMode; ShowValueToolTip = source.ShowValueToolTip;
				}
			}
			finally { EndUpdate(); }
		}
	}

	public partial class RepositoryItemRangeTrackBar : RepositoryItemTrackBar {
		public RepositoryItemRangeTrackBar() { }
		public override string EditorTypeName { get { return "RangeTrackBarControl"; } }
	}

	public partial class RepositoryItemZoomTrackBar : RepositoryItemTrackBar {
		public RepositoryItemZoomTrackBar() { }
		public override string EditorTypeName { get { return "ZoomTrackBarControl"; } }
	}

	public partial class RepositoryItemProgressBar : RepositoryItem {
		int minimum, maximum = 100;
		public RepositoryItemProgressBar() { }
		public override string EditorTypeName { get { return "ProgressBarControl"; } }
		public virtual int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
		public virtual int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
	}

	public partial class RepositoryItemMarqueeProgressBar : RepositoryItemProgressBar {
		public RepositoryItemMarqueeProgressBar() { }
		public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
	}

	public partial class RepositoryItemRatingControl : RepositoryItem {
		public RepositoryItemRatingControl() { }
		public override string EditorTypeName { get { return "RatingControl"; } }
		public virtual int ItemCount { get; set; } = 5;
	}

	public partial class RepositoryItemTokenEdit : RepositoryItemTextEdit {
		public RepositoryItemTokenEdit() { }
		public override string EditorTypeName { get { return "TokenEdit"; } }
	}

	public partial class RepositoryItemSparklineEdit : RepositoryItem {
		public RepositoryItemSparklineEdit() { }
		public override string EditorTypeName { get { return "SparklineEdit"; } }
		public virtual object View { get; set; }
	}
}
