// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Controls), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraEditors.Controls {
	public enum BorderStyles { Default, NoBorder, Simple }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
	public enum CheckStyles { Standard, Default = Standard }
	/// <summary>
	/// Only Default exists in this stub; the library's EditValueChangedFiringMode also has
	/// Buffered, which delays EditValueChanged.
	/// </summary>
	public enum EditValueChangedFiringMode { Default }
	public enum ButtonPredefines { Ellipsis, Down, Up, Left, Right, OK, Close, Delete, Plus, Minus, Combo, SpinUp, DropDown, Search, Clear, Glyph, FontColor }

	public partial class EditorButtonImageOptions : EditorImageOptionsBase {
		public EditorButtonImageOptions() { }
	}

	/// <summary>A button inside a ButtonEdit; clicking it raises the editor's ButtonClick with this button.</summary>
	public partial class EditorButton {
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions)
			: this(kind) {
			Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
			if(imageOptions != null) ImageOptions = imageOptions;
		}
		/// <summary>
		/// In this stub the four appearance arguments and toolTipAnchor are dropped. The library's
		/// EditorButton keeps them for drawing the button in its states.
		/// </summary>
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions, KeyShortcut shortcut,
			AppearanceObject appearance, AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled,
			string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
			: this(kind, caption, width, enabled, visible, isLeft, imageOptions) {
			Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
		}
		/// <summary>
		/// In this stub imageAlignment is ignored and only the image is stored. In the library it
		/// sets where the image sits on the button.
		/// </summary>
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, Image image)
			: this(kind, caption, width, enabled, visible, isLeft, (EditorButtonImageOptions)null) {
			ImageOptions.Image = image;
		}
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, Image image, KeyShortcut shortcut)
			: this(kind, caption, width, enabled, visible, isLeft, imageAlignment, image) {
			Shortcut = shortcut;
		}
		public virtual ButtonPredefines Kind { get; set; }
		public virtual string Caption { get; set; } = string.Empty;
		public virtual int Width { get; set; } = -1;
		public virtual bool Enabled { get; set; } = true;
		public virtual bool Visible { get; set; } = true;
		public virtual bool IsLeft { get; set; }
		public virtual object Tag { get; set; }
		public virtual string ToolTip { get; set; } = string.Empty;
		public virtual SuperToolTip SuperTip { get; set; }
		public virtual KeyShortcut Shortcut { get; set; }
		public virtual EditorButtonImageOptions ImageOptions { get; set; } = new EditorButtonImageOptions();
		internal EditorButtonCollection Collection { get; set; }
		public override string ToString() { return Caption; }
	}

	public partial class EditorButtonCollection : CollectionBase {
		public EditorButtonCollection() { }
		public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
		public virtual int Add(EditorButton button) { return List.Add(button); }
		public virtual void AddRange(EditorButton[] buttons) { foreach(EditorButton b in buttons) Add(b); }
		public virtual int IndexOf(EditorButton button) { return List.IndexOf(button); }
		public event CollectionChangeEventHandler CollectionChanged;
		protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Collection = this; base.OnInsertComplete(index, value); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value)); }
		protected override void OnRemoveComplete(int index, object value) { ((EditorButton)value).Collection = null; base.OnRemoveComplete(index, value); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value)); }
		protected override void OnClearComplete() { base.OnClearComplete(); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
	public partial class ButtonPressedEventArgs : EventArgs {
		public ButtonPressedEventArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; private set; }
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
	public partial class ChangingEventArgs : CancelEventArgs {
		public ChangingEventArgs(object oldValue, object newValue) : this(oldValue, newValue, false) { }
		public ChangingEventArgs(object oldValue, object newValue, bool cancel) : base(cancel) { OldValue = oldValue; NewValue = newValue; }
		public object OldValue { get; private set; }
		public object NewValue { get; set; }
	}

	public partial class ComboBoxItemCollection : CollectionBase {
		public ComboBoxItemCollection() { }
		public object this[int index] { get { return List[index]; } set { List[index] = value; } }
		public virtual int Add(object item) { return List.Add(item); }
		public virtual void AddRange(object[] items) { foreach(object o in items) List.Add(o); }
		public virtual int IndexOf(object item) { return List.IndexOf(item); }
		public virtual bool Contains(object item) { return List.Contains(item); }
		public event CollectionChangeEventHandler CollectionChanged;
		protected override void OnInsertComplete(int index, object value) { base.OnInsertComplete(index, value); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value)); }
		protected override void OnRemoveComplete(int index, object value) { base.OnRemoveComplete(index, value); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value)); }
		protected override void OnClearComplete() { base.OnClearComplete(); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
	}

	/// <summary>An item of an image combo box: shown text, stored value, image index.</summary>
	public partial class ImageComboBoxItem {
		public ImageComboBoxItem(object value) : this(value == null ? string.Empty : value.ToString(), value, -1) { }
		public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
		public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
		public virtual string Description { get; set; }
		public virtual object Value { get; set; }
		public virtual int ImageIndex { get; set; }
		public override string ToString() { return Description ?? string.Empty; }
	}

	public partial class ImageComboBoxItemCollection : ComboBoxItemCollection {
		public ImageComboBoxItemCollection() { }
		public virtual int Add(ImageComboBoxItem item) { return List.Add(item); }
		/// <summary>One item per value of the enum type, shown by name.</summary>
		public virtual void AddEnum(Type enumType) { foreach(object v in Enum.GetValues(enumType)) List.Add(new ImageComboBoxItem(v.ToString(), v)); }
		public virtual void AddEnum<TEnum>() { AddEnum(typeof(TEnum)); }
		public virtual ImageComboBoxItem GetItem(object value) {
			foreach(ImageComboBoxItem i in List) if(Equals(i.Value, value)) return i;
			return null;
		}
	}

	/// <summary>An item of a radio group: stored value and shown text.</summary>
	public partial class RadioGroupItem {
		public RadioGroupItem(object value, string description) { Value = value; Description = description; }
		public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
		public virtual object Value { get; set; }
		public virtual string Description { get; set; }
		public virtual bool Enabled { get; set; } = true;
		public override string ToString() { return Description ?? string.Empty; }
	}

	public partial class RadioGroupItemCollection : CollectionBase {
		public RadioGroupItemCollection() { }
		public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } set { List[index] = value; } }
		public virtual int Add(RadioGroupItem item) { return List.Add(item); }
		public virtual void AddRange(RadioGroupItem[] items) { foreach(RadioGroupItem i in items) List.Add(i); }
		public virtual int GetItemIndexByValue(object value) {
			for(int i = 0; i < List.Count; i++) if(Equals(((RadioGroupItem)List[i]).Value, value)) return i;
			return -1;
		}
		public event CollectionChangeEventHandler CollectionChanged;
		protected override void OnInsertComplete(int index, object value) { base.OnInsertComplete(index, value); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value)); }
		protected override void OnRemoveComplete(int index, object value) { base.OnRemoveComplete(index, value); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value)); }
		protected override void OnClearComplete() { base.OnClearComplete(); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
	}

	/// <summary>A column of a lookup editor's drop-down list.</summary>
	public partial class LookUpColumnInfo {
		public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
		public virtual string FieldName { get; set; }
		public virtual string Caption { get; set; }
	}

	public partial class LookUpColumnInfoCollection : CollectionBase {
		public LookUpColumnInfoCollection() { }
		public virtual void AddRange(LookUpColumnInfo[] columns) { foreach(LookUpColumnInfo c in columns) List.Add(c); }
	}

	/// <summary>An item of an image list box: value, image index, description.</summary>
	public partial class ImageListBoxItem {
		public ImageListBoxItem(object value, string description) { Value = value; Description = description; }
		public virtual object Value { get; set; }
		public virtual string Description { get; set; }
		public override string ToString() { return Description ?? (Value == null ? string.Empty : Value.ToString()); }
	}

	public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);
	public partial class ItemCheckingEventArgs : CancelEventArgs {
		public ItemCheckingEventArgs(int index, System.Windows.Forms.CheckState newValue, System.Windows.Forms.CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
		public int Index { get; private set; }
		public System.Windows.Forms.CheckState NewValue { get; set; }
		public System.Windows.Forms.CheckState OldValue { get; private set; }
	}

	public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
	/// <summary>An item's check state has changed.</summary>
	public partial class ItemCheckEventArgs : EventArgs {
		public ItemCheckEventArgs(int index, System.Windows.Forms.CheckState state) { Index = index; State = state; }
		public int Index { get; private set; }
		public System.Windows.Forms.CheckState State { get; private set; }
	}

	/// <summary>Popup settings shared by all editors.</summary>
	public static partial class PopupHelper {
		/// <summary>Whether an open editor popup closes when a modal form is shown.</summary>
		public static bool AllowClosePopupOnModalFormShow { get; set; } = true;
	}
}
