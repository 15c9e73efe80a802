// Stand-in for the DevExpress control library (DevExpress.DashboardCommon), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DataAccess;
using DevExpress.XtraEditors;

namespace DevExpress.DashboardCommon {
	public partial class DashboardItem {
		public DashboardItem(string componentName, string name) { ComponentName = componentName; Name = name; }
		public string ComponentName { get; }
		public string Name { get; set; }
	}

	public partial class DashboardItemCollection : Collection<DashboardItem> {
		public DashboardItem this[string componentName] { get { return this.FirstOrDefault(i => i.ComponentName == componentName); } }
	}

	/// <summary>A dashboard, kept as its XML; its items are the elements that carry a ComponentName.</summary>
	public partial class Dashboard : IDisposable {
		XDocument document = new XDocument(new XElement("Dashboard"));
		public Dashboard() { }
		public DashboardItemCollection Items { get; } = new DashboardItemCollection();
		/// <summary>
		/// Gives the title text as a string here, whereas the DevExpress Dashboard.Title is a
		/// DashboardTitle object.
		/// </summary>
		public string Title { get { return (string)document.Root.Element("Title")?.Attribute("Text") ?? string.Empty; } }
		public event EventHandler Changed;
		public void LoadFromXml(Stream stream) {
			if(stream == null) return;
			document = XDocument.Load(stream);
			Items.Clear();
			foreach(var el in document.Descendants().Where(e => e.Attribute("ComponentName") != null))
				Items.Add(new DashboardItem((string)el.Attribute("ComponentName"), (string)el.Attribute("Name") ?? string.Empty));
			Changed?.Invoke(this, EventArgs.Empty);
		}
		public void SaveToXml(Stream stream) { document.Save(stream); }
		/// <summary>
		/// Releases nothing in this stub; the DevExpress Dashboard disposes its items and data
		/// sources.
		/// </summary>
		public void Dispose() { }
	}
}
