// Stand-in for the DevExpress control library (DevExpress.Utils), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils {
	/// <summary>One line of a super tooltip.</summary>
	public partial class BaseToolTipItem {
		public virtual string Text { get; set; }
		public override string ToString() { return Text ?? string.Empty; }
	}
	public partial class ToolTipItem : BaseToolTipItem {
		public ToolTipItem() { }
	}
	public partial class ToolTipTitleItem : ToolTipItem { }
	public partial class ToolTipSeparatorItem : BaseToolTipItem { }

	/// <summary>The items of a super tooltip.</summary>
	public partial class ToolTipItemCollection : CollectionBase, IEnumerable<BaseToolTipItem> {
		public int Add(BaseToolTipItem item) { return List.Add(item); }
		public ToolTipItem Add(string text) {
			ToolTipItem item = new ToolTipItem() { Text = text };
			List.Add(item);
			return item;
		}
		public ToolTipTitleItem AddTitle(string text) {
			ToolTipTitleItem item = new ToolTipTitleItem() { Text = text };
			List.Add(item);
			return item;
		}
		public ToolTipSeparatorItem AddSeparator() {
			ToolTipSeparatorItem item = new ToolTipSeparatorItem();
			List.Add(item);
			return item;
		}
		IEnumerator<BaseToolTipItem> IEnumerable<BaseToolTipItem>.GetEnumerator() {
			foreach(BaseToolTipItem item in List) yield return item;
		}
	}

	/// <summary>A tooltip made of several items (title, text lines, separators).</summary>
	public partial class SuperToolTip {
		public SuperToolTip() { Items = new ToolTipItemCollection(); }
		public ToolTipItemCollection Items { get; private set; }
		public DefaultBoolean AllowHtmlText { get; set; }
		public void Setup(SuperToolTipSetupArgs info) {
			Items.Clear();
			if(info == null) return;
			if(!string.IsNullOrEmpty(info.Title.Text)) Items.AddTitle(info.Title.Text);
			if(!string.IsNullOrEmpty(info.Contents.Text)) Items.Add(info.Contents.Text);
			if(info.ShowFooterSeparator) Items.AddSeparator();
			if(!string.IsNullOrEmpty(info.Footer.Text)) Items.AddTitle(info.Footer.Text);
		}
		public override string ToString() {
			List<string> lines = new List<string>();
			foreach(BaseToolTipItem item in Items) if(!string.IsNullOrEmpty(item.Text)) lines.Add(item.Text);
			return string.Join(Environment.NewLine, lines);
		}
	}

	/// <summary>Title, contents and footer used to fill a super tooltip.</summary>
	public partial class SuperToolTipSetupArgs {
		public SuperToolTipSetupArgs() {
			Title = new ToolTipTitleItem();
			Contents = new ToolTipItem();
			Footer = new ToolTipTitleItem();
		}
		public ToolTipTitleItem Title { get; private set; }
		public ToolTipItem Contents { get; private set; }
		public ToolTipTitleItem Footer { get; private set; }
		public bool ShowFooterSeparator { get; set; }
	}

	/// <summary>Hosts a super tooltip inside a form (preview of a tooltip).</summary>
	public partial class SuperToolTipPreviewControl : Control {
		public SuperToolTipPreviewControl() : this(new SuperToolTip()) { }
		public SuperToolTipPreviewControl(SuperToolTip superTip) {
			ToolContainer = new ToolTipContainer(this, superTip);
		}
		public ToolTipContainer ToolContainer { get; private set; }
	}
	public partial class ToolTipContainer {
		readonly Control owner;
		public ToolTipContainer(Control owner, SuperToolTip superTip) { this.owner = owner; SuperTip = superTip ?? new SuperToolTip(); }
		public SuperToolTip SuperTip { get; private set; }
		public UserLookAndFeel LookAndFeel { get; set; }
		public void Setup(SuperToolTipSetupArgs info) {
			SuperTip.Setup(info);
			if(owner != null) {
				// DevExpress paints the super tooltip inside the preview control. This stub only
				// writes the items' text into the owner's Text, one item per line, and invalidates
				// it.
				owner.Text = SuperTip.ToString();
				owner.Invalidate();
			}
		}
	}

	/// <summary>What to show for an object under the mouse.</summary>
	public partial class ToolTipControlInfo {
		public ToolTipControlInfo() { }
		public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
		public object Object { get; set; }
		public string Text { get; set; }
		public SuperToolTip SuperTip { get; set; }
	}

	public partial class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs {
		public Control SelectedControl { get; private set; }
		public ToolTipControlInfo Info { get; set; }
		public Point ControlMousePosition { get; private set; }
	}
	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	/// <summary>Shows tooltips for the controls it is attached to. Plain stand-in: it keeps the
	/// settings the program gives it and shows no tooltip of its own.</summary>
	public partial class ToolTipController : Component {
		public ToolTipController() {
			Appearance = new AppearanceObject();
			AppearanceTitle = new AppearanceObject();
			AllowHtmlText = false;
			AutoPopDelay = 5000;
			Active = true;
		}
		public ToolTipController(IContainer container) : this() { if(container != null) container.Add(this); }
		public AppearanceObject Appearance { get; private set; }
		public AppearanceObject AppearanceTitle { get; private set; }
		public bool AllowHtmlText { get; set; }
		public bool Active { get; set; }
		public int AutoPopDelay { get; set; }

		/// <summary>
		/// This stub never raises this event, so handlers are never called. DevExpress raises it
		/// when the mouse rests over an attached control, to ask which tooltip to show.
		/// </summary>
		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
	}

	/// <summary>Arguments of a click on a hyperlink inside a label or tooltip.</summary>
	public partial class HyperlinkClickEventArgs : EventArgs {
		public HyperlinkClickEventArgs() { }
		public HyperlinkClickEventArgs(string link, string text) { Link = link; Text = text; }
		public string Link { get; set; }
		public string Text { get; set; }
		public MouseEventArgs MouseArgs { get; set; }
	}
	public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}
