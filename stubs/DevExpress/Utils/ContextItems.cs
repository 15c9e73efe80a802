// Stand-in for the DevExpress control library (DevExpress.Utils), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils {
	public enum ContextAnimationType { Default, OpacityAnimation }
	public enum ContextItemPanel { Center, Top, Right }
	public enum ContextItemPosition { Default, BeforeText }
	public enum ContextItemVisibility { Auto, Visible, Hidden }

	/// <summary>Where a context item sits on its owner.</summary>
	public partial class ContextItemAlignmentOptions {
		public ContextItemPanel Panel { get; set; }
		public ContextItemPosition Position { get; set; }
	}

	/// <summary>Image of a context item in one state.</summary>
	public partial class ContextItemImageOptions {
		public Image Image { get; set; }
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
		public Size SvgImageSize { get; set; }
	}
	public partial class ContextItemImageOptionsCollection {
		public ContextItemImageOptions ItemNormal { get; } = new ContextItemImageOptions();
	}

	/// <summary>A button or other item shown over a tile, list item or accordion element.</summary>
	public partial class ContextItem {
		public ContextItem() {
			Id = Guid.NewGuid();
			Enabled = true;
			Visibility = ContextItemVisibility.Auto;
		}
		public string Name { get; set; }
		public Guid Id { get; set; }
		public object Tag { get; set; }
		public string Caption { get; set; }
		public string ToolTip { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public bool Enabled { get; set; }
		public ContextItemVisibility Visibility { get; set; }
		public Padding Padding { get; set; }
		public DefaultBoolean AllowHtmlText { get; set; }
		public ContextItemAlignmentOptions AlignmentOptions { get; } = new ContextItemAlignmentOptions();
		public ContextItemImageOptionsCollection ImageOptionsCollection { get; } = new ContextItemImageOptionsCollection();
		public AppearanceObject AppearanceNormal { get; } = new AppearanceObject();
		public ContextItemCollection Collection { get; internal set; }
		public event EventHandler Click;
		public void RaiseClick() { OnClick(EventArgs.Empty); }
		protected virtual void OnClick(EventArgs e) {
			EventHandler handler = Click;
			if(handler != null) handler(this, e);
		}
		public override string ToString() { return Name ?? base.ToString(); }
	}

	/// <summary>A clickable context item with an image.</summary>
	public partial class ContextButton : ContextItem {
		/// <summary>The normal-state image settings (the same object as ImageOptionsCollection.ItemNormal).</summary>
		public ContextItemImageOptions ImageOptions { get { return ImageOptionsCollection.ItemNormal; } }
	}

	/// <summary>A context button that toggles Checked when clicked.</summary>
	public partial class CheckContextButton : ContextButton {
		bool isChecked;
		public bool Checked {
			get { return isChecked; }
			set {
				if(isChecked == value) return;
				isChecked = value;
				EventHandler handler = CheckedChanged;
				if(handler != null) handler(this, EventArgs.Empty);
			}
		}
		public event EventHandler CheckedChanged;
		protected override void OnClick(EventArgs e) {
			Checked = !Checked;
			base.OnClick(e);
		}
	}

	/// <summary>The context items of an owner.</summary>
	public partial class ContextItemCollection : CollectionBase, IEnumerable<ContextItem> {
		public ContextItemCollection() { }
		public ContextItem this[int index] { get { return (ContextItem)List[index]; } }
		public int Add(ContextItem item) { return List.Add(item); }
		protected override void OnInsertComplete(int index, object value) { ((ContextItem)value).Collection = this; }
		protected override void OnRemoveComplete(int index, object value) {
			ContextItem item = (ContextItem)value;
			if(item.Collection == this) item.Collection = null;
		}
		IEnumerator<ContextItem> IEnumerable<ContextItem>.GetEnumerator() {
			foreach(ContextItem item in List) yield return item;
		}
	}

	/// <summary>How the context items of a control appear.</summary>
	public partial class ContextItemCollectionOptions {
		public ContextAnimationType AnimationType { get; set; }
		public float DisabledStateOpacity { get; set; } = 0.5f;
		public float NormalStateOpacity { get; set; } = 0.8f;
		public Cursor ItemCursor { get; set; }
	}
	public partial class ContextButtonsOptions : ContextItemCollectionOptions { }

	/// <summary>A click on a context item.</summary>
	public partial class ContextItemClickEventArgs : EventArgs {
		public ContextItemClickEventArgs() { }
		public ContextItemClickEventArgs(ContextItem item, object dataItem) { Item = item; DataItem = dataItem; }
		public ContextItem Item { get; set; }
		public object DataItem { get; set; }
	}
	public delegate void ContextItemClickEventHandler(object sender, ContextItemClickEventArgs e);

	/// <summary>An image named by a URI; the stand-in keeps the name only.</summary>
	public partial class DxImageUri {
		public DxImageUri() { }
		public string Uri { get; set; }
		public override string ToString() { return Uri ?? string.Empty; }
	}

	/// <summary>A find panel of a control.</summary>
	public partial interface IFindPanel { }
}
