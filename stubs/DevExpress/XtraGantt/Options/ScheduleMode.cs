// Stand-in for the DevExpress control library (DevExpress.XtraGantt.Options), written from this program's calls.
using System;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraGantt.Options {
	public enum ScheduleMode { Auto, Manual }
}
