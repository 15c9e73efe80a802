// Stand-in for the DevExpress control library (DevExpress.XtraBars.Docking2010), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking2010
{
	public enum ButtonStyle { PushButton, CheckButton }
	public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, CenterCenter, CenterLeft, CenterRight, BottomCenter, BottomLeft, BottomRight, AboveText, BelowText, BeforeText, AfterText }

	public partial class BaseButtonEventArgs : EventArgs
	{
		public BaseButtonEventArgs(IBaseButton button) { Button = button; }
		public IBaseButton Button { get; private set; }
	}
	public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);
	public partial class ButtonEventArgs : BaseButtonEventArgs
	{
		public ButtonEventArgs(IBaseButton button) : base(button) { }
	}

	public partial class WindowsUIButtonImageOptions
	{
		public ImageLocation Location { get; set; }
		public Image Image { get; set; }
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
		public Size SvgImageSize { get; set; }
	}

	/// <summary>A push or check button of a WindowsUIButtonPanel or a WindowsUI content container.</summary>
	public partial class WindowsUIButton : IBaseButton
	{
		/// <summary>
		/// The useImage and isLeft arguments are ignored in this stub, whereas the DevExpress
		/// button keeps them as its UseImage and IsLeft settings.
		/// </summary>
		public WindowsUIButton(string caption, bool useCaption, WindowsUIButtonImageOptions imageOptions, ButtonStyle style, string toolTip, int width,
			bool enabled, DevExpress.Utils.SuperToolTip superTip, bool visible, bool isChecked, bool useImage, object tag, int groupIndex, bool isLeft)
		{
			Caption = caption; UseCaption = useCaption; ImageOptions = imageOptions ?? new WindowsUIButtonImageOptions(); Style = style; ToolTip = toolTip; Width = width;
			Enabled = enabled; SuperTip = superTip; Visible = visible; IsChecked = isChecked; Tag = tag; GroupIndex = groupIndex;
		}
		public string Caption { get; set; }
		public bool UseCaption { get; set; }
		public WindowsUIButtonImageOptions ImageOptions { get; set; } = new WindowsUIButtonImageOptions();
		public ButtonStyle Style { get; set; }
		public string ToolTip { get; set; }
		public int Width { get; set; }
		public bool Enabled { get; set; }
		public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
		public bool Visible { get; set; }
		public bool? IsChecked { get; set; }
		public object Tag { get; set; }
		public int GroupIndex { get; set; }
		DevExpress.XtraEditors.ButtonPanel.IButtonProperties properties;
		/// <summary>The button's settings, read and written through the button itself.</summary>
		public DevExpress.XtraEditors.ButtonPanel.IButtonProperties Properties { get { return properties ?? (properties = new ButtonPropertiesView(this)); } }
		sealed partial class ButtonPropertiesView : DevExpress.XtraEditors.ButtonPanel.IButtonProperties
		{
			readonly WindowsUIButton button;
			public ButtonPropertiesView(WindowsUIButton button) { this.button = button; }
			public string Caption { get { return button.Caption; } set { button.Caption = value; } }
			public DevExpress.Utils.SuperToolTip SuperTip { get { return button.SuperTip ?? (button.SuperTip = new DevExpress.Utils.SuperToolTip()); } set { button.SuperTip = value; } }
			public bool Enabled { get { return button.Enabled; } set { button.Enabled = value; } }
			public bool Checked { get { return button.IsChecked == true; } set { button.IsChecked = value; } }
		}
		public override string ToString() { return Caption; }
	}
	public partial class WindowsUIButtonCollection : List<IBaseButton>
	{
		public void AddRange(IBaseButton[] buttons) { base.AddRange(buttons); }
		/// <summary>The button with that caption, or null.</summary>
		public IBaseButton this[string caption] { get { return this.OfType<WindowsUIButton>().FirstOrDefault(b => b.Caption == caption); } }
	}

	/// <summary>A row of buttons; each is shown as a ToolStrip button. Check buttons raise ButtonChecked/ButtonUnchecked, push buttons ButtonClick.</summary>
	public partial class WindowsUIButtonPanel : Control
	{
		readonly ToolStrip strip;
		public WindowsUIButtonPanel()
		{
			strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
			Controls.Add(strip);
		}
		public WindowsUIButtonCollection Buttons { get; } = new WindowsUIButtonCollection();
		public bool AllowGlyphSkinning { get; set; }
		public bool AutoSizeInLayoutControl { get; set; }
		public int ButtonInterval { get; set; }
		public ContentAlignment ContentAlignment { get; set; }
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
		public bool UseButtonBackgroundImages { get; set; }
		public event ButtonEventHandler ButtonClick;
		public event ButtonEventHandler ButtonChecked;
		public event ButtonEventHandler ButtonUnchecked;
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); UpdateButtons(); }
		/// <summary>Presses a button as a click would.</summary>
		public void PerformClick(IBaseButton button)
		{
			var b = button as WindowsUIButton;
			if(b != null && b.Style == ButtonStyle.CheckButton)
			{
				bool isChecked = !b.IsChecked.GetValueOrDefault(false);
				if(isChecked && b.GroupIndex >= 0)
					foreach(var other in Buttons.OfType<WindowsUIButton>().Where(o => o != b && o.GroupIndex == b.GroupIndex && o.IsChecked == true).ToList())
					{
						other.IsChecked = false;
						if(ButtonUnchecked != null) ButtonUnchecked(this, new ButtonEventArgs(other));
					}
				b.IsChecked = isChecked;
				var handler = isChecked ? ButtonChecked : ButtonUnchecked;
				if(handler != null) handler(this, new ButtonEventArgs(b));
			}
			else if(ButtonClick != null) ButtonClick(this, new ButtonEventArgs(button));
			UpdateButtons();
		}
		void UpdateButtons()
		{
			strip.Items.Clear();
			foreach(var button in Buttons)
			{
				var b = button as WindowsUIButton;
				if(b != null && !b.Visible) continue;
				var item = new ToolStripButton(b != null ? b.Caption : Convert.ToString(button)) { Checked = button.IsChecked == true, Enabled = b == null || b.Enabled, ToolTipText = b != null ? b.ToolTip : null, Image = b != null ? b.ImageOptions.Image : null };
				var target = button;
				item.Click += (s, e) => PerformClick(target);
				strip.Items.Add(item);
			}
			strip.PerformLayout();
		}
	}

	/// <summary>Shows the documents of a view inside a container control.</summary>
	public partial class DocumentManager : Component, ISupportInitialize
	{
		BaseView view;
		ContainerControl containerControl;
		public DocumentManager() { }
		public DocumentManager(IContainer container) : this() { if(container != null) container.Add(this); }
		public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();
		public BarAndDockingController BarAndDockingController { get; set; }
		public Form MdiParent { get { return ContainerControl as Form; } set { ContainerControl = value; } }
		public ContainerControl ContainerControl { get { return containerControl; } set { containerControl = value; Attach(); } }
		public BaseView View
		{
			get { return view; }
			set { view = value; if(view != null && !ViewCollection.Contains(view)) ViewCollection.Add(view); Attach(); }
		}
		void Attach() { if(view != null && containerControl != null) view.AttachTo(this, containerControl); }
		public void BeginInit() { }
		public void EndInit() { Attach(); }
		public void ForceInitialize() { Attach(); }
	}
}
