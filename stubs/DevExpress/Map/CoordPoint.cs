// Stand-in for the DevExpress control library (DevExpress.Map), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace DevExpress.Map {
	/// <summary>A point on a map.</summary>
	public abstract partial class CoordPoint {
		protected CoordPoint(double x, double y) { XCoord = x; YCoord = y; }
		public double XCoord { get; set; }
		public double YCoord { get; set; }
	}
}
