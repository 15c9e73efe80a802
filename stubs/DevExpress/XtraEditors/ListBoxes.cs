// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors {
	/// <summary>A ListBox with appearance, style source and context buttons. Items, DataSource and selection are the base ListBox's.</summary>
	public partial class ListBoxControl : ListBox, ISupportInitialize {
		UserLookAndFeel lookAndFeel;
		public ListBoxControl() { IntegralHeight = false; FormattingEnabled = true; AppearanceApplier.Bind(this, Appearance); }
		/// <summary>An item shows as its type converter writes it (a colour by name or value, not its debug text).</summary>
		protected override void OnFormat(ListControlConvertEventArgs e) {
			base.OnFormat(e);
			if(e.Value != null) e.Value = TypeDescriptor.GetConverter(e.Value).ConvertToString(e.Value);
		}
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public virtual IStyleController StyleController { get; set; }
		public virtual ContextItemCollection ContextButtons { get; } = new ContextItemCollection();
		BorderStyles borderStyle;
		/// <summary>NoBorder removes the frame; the other styles draw the base list's single line.</summary>
		public new virtual BorderStyles BorderStyle {
			get { return borderStyle; }
			set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
		public virtual bool ShowFocusRect { get; set; } = true;
		public virtual int ItemCount { get { return Items.Count; } }
		/// <summary>An index outside the items (a bound value that came before the items) leaves the selection as it is.
		/// -1 set by the program on an empty list keeps the list unselected when its data source fills it (the data position is not followed).</summary>
		public override int SelectedIndex {
			get { return base.SelectedIndex; }
			set {
				if(value == -1 && Items.Count == 0 && !FromBaseList()) { noSelectionOnFill = true; return; }
				if(noSelectionOnFill && value >= 0) { noSelectionOnFill = false; if(DataManager != null && value == DataManager.Position) return; }
				if(value >= -1 && value < Items.Count) base.SelectedIndex = value;
			}
		}
		bool noSelectionOnFill;
		/// <summary>Whether the setter was called by the base list itself (following the data position), not by the program.</summary>
		static bool FromBaseList() {
			var method = new System.Diagnostics.StackFrame(2, false).GetMethod();
			return method != null && method.DeclaringType != null && method.DeclaringType.Assembly == typeof(ListBox).Assembly;
		}
		public virtual void BeginInit() { BeginUpdate(); }
		public virtual void EndInit() { EndUpdate(); }
		/// <summary>The value of the selected item: the ValueMember value when one is set, else the item's own value.</summary>
		public new virtual object SelectedValue {
			get {
				if(!string.IsNullOrEmpty(ValueMember)) return base.SelectedValue;
				return GetItemValue(SelectedItem);
			}
			set {
				if(!string.IsNullOrEmpty(ValueMember)) { base.SelectedValue = value; return; }
				for(int i = 0; i < Items.Count; i++) {
					if(Equals(GetItemValue(Items[i]), value)) { SelectedIndex = i; return; }
				}
				SelectedIndex = -1;
			}
		}
		protected virtual object GetItemValue(object item) { return item; }
		public event ListBoxControlContextButtonCustomizeEventHandler CustomizeContextItem;
		public event ContextItemClickEventHandler ContextButtonClick;
		protected virtual void RaiseCustomizeContextItem(ListBoxControlContextButtonCustomizeEventArgs e) { CustomizeContextItem?.Invoke(this, e); }
		protected virtual void RaiseContextButtonClick(ContextItemClickEventArgs e) { ContextButtonClick?.Invoke(this, e); }
		/// <summary>A right click on an item offers its context buttons in a menu; choosing one clicks it.</summary>
		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			if(e.Button != MouseButtons.Right || ContextButtons.Count == 0) return;
			int index = IndexFromPoint(e.Location);
			if(index < 0 || index >= Items.Count) return;
			SelectedIndex = index;
			object item = Items[index];
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach(ContextItem contextItem in ContextButtons) {
				RaiseCustomizeContextItem(new ListBoxControlContextButtonCustomizeEventArgs(contextItem, item, index));
				if(contextItem.Visibility == ContextItemVisibility.Hidden) continue;
				ContextItem current = contextItem;
				ToolStripMenuItem mi = new ToolStripMenuItem(string.IsNullOrEmpty(contextItem.Caption) ? contextItem.Name : contextItem.Caption) { Enabled = contextItem.Enabled };
				CheckContextButton check = contextItem as CheckContextButton;
				if(check != null) mi.Checked = check.Checked;
				mi.Click += (s, a) => { current.RaiseClick(); RaiseContextButtonClick(new ContextItemClickEventArgs(current, GetItemValue(item))); };
				menu.Items.Add(mi);
			}
			menu.Closed += (s, a) => BeginInvoke(new Action(menu.Dispose));
			if(menu.Items.Count > 0) menu.Show(this, e.Location);
			else menu.Dispose();
		}
	}

	public delegate void ListBoxControlContextButtonCustomizeEventHandler(object sender, ListBoxControlContextButtonCustomizeEventArgs e);
	public partial class ListBoxControlContextButtonCustomizeEventArgs : EventArgs {
		public ListBoxControlContextButtonCustomizeEventArgs(ContextItem contextItem, object item, int index) { ContextItem = contextItem; Item = item; Index = index; }
		public ContextItem ContextItem { get; private set; }
		public object Item { get; private set; }
		public int Index { get; private set; }
	}

	/// <summary>A list box of ImageListBoxItem entries; the item's Value is its value.</summary>
	public partial class ImageListBoxControl : ListBoxControl {
		public ImageListBoxControl() { }
		protected override object GetItemValue(object item) { ImageListBoxItem i = item as ImageListBoxItem; return i != null ? i.Value : item; }
	}

	/// <summary>
	/// A list box whose items carry a check state, drawn as a check box before the text. Selection works as in
	/// the base ListBox (several items may be selected); a click on the check box (or anywhere, with CheckOnClick)
	/// toggles the item after ItemChecking allows it.
	/// </summary>
	public partial class CheckedListBoxControl : ListBoxControl {
		readonly System.Collections.Generic.Dictionary<int, CheckState> states = new System.Collections.Generic.Dictionary<int, CheckState>();
		public CheckedListBoxControl() { DrawMode = DrawMode.OwnerDrawVariable; }
		public virtual bool CheckOnClick { get; set; }
		public virtual CheckState GetItemCheckState(int index) { CheckState s; return states.TryGetValue(index, out s) ? s : CheckState.Unchecked; }
		public virtual bool GetItemChecked(int index) { return GetItemCheckState(index) == CheckState.Checked; }
		public virtual void SetItemCheckState(int index, CheckState value) {
			if(index < 0 || index >= Items.Count) return;
			CheckState old = GetItemCheckState(index);
			if(old == value) return;
			ItemCheckingEventArgs e = new ItemCheckingEventArgs(index, value, old);
			ItemChecking?.Invoke(this, e);
			if(e.Cancel) return;
			states[index] = e.NewValue;
			ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, e.NewValue));
			Invalidate(GetItemRectangle(index));
		}
		public virtual void SetItemChecked(int index, bool value) { SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked); }
		public virtual void UnCheckAll() { SetAll(CheckState.Unchecked); }
		void SetAll(CheckState state) {
			BeginUpdate();
			try { for(int i = 0; i < Items.Count; i++) SetItemCheckState(i, state); }
			finally { EndUpdate(); }
		}
		/// <summary>Raised before an item's check state changes; setting Cancel keeps the old state.</summary>
		public event ItemCheckingEventHandler ItemChecking;
		public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
		/// <summary>Raised when all check states were dropped because the items were replaced.</summary>
		public event EventHandler ResetItemsCheck;
		protected virtual void OnResetItemsCheck() {
			states.Clear();
			ResetItemsCheck?.Invoke(this, EventArgs.Empty);
		}
		protected override void OnDataSourceChanged(EventArgs e) {
			base.OnDataSourceChanged(e);
			OnResetItemsCheck();
		}
		/// <summary>The height of an item before MeasureItem handlers change it.</summary>
		internal int RowHeight { get { return Math.Max(Font.Height, 16) + 2; } }
		protected override void OnMeasureItem(MeasureItemEventArgs e) {
			e.ItemHeight = RowHeight;
			base.OnMeasureItem(e);
		}
		protected override void OnDrawItem(DrawItemEventArgs e) {
			base.OnDrawItem(e);
			if(e.Index < 0 || e.Index >= Items.Count) return;
			e.DrawBackground();
			Rectangle box = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - 13) / 2, 13, 13);
			CheckState state = GetItemCheckState(e.Index);
			System.Windows.Forms.VisualStyles.CheckBoxState glyph = state == CheckState.Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal
				: state == CheckState.Indeterminate ? System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
			CheckBoxRenderer.DrawCheckBox(e.Graphics, box.Location, glyph);
			Rectangle text = new Rectangle(box.Right + 4, e.Bounds.Y, Math.Max(1, e.Bounds.Right - box.Right - 4), e.Bounds.Height);
			TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, text, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			if(ShowFocusRect) e.DrawFocusRectangle();
		}
		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			if(e.Button != MouseButtons.Left) return;
			int index = IndexFromPoint(e.Location);
			if(index < 0 || index >= Items.Count) return;
			Rectangle r = GetItemRectangle(index);
			if(CheckOnClick || e.X < r.X + 20) ToggleItem(index);
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(e.KeyCode == Keys.Space && SelectedIndex >= 0) { ToggleItem(SelectedIndex); e.Handled = true; }
		}
		/// <summary>Checks an unchecked (or grayed) item and unchecks a checked one.</summary>
		public virtual void ToggleItem(int index) { SetItemChecked(index, !GetItemChecked(index)); }
	}
}
