// Stand-in for the DevExpress control library (DevExpress.XtraReports.UserDesigner), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UserDesigner {
	/// <summary>The design surface of a report. The stand-in lists the report's bands and controls.</summary>
	public partial class XRDesignPanel : BaseControl {
		readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.None };
		public XRDesignPanel() { Controls.Add(tree); }
		public DevExpress.XtraReports.UI.XtraReport Report { get; private set; }
		public void OpenReport(DevExpress.XtraReports.UI.XtraReport report) {
			Report = report;
			tree.Nodes.Clear();
			if(report == null) return;
			var root = tree.Nodes.Add(string.IsNullOrEmpty(report.Name) ? report.GetType().Name : report.Name);
			AddBands(root, report.Bands);
			tree.ExpandAll();
		}
		static void AddBands(TreeNode node, DevExpress.XtraReports.UI.BandCollection bands) {
			foreach(var band in bands) {
				var n = node.Nodes.Add(string.IsNullOrEmpty(band.Name) ? band.GetType().Name : band.Name);
				foreach(var c in band.Controls) n.Nodes.Add(string.IsNullOrEmpty(c.Text) ? c.Name : c.Text);
				AddBands(n, band.Bands);
			}
		}
	}
}
