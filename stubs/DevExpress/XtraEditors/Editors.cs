// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	/// <summary>
	/// Base of the data editors: an EditValue with EditValueChanging/EditValueChanged and a repository item
	/// (Properties) made from the editor's registered type name.
	/// </summary>
	public partial class BaseEdit : BaseControl {
		RepositoryItem properties;
		object editValue;
		bool loaded;
		public BaseEdit() { }
		public virtual string EditorTypeName { get { return "BaseEdit"; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItem Properties {
			get {
				if(properties == null) {
					properties = CreateRepositoryItem();
					properties.SetOwnerEdit(this);
				}
				return properties;
			}
		}
		protected virtual RepositoryItem CreateRepositoryItem() {
			EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
			if(info != null && info.PropertiesType != null) {
				RepositoryItem item = Activator.CreateInstance(info.PropertiesType) as RepositoryItem;
				if(item != null) return item;
			}
			return CreateDefaultRepositoryItem();
		}
		protected virtual RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItem(); }
		protected internal virtual void OnPropertiesChanged() {
			AppearanceApplier.Apply(this, Properties.Appearance);
			Invalidate();
		}
		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			if(!loaded) { loaded = true; Properties.RaiseLoaded(); OnPropertiesChanged(); }
		}

		[Bindable(true), DefaultValue(null)]
		public virtual object EditValue {
			get { return editValue; }
			set { SetEditValue(value); }
		}
		protected bool SetEditValue(object value) {
			if(Equals(editValue, value)) return false;
			ChangingEventArgs args = new ChangingEventArgs(editValue, value);
			OnEditValueChanging(args);
			if(args.Cancel) return false;
			editValue = args.NewValue;
			OnEditValueChanged();
			return true;
		}
		public event ChangingEventHandler EditValueChanging;
		public event EventHandler EditValueChanged;
		protected virtual void OnEditValueChanging(ChangingEventArgs e) {
			EditValueChanging?.Invoke(this, e);
			Properties.RaiseEditValueChanging(this, e);
		}
		protected virtual void OnEditValueChanged() {
			EditValueChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseEditValueChanged(this, EventArgs.Empty);
		}
		public override string Text {
			get { return EditValue == null ? string.Empty : Properties.GetDisplayText(EditValue); }
			set { base.Text = value; }
		}
	}

	/// <summary>A text box editor: a Control hosting a TextBox whose text is the EditValue.</summary>
	public partial class TextEdit : BaseEdit {
		readonly TextBox box;
		bool syncing;
		public TextEdit() {
			box = new TextBox();
			box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			box.Dock = DockStyle.Fill;
			box.TextChanged += OnBoxTextChanged;
			box.KeyDown += (s, e) => OnKeyDown(e);
			box.KeyUp += (s, e) => OnKeyUp(e);
			box.KeyPress += (s, e) => OnKeyPress(e);
			box.MouseDown += (s, e) => OnMouseDown(e);
			box.MouseUp += (s, e) => OnMouseUp(e);
			box.Click += (s, e) => OnClick(e);
			box.DoubleClick += (s, e) => OnDoubleClick(e);
			box.GotFocus += (s, e) => OnGotFocus(e);
			box.LostFocus += (s, e) => OnLostFocus(e);
			Controls.Add(box);
			Size = new Size(100, 20);
		}
		public override string EditorTypeName { get { return "TextEdit"; } }
		public new RepositoryItemTextEdit Properties { get { return base.Properties as RepositoryItemTextEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemTextEdit(); }
		/// <summary>The hosted text box.</summary>
		public TextBox MaskBox { get { return box; } }
		public override string Text {
			get { return box.Text; }
			set { box.Text = value ?? string.Empty; }
		}
		public override object EditValue {
			get { return base.EditValue; }
			set {
				if(SetEditValue(value)) UpdateBoxText();
				else if(!Equals(base.EditValue, value)) UpdateBoxText();
			}
		}
		protected virtual void UpdateBoxText() {
			syncing = true;
			try { box.Text = base.EditValue == null ? string.Empty : Properties.GetDisplayText(base.EditValue); }
			finally { syncing = false; }
		}
		void OnBoxTextChanged(object sender, EventArgs e) {
			if(syncing) { OnTextChanged(e); return; }
			if(!IsTextAllowed(box.Text)) {
				int caret = Math.Max(0, box.SelectionStart - 1);
				UpdateBoxText();
				box.SelectionStart = Math.Min(caret, box.Text.Length);
				return;
			}
			OnTextChanged(e);
			object value;
			// Text that does not parse yet (a half-typed number or colour) stays in the box and leaves the value as it is.
			if(TryParseEditValue(box.Text, out value) && !SetEditValue(value) && !Equals(base.EditValue, value)) UpdateBoxText();
		}
		/// <summary>Shows the value's display text again once the editor loses focus.</summary>
		protected override void OnLeave(EventArgs e) {
			base.OnLeave(e);
			UpdateBoxText();
		}
		/// <summary>With a RegEx mask, only text the whole expression matches (or no text) is taken.</summary>
		protected virtual bool IsTextAllowed(string text) {
			// Only a RegEx mask is checked, and only against the whole text after each change. The
			// library's Numeric, DateTime and Simple masks are not enforced in this stub.
			RepositoryItemTextEdit p = Properties;
			if(p == null || p.Mask.MaskType != DevExpress.XtraEditors.Mask.MaskType.RegEx || string.IsNullOrEmpty(p.Mask.EditMask) || string.IsNullOrEmpty(text)) return true;
			try { return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + p.Mask.EditMask + ")$"); }
			catch(ArgumentException) { return true; }
		}
		/// <summary>Turns the typed text into the edit value.</summary>
		/// <summary>Turns the typed text into the edit value; false while the text gives no value.</summary>
		protected virtual bool TryParseEditValue(string text, out object value) { value = text; return true; }
		protected internal override void OnPropertiesChanged() {
			RepositoryItemTextEdit p = Properties;
			if(p != null) {
				box.ReadOnly = p.ReadOnly || p.TextEditStyle != TextEditStyles.Standard;
				if(p.MaxLength > 0) box.MaxLength = p.MaxLength;
			}
			base.OnPropertiesChanged();
		}
		public virtual void SelectAll() { box.SelectAll(); }
		protected override void OnEnter(EventArgs e) { base.OnEnter(e); if(!box.Focused) box.Focus(); }
	}

	/// <summary>A text editor with buttons; a click on one raises ButtonClick.</summary>
	public partial class ButtonEdit : TextEdit {
		readonly FlowLayoutPanel buttonPanel;
		public ButtonEdit() {
			MaskBox.Click += (s, e) => OnTextAreaClick();
			buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
			Controls.Add(buttonPanel);
		}
		public override string EditorTypeName { get { return "ButtonEdit"; } }
		public new RepositoryItemButtonEdit Properties { get { return base.Properties as RepositoryItemButtonEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemButtonEdit(); }
		public event ButtonPressedEventHandler ButtonClick;
		/// <summary>Raises ButtonClick for the button, as a click on it does.</summary>
		public virtual void PerformClick(EditorButton button) {
			if(button == null || !button.Enabled) return;
			OnClickButton(button);
		}
		protected virtual void OnClickButton(EditorButton button) {
			ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
			ButtonClick?.Invoke(this, e);
			Properties?.RaiseButtonClick(this, e);
		}
		protected internal override void OnPropertiesChanged() {
			base.OnPropertiesChanged();
			RebuildButtons();
		}
		/// <summary>A click on the text area, which opens the popup of editors whose text cannot be typed.</summary>
		protected virtual void OnTextAreaClick() { }
		protected FlowLayoutPanel ButtonPanel { get { return buttonPanel; } }
		/// <summary>One plain button per visible editor button.</summary>
		protected virtual void RebuildButtons() {
			if(buttonPanel == null) return;
			buttonPanel.SuspendLayout();
			buttonPanel.Controls.Clear();
			RepositoryItemButtonEdit p = Properties;
			if(p != null) {
				foreach(EditorButton b in p.Buttons) {
					if(!b.Visible) continue;
					EditorButton editorButton = b;
					// Plain WinForms buttons show the button kind as a text character. The library
					// paints skinned glyphs instead.
					Button btn = new Button();
					btn.Text = string.IsNullOrEmpty(b.Caption) ? GetKindText(b.Kind) : b.Caption;
					btn.Image = b.ImageOptions == null ? null : b.ImageOptions.Image;
					btn.Enabled = b.Enabled;
					btn.AutoSize = true;
					btn.AutoSizeMode = AutoSizeMode.GrowAndShrink;
					btn.Margin = Padding.Empty;
					btn.TabStop = false;
					btn.Height = Math.Max(16, Height);
					btn.Click += (s, e) => PerformClick(editorButton);
					buttonPanel.Controls.Add(btn);
				}
			}
			buttonPanel.ResumeLayout();
		}
		static string GetKindText(ButtonPredefines kind) {
			switch(kind) {
				case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "v";
				case ButtonPredefines.Up: return "^";
				case ButtonPredefines.Left: return "<";
				case ButtonPredefines.Right: return ">";
				case ButtonPredefines.Plus: return "+";
				case ButtonPredefines.Minus: return "-";
				case ButtonPredefines.Delete: case ButtonPredefines.Clear: case ButtonPredefines.Close: return "x";
				case ButtonPredefines.OK: return "OK";
				default: return "...";
			}
		}
		/// <summary>Whether a click on the button opens the editor's own action (the popup).</summary>
		protected virtual bool IsActionButton(EditorButtonObjectInfoArgs buttonInfo) {
			return buttonInfo != null && buttonInfo.Button != null && Properties != null && Properties.Buttons.IndexOf(buttonInfo.Button) == Properties.ActionButtonIndex;
		}
	}

	/// <summary>A button editor with a popup opened by its action button; a value chosen in the popup becomes the EditValue.</summary>
	public partial class PopupBaseEdit : ButtonEdit {
		public PopupBaseEdit() { }
		public override string EditorTypeName { get { return "PopupBaseEdit"; } }
		public new RepositoryItemPopupBase Properties { get { return base.Properties as RepositoryItemPopupBase; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemPopupBase(); }
		protected virtual bool CanShowPopup { get { return Enabled && Properties != null && !Properties.ReadOnly; } }
		public virtual bool IsPopupOpen { get; protected set; }
		protected override void OnClickButton(EditorButton button) {
			base.OnClickButton(button);
			if(IsActionButton(new EditorButtonObjectInfoArgs(button))) ShowPopup();
		}
		protected override void OnTextAreaClick() {
			if(Properties != null && Properties.TextEditStyle != TextEditStyles.Standard) ShowPopup();
		}
		/// <summary>
		/// Unlike the library, this stub raises no QueryPopUp, Popup, QueryCloseUp or CloseUp
		/// events around the popup.
		/// </summary>
		public virtual void ShowPopup() {
			if(!CanShowPopup || IsPopupOpen) return;
			IsPopupOpen = true;
			DoShowPopup();
		}
		/// <summary>Shows the plain popup; it ends with ClosePopup(accepted, value).</summary>
		protected virtual void DoShowPopup() { ClosePopup(false, null); }
		protected void ClosePopup(bool accepted, object value) {
			if(!IsPopupOpen) return;
			IsPopupOpen = false;
			if(accepted) EditValue = value;
		}
		/// <summary>A drop-down menu under the editor, one entry per item; choosing one closes the popup with its value.</summary>
		protected void ShowMenuPopup(System.Collections.IEnumerable items, Func<object, string> getText, Func<object, object> getValue, object current) {
			// A context menu stands in for the library's drop-down window. For lookups it lists
			// only each row's display member, not the configured Columns.
			ContextMenuStrip menu = new ContextMenuStrip();
			int index = 0;
			foreach(object item in items) {
				object chosen = item;
				ToolStripMenuItem mi = new ToolStripMenuItem(getText(item));
				mi.Checked = Equals(getValue(item), current);
				MeasureMenuItem(mi, index++);
				mi.Click += (s, e) => ClosePopup(true, getValue(chosen));
				menu.Items.Add(mi);
			}
			if(menu.Items.Count == 0) { menu.Dispose(); ClosePopup(false, null); return; }
			menu.Closed += (s, e) => BeginInvoke(new Action(() => { ClosePopup(false, null); menu.Dispose(); }));
			menu.Show(this, new Point(0, Height));
		}
		protected virtual void MeasureMenuItem(ToolStripMenuItem item, int index) { }
	}

	/// <summary>A combo box: the popup lists Properties.Items; the chosen item becomes the EditValue.</summary>
	public partial class ComboBoxEdit : PopupBaseEdit {
		public ComboBoxEdit() { }
		public override string EditorTypeName { get { return "ComboBoxEdit"; } }
		public new RepositoryItemComboBox Properties { get { return base.Properties as RepositoryItemComboBox; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemComboBox(); }
		public virtual int SelectedIndex {
			get { return Properties.Items.IndexOf(SelectedItem); }
			set { SelectedItem = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
		}
		public virtual object SelectedItem {
			get { return FindItem(EditValue); }
			set { EditValue = GetItemValue(value); }
		}
		protected virtual object FindItem(object editValue) {
			foreach(object o in Properties.Items) if(Equals(GetItemValue(o), editValue)) return o;
			return null;
		}
		protected virtual object GetItemValue(object item) { return item; }
		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedValueChanged;
		object lastItem;
		/// <summary>SelectedIndexChanged and SelectedValueChanged follow only the changes that select another item.</summary>
		protected override void OnEditValueChanged() {
			base.OnEditValueChanged();
			object item = SelectedItem;
			if(Equals(item, lastItem)) return;
			lastItem = item;
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty);
			SelectedValueChanged?.Invoke(this, EventArgs.Empty);
		}
		protected override void DoShowPopup() {
			ShowMenuPopup(Properties.Items, item => item == null ? string.Empty : item.ToString(), GetItemValue, EditValue);
		}
		/// <summary>Asks the MeasureItem handlers of the properties for the entry's height.</summary>
		protected override void MeasureMenuItem(ToolStripMenuItem item, int index) {
			using(Graphics g = CreateGraphics()) {
				MeasureItemEventArgs e = new MeasureItemEventArgs(g, index, item.Height);
				Properties.RaiseMeasureItem(this, e);
				if(e.ItemHeight > 0 && e.ItemHeight != item.Height) { item.AutoSize = false; item.Height = e.ItemHeight; }
			}
		}
	}

	/// <summary>A combo box whose items carry a value, a description and an image index.</summary>
	public partial class ImageComboBoxEdit : ComboBoxEdit {
		public ImageComboBoxEdit() { }
		public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
		public new RepositoryItemImageComboBox Properties { get { return base.Properties as RepositoryItemImageComboBox; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemImageComboBox(); }
		protected override object GetItemValue(object item) { ImageComboBoxItem i = item as ImageComboBoxItem; return i != null ? i.Value : item; }
		public new ImageComboBoxItem SelectedItem { get { return base.SelectedItem as ImageComboBoxItem; } set { base.SelectedItem = value; } }
	}

	public partial class MRUEdit : ComboBoxEdit {
		/// <summary>
		/// In this stub typed text is not added to Items. The library's MRUEdit keeps recently
		/// entered values in its list.
		/// </summary>
		public MRUEdit() { }
		public override string EditorTypeName { get { return "MRUEdit"; } }
		public new RepositoryItemMRUEdit Properties { get { return base.Properties as RepositoryItemMRUEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemMRUEdit(); }
	}

	/// <summary>A lookup: the popup lists the rows of Properties.DataSource; the chosen row is the EditValue.</summary>
	public partial class LookUpEditBase : PopupBaseEdit {
		public LookUpEditBase() { }
		public new RepositoryItemLookUpEditBase Properties { get { return base.Properties as RepositoryItemLookUpEditBase; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemLookUpEditBase(); }
		protected override void DoShowPopup() {
			ShowMenuPopup(Properties.GetRows(), Properties.GetDisplayMemberValue, row => row, EditValue);
		}
	}

	public partial class LookUpEdit : LookUpEditBase {
		public LookUpEdit() { }
		public override string EditorTypeName { get { return "LookUpEdit"; } }
		public new RepositoryItemLookUpEdit Properties { get { return base.Properties as RepositoryItemLookUpEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemLookUpEdit(); }
		public virtual int ItemIndex {
			get { return Properties.GetRows().IndexOf(EditValue); }
			set { var rows = Properties.GetRows(); EditValue = value >= 0 && value < rows.Count ? rows[value] : null; }
		}
	}

	/// <summary>A date editor; the popup is a month calendar.</summary>
	public partial class DateEdit : PopupBaseEdit {
		public DateEdit() { }
		public override string EditorTypeName { get { return "DateEdit"; } }
		public new RepositoryItemDateEdit Properties { get { return base.Properties as RepositoryItemDateEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemDateEdit(); }
		protected override bool TryParseEditValue(string text, out object value) {
			DateTime d;
			// The text is parsed with the current culture only. The edit mask is not applied here,
			// as it is in the library.
			bool ok = DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d);
			value = ok ? (object)d : null;
			return ok || string.IsNullOrEmpty(text);
		}
		protected override void DoShowPopup() {
			object value = null;
			using(Form f = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.Manual, ShowInTaskbar = false }) {
				// The popup is a WinForms MonthCalendar in a modal window, not the library's own
				// calendar.
				MonthCalendar cal = new MonthCalendar { MaxSelectionCount = 1 };
				if(EditValue is DateTime) cal.SetDate((DateTime)EditValue);
				bool accepted = false;
				cal.DateSelected += (s, e) => { accepted = true; f.Close(); };
				f.Controls.Add(cal);
				f.ClientSize = cal.Size;
				f.Location = PointToScreen(new Point(0, Height));
				f.ShowDialog(FindForm());
				if(accepted) value = cal.SelectionStart;
				ClosePopup(accepted, value);
			}
		}
	}

	/// <summary>A numeric editor with a calculator popup; here the value is typed.</summary>
	public partial class CalcEdit : PopupBaseEdit {
		/// <summary>
		/// CalcEdit has no calculator in this stub: the inherited DoShowPopup closes at once. The
		/// library opens a calculator popup.
		/// </summary>
		public CalcEdit() { }
		public override string EditorTypeName { get { return "CalcEdit"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemCalcEdit(); }
		protected override bool TryParseEditValue(string text, out object value) {
			decimal d;
			bool ok = decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out d);
			value = ok ? (object)d : null;
			return ok;
		}
	}

	/// <summary>A colour editor: EditValue is a Color; the popup is the system colour dialog.</summary>
	public partial class ColorEdit : PopupBaseEdit {
		public ColorEdit() { }
		public override string EditorTypeName { get { return "ColorEdit"; } }
		public new RepositoryItemColorEdit Properties { get { return base.Properties as RepositoryItemColorEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemColorEdit(); }
		public virtual Color Color {
			get { return Properties.ConvertToColorCore(EditValue); }
			set { EditValue = value; }
		}
		public event EventHandler ColorChanged;
		protected override void OnEditValueChanged() {
			base.OnEditValueChanged();
			ColorChanged?.Invoke(this, EventArgs.Empty);
		}
		protected override bool TryParseEditValue(string text, out object value) {
			Color c = Properties.ConvertToColorCore(text);
			value = c;
			return !c.IsEmpty || string.IsNullOrEmpty(text);
		}
		protected override void DoShowPopup() {
			// The system ColorDialog stands in for the library's colour palette popup.
			using(ColorDialog dlg = new ColorDialog { Color = Color, FullOpen = true }) {
				bool accepted = dlg.ShowDialog(FindForm()) == DialogResult.OK;
				ClosePopup(accepted, accepted ? (object)dlg.Color : null);
			}
		}
	}

	public partial class ColorPickEdit : ColorEdit {
		public ColorPickEdit() { }
		public override string EditorTypeName { get { return "ColorPickEdit"; } }
		public new RepositoryItemColorPickEdit Properties { get { return base.Properties as RepositoryItemColorPickEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemColorPickEdit(); }
	}

	/// <summary>A numeric editor: Value (decimal) kept within MinValue/MaxValue, stepped by the arrow keys and the wheel.</summary>
	public partial class SpinEdit : ButtonEdit {
		public SpinEdit() { base.EditValue = 0m; UpdateBoxText(); }
		public override string EditorTypeName { get { return "SpinEdit"; } }
		public new RepositoryItemSpinEdit Properties { get { return base.Properties as RepositoryItemSpinEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemSpinEdit(); }
		public virtual decimal Value {
			get { try { return EditValue == null ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); } catch(FormatException) { return 0m; } catch(InvalidCastException) { return 0m; } }
			set { EditValue = Properties.ClampValue(value); }
		}
		public override object EditValue {
			get { return base.EditValue; }
			set {
				if(value != null && !(value is decimal)) {
					try { value = Convert.ToDecimal(value, CultureInfo.CurrentCulture); } catch(FormatException) { } catch(InvalidCastException) { }
				}
				base.EditValue = value;
			}
		}
		protected override bool TryParseEditValue(string text, out object value) {
			decimal d;
			bool ok = decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out d);
			value = ok ? (object)Properties.ClampValue(d) : null;
			return ok;
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(e.Handled || Properties.ReadOnly) return;
			if(e.KeyCode == Keys.Up) { Value = Value + Properties.Increment; e.Handled = true; }
			else if(e.KeyCode == Keys.Down) { Value = Value - Properties.Increment; e.Handled = true; }
		}
		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			if(Properties.ReadOnly) return;
			Value = Value + (e.Delta > 0 ? Properties.Increment : -Properties.Increment);
		}
		/// <summary>An up and a down button that step the value by Increment.</summary>
		protected override void RebuildButtons() {
			if(ButtonPanel == null) return;
			ButtonPanel.SuspendLayout();
			ButtonPanel.Controls.Clear();
			foreach(int sign in new[] { 1, -1 }) {
				int step = sign;
				// This stub adds separate + and - buttons. The library shows spin arrows in its
				// editor button instead.
				Button btn = new Button { Text = sign > 0 ? "+" : "-", Width = 20, Margin = Padding.Empty, TabStop = false, Height = Math.Max(16, Height) };
				btn.Click += (s, e) => { if(!Properties.ReadOnly) Value = Value + step * Properties.Increment; };
				ButtonPanel.Controls.Add(btn);
			}
			ButtonPanel.ResumeLayout();
		}
	}

	/// <summary>A time span editor: EditValue is a TimeSpan, typed as text or set in the popup.</summary>
	public partial class TimeSpanEdit : PopupBaseEdit {
		public TimeSpanEdit() { }
		public override string EditorTypeName { get { return "TimeSpanEdit"; } }
		public new RepositoryItemTimeSpanEdit Properties { get { return base.Properties as RepositoryItemTimeSpanEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemTimeSpanEdit(); }
		protected override bool TryParseEditValue(string text, out object value) {
			TimeSpan t;
			bool ok = TimeSpan.TryParse(text, CultureInfo.CurrentCulture, out t);
			value = ok ? (object)t : null;
			return ok;
		}
		/// <summary>One number box per part the properties allow (minutes always); the first part holds the whole span above the next.</summary>
		protected override void DoShowPopup() {
			long[] units = { TimeSpan.TicksPerDay, TimeSpan.TicksPerHour, TimeSpan.TicksPerMinute, TimeSpan.TicksPerSecond };
			bool[] allowed = { Properties.AllowEditDays, Properties.AllowEditHours, true, Properties.AllowEditSeconds };
			string[] names = { "days", "hours", "minutes", "seconds" };
			long rest = EditValue is TimeSpan ? ((TimeSpan)EditValue).Ticks : 0, upper = 0;
			bool accepted = false;
			using(Form f = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.Manual, ShowInTaskbar = false }) {
				FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
				var boxes = new System.Collections.Generic.List<Tuple<NumericUpDown, long>>();
				for(int i = 0; i < units.Length; i++) {
					if(!allowed[i]) continue;
					NumericUpDown box = new NumericUpDown { Width = 60, Maximum = upper == 0 ? int.MaxValue : upper / units[i] - 1, Value = Math.Max(0, rest / units[i]) };
					rest %= units[i];
					upper = units[i];
					panel.Controls.Add(box);
					panel.Controls.Add(new Label { Text = names[i], AutoSize = true, Anchor = AnchorStyles.Left });
					boxes.Add(Tuple.Create(box, units[i]));
				}
				Button ok = new Button { Text = "OK" };
				ok.Click += (s, e) => { accepted = true; f.Close(); };
				panel.Controls.Add(ok);
				f.AcceptButton = ok;
				f.Controls.Add(panel);
				f.ClientSize = panel.PreferredSize;
				f.Location = PointToScreen(new Point(0, Height));
				f.ShowDialog(FindForm());
				long ticks = 0;
				foreach(var b in boxes) ticks += (long)b.Item1.Value * b.Item2;
				ClosePopup(accepted, new TimeSpan(ticks));
			}
		}
	}

	public partial class MemoEdit : TextEdit {
		public MemoEdit() { MaskBox.Multiline = true; MaskBox.ScrollBars = ScrollBars.Vertical; MaskBox.AcceptsReturn = true; Size = new Size(100, 96); }
		public override string EditorTypeName { get { return "MemoEdit"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemMemoEdit(); }
	}

	public partial class MemoExEdit : PopupBaseEdit {
		/// <summary>
		/// In this stub there is no memo popup: the inherited DoShowPopup closes at once.
		/// </summary>
		public MemoExEdit() { }
		public override string EditorTypeName { get { return "MemoExEdit"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemMemoExEdit(); }
	}

	/// <summary>A text editor showing a link.</summary>
	public partial class HyperLinkEdit : ButtonEdit {
		/// <summary>
		/// This stub adds no link behaviour. The library's HyperLinkEdit opens the link when it is
		/// clicked.
		/// </summary>
		public HyperLinkEdit() { }
		public override string EditorTypeName { get { return "HyperLinkEdit"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemHyperLinkEdit(); }
	}

	/// <summary>A component a SearchControl can filter: it receives the typed text.</summary>
	public partial interface ISearchControlClient {
		void ApplyFindFilter(string text);
	}

	/// <summary>A search box: its text is handed to the Client (when the client takes it) after each change.</summary>
	public partial class SearchControl : MRUEdit {
		public SearchControl() { }
		public override string EditorTypeName { get { return "SearchControl"; } }
		public new RepositoryItemSearchControl Properties { get { return base.Properties as RepositoryItemSearchControl; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemSearchControl(); }
		public virtual object Client { get { return Properties.Client; } set { Properties.Client = value; } }
		/// <summary>
		/// The filter is applied on every value change. The library waits for Properties.FindDelay
		/// before applying it.
		/// </summary>
		protected override void OnEditValueChanged() {
			base.OnEditValueChanged();
			ISearchControlClient client = Client as ISearchControlClient;
			if(client != null) client.ApplyFindFilter(Text);
		}
		protected override void OnClickButton(EditorButton button) {
			if(button is ClearButton) { Text = string.Empty; return; }
			base.OnClickButton(button);
		}
	}

	public partial class BreadCrumbEdit : PopupBaseEdit {
		/// <summary>
		/// In this stub there is no path popup: the inherited DoShowPopup closes at once.
		/// </summary>
		public BreadCrumbEdit() { }
		public override string EditorTypeName { get { return "BreadCrumbEdit"; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemBreadCrumbEdit(); }
	}
}
