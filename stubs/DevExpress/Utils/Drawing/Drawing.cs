// Stand-in for the DevExpress control library (DevExpress.Utils.Drawing), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing {
	[Flags]
	public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

	/// <summary>Wraps a Graphics and hands out brushes and pens it keeps until disposed.</summary>
	public partial class GraphicsCache : IDisposable {
		readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
		readonly Dictionary<KeyValuePair<Color, float>, Pen> pens = new Dictionary<KeyValuePair<Color, float>, Pen>();
		public GraphicsCache(Graphics graphics) { Graphics = graphics; }
		public GraphicsCache(PaintEventArgs e) : this(e.Graphics) { }
		public Graphics Graphics { get; private set; }
		public SolidBrush GetSolidBrush(Color color) {
			SolidBrush brush;
			if(!brushes.TryGetValue(color, out brush)) brushes[color] = brush = new SolidBrush(color);
			return brush;
		}
		public void FillRectangle(Brush brush, Rectangle rect) { Graphics.FillRectangle(brush, rect); }
		public void FillRectangle(Color color, Rectangle rect) { Graphics.FillRectangle(GetSolidBrush(color), rect); }
		public void DrawImage(Image image, Rectangle rect) { if(image != null) Graphics.DrawImage(image, rect); }
		public void DrawImage(Image image, Point location) { if(image != null) Graphics.DrawImage(image, location); }
		public void DrawString(string text, Font font, Brush brush, Rectangle rect, StringFormat format) { Graphics.DrawString(text, font, brush, rect, format); }
		public void DrawString(string text, Font font, Brush brush, Point location) { Graphics.DrawString(text, font, brush, location); }
		public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth) {
			if(string.IsNullOrEmpty(text)) return SizeF.Empty;
			return maxWidth > 0 ? Graphics.MeasureString(text, font, maxWidth, format) : Graphics.MeasureString(text, font, new PointF(0, 0), format);
		}
		public void Dispose() {
			foreach(SolidBrush b in brushes.Values) b.Dispose();
			foreach(Pen p in pens.Values) p.Dispose();
			brushes.Clear();
			pens.Clear();
		}
	}

	/// <summary>What a painter draws: bounds, state and the cache to draw with.</summary>
	public partial class ObjectInfoArgs {
		public ObjectInfoArgs() { }
		public virtual Rectangle Bounds { get; set; }
		public virtual ObjectState State { get; set; }
		public GraphicsCache Cache { get; set; }
		public bool RightToLeft { get; set; }
	}

	public partial class StyleObjectInfoArgs : ObjectInfoArgs {
		public StyleObjectInfoArgs() { }
	}

	public partial class GroupObjectInfoArgs : StyleObjectInfoArgs {
		public GroupObjectInfoArgs() { }
		public string Caption { get; set; }
		public Rectangle CaptionBounds { get; set; }
		public Rectangle ClientBounds { get; set; }
		public bool ShowButton { get; set; }
		public bool Expanded { get; set; }
	}

	/// <summary>Base painter. Draws nothing of a skin.</summary>
	public partial class ObjectPainter {
		public virtual void DrawObject(ObjectInfoArgs e) { }
		public virtual Rectangle GetObjectClientRectangle(ObjectInfoArgs e) { return e == null ? Rectangle.Empty : e.Bounds; }
		public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs info) {
			if(painter == null || info == null) return;
			GraphicsCache prev = info.Cache;
			info.Cache = cache;
			try { painter.DrawObject(info); }
			finally { info.Cache = prev; }
		}
		public static Rectangle GetObjectClientRectangle(Graphics g, ObjectPainter painter, ObjectInfoArgs info) {
			if(painter == null || info == null) return Rectangle.Empty;
			return painter.GetObjectClientRectangle(info);
		}
	}
}
