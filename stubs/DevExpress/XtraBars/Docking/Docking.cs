// Stand-in for the DevExpress control library (DevExpress.XtraBars.Docking), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
	public enum DockVisibility { Visible, Hidden, AutoHide }

	public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);
	public partial class VisibilityChangedEventArgs : EventArgs
	{
		public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility) { Panel = panel; Visibility = visibility; }
		public DockPanel Panel { get; private set; }
		public DockVisibility Visibility { get; private set; }
	}

	/// <summary>Owns the dock panels of a form.</summary>
	public partial class DockManager : Component, ISupportInitialize
	{
		public DockManager() { }
		public DockManager(IContainer container) : this() { if(container != null) container.Add(this); }
		public Control Form { get; set; }
		public string LayoutVersion { get; set; }
		public object Images { get; set; }
		public DockingOptions DockingOptions { get; } = new DockingOptions();
		public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
		public List<string> TopZIndexControls { get; } = new List<string>();
		public event LayoutAllowEventHandler BeforeLoadLayout;
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this)); } }
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
		protected override void Dispose(bool disposing) { if(disposing) foreach(var p in RootPanels) p.Dispose(); base.Dispose(disposing); }
		public void BeginInit() { }
		public void EndInit() { }
	}
	public partial class DockingOptions
	{
		public bool ShowCloseButton { get; set; } = true;
	}

	/// <summary>A dockable panel; docks like a panel in its parent and hosts a ControlContainer.</summary>
	public partial class DockPanel : Panel
	{
		DockingStyle dock = DockingStyle.Float;
		DockVisibility visibility = DockVisibility.Visible;
		public DockPanel() { }
		public Guid ID { get; set; }
		public int ImageIndex { get; set; } = -1;
		public string TabText { get; set; }
		public Size FloatSize { get; set; }
		public bool FloatVertical { get; set; }
		public bool Tabbed { get; set; }
		public DockPanel ActiveChild { get; set; }
		public new DockingStyle Dock
		{
			get { return dock; }
			set
			{
				dock = value;
				switch(value)
				{
					case DockingStyle.Top: base.Dock = System.Windows.Forms.DockStyle.Top; break;
					case DockingStyle.Bottom: base.Dock = System.Windows.Forms.DockStyle.Bottom; break;
					case DockingStyle.Left: base.Dock = System.Windows.Forms.DockStyle.Left; break;
					case DockingStyle.Right: base.Dock = System.Windows.Forms.DockStyle.Right; break;
					case DockingStyle.Fill: base.Dock = System.Windows.Forms.DockStyle.Fill; break;
					// Float, like any style not named above, only clears the WinForms Dock in this
					// stub, whereas DevExpress moves a floating panel into a separate float form.
					default: base.Dock = System.Windows.Forms.DockStyle.None; break;
				}
			}
		}
		public DockVisibility Visibility
		{
			get { return visibility; }
			set
			{
				if(visibility == value) return;
				visibility = value;
				// AutoHide keeps the panel shown in place in this stub, while DevExpress collapses
				// an auto-hidden panel to a tab on the edge of its dock area.
				base.Visible = value != DockVisibility.Hidden;
				if(VisibilityChanged != null) VisibilityChanged(this, new VisibilityChangedEventArgs(this, value));
			}
		}
		public event VisibilityChangedEventHandler VisibilityChanged;
	}
	/// <summary>The client area of a dock panel.</summary>
	public partial class ControlContainer : Panel
	{
	}
}
