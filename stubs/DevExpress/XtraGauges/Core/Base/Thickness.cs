// Stand-in for the DevExpress control library (DevExpress.XtraGauges.Core.Base), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGauges.Core.Base {
	public partial struct Thickness {
		public Thickness(int all) : this(all, all, all, all) { }
		public Thickness(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}
	public partial struct PointF2D {
		public PointF2D(float x, float y) { X = x; Y = y; }
		public float X { get; set; }
		public float Y { get; set; }
	}
	public partial class BaseObject {
		public BaseObject() { }
		public BaseObject(string name) { Name = name; }
		public string Name { get; set; } = string.Empty;
	}
}
