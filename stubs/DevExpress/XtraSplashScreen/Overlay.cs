// Stand-in for the DevExpress control library (DevExpress.XtraSplashScreen), written from this program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
	public partial class OverlayWindowOptions
	{
		public static readonly OverlayWindowOptions Default = new OverlayWindowOptions();
	}
	/// <summary>The control an overlay covers.</summary>
	public partial interface IOverlayWindowOwner
	{
		void Initialize();
		Control Control { get; }
		OverlayWindowOptions Options { get; }
	}
	public partial interface IOverlayWindowExecutionContext
	{
		IOverlayWindowOwner Owner { get; }
	}
	public partial interface IOverlaySkinPropertiesLoader
	{
	}
	public partial class DefaultOverlayWindowOwner : IOverlayWindowOwner
	{
		public DefaultOverlayWindowOwner(Control control, OverlayWindowOptions options) { Control = control; Options = options ?? OverlayWindowOptions.Default; }
		public Control Control { get; private set; }
		public OverlayWindowOptions Options { get; private set; }
		public void Initialize() { }
	}
	public partial class DefaultOverlaySkinPropertiesLoader : IOverlaySkinPropertiesLoader
	{
		public DefaultOverlaySkinPropertiesLoader(DevExpress.Skins.SkinElement element, Color color, Rectangle bounds, Size imageSize) { Element = element; Color = color; Bounds = bounds; ImageSize = imageSize; }
		public DevExpress.Skins.SkinElement Element { get; private set; }
		public Color Color { get; private set; }
		public Rectangle Bounds { get; private set; }
		public Size ImageSize { get; private set; }
	}
	/// <summary>The layered window of an overlay; the stand-in paints nothing of a skin.</summary>
	public partial class OverlayLayeredWindow : IDisposable
	{
		public OverlayLayeredWindow(OverlayWindowOptions options, IOverlayWindowExecutionContext executionContext) { Options = options; ExecutionContext = executionContext; }
		public OverlayWindowOptions Options { get; private set; }
		public IOverlayWindowExecutionContext ExecutionContext { get; private set; }
		protected DevExpress.Skins.ISkinProvider SkinProvider { get { var c = ExecutionContext == null || ExecutionContext.Owner == null ? null : ExecutionContext.Owner.Control; return c == null ? null : new DevExpress.LookAndFeel.UserLookAndFeel(c); } }
		public Rectangle Bounds { get { var c = ExecutionContext == null || ExecutionContext.Owner == null ? null : ExecutionContext.Owner.Control; return c == null ? Rectangle.Empty : c.Bounds; } }
		protected virtual IOverlaySkinPropertiesLoader CreateSkinPropertiesLoader() { return null; }
		internal void Show() { SkinPropertiesLoader = CreateSkinPropertiesLoader(); }
		public IOverlaySkinPropertiesLoader SkinPropertiesLoader { get; private set; }
		public void Dispose() { }
	}
	/// <summary>Shows an overlay over a control until Close is called.</summary>
	public partial class OverlayWindowController : IOverlayWindowExecutionContext
	{
		OverlayLayeredWindow window;
		public OverlayWindowController(IOverlayWindowOwner owner) { Owner = owner; }
		public IOverlayWindowOwner Owner { get; private set; }
		protected IOverlayWindowExecutionContext ExecutionContext { get { return this; } }
		protected virtual OverlayLayeredWindow CreateOverlayWindow() { return new OverlayLayeredWindow(Owner == null ? OverlayWindowOptions.Default : Owner.Options, this); }
		/// <summary>
		/// Show only builds the window object and asks for a skin loader; nothing appears over the
		/// owner control, unlike the library, which shows a layered window above it.
		/// </summary>
		public void Show() { if(window != null) return; window = CreateOverlayWindow(); if(window != null) window.Show(); }
		public void Close(bool immediate) { if(window != null) { window.Dispose(); window = null; } }
	}
}
