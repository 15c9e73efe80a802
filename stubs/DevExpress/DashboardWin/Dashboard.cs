// Stand-in for the DevExpress control library (DevExpress.DashboardWin), written from this program's calls.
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

namespace DevExpress.DashboardWin {
	public enum DashboardActionOnClose { Default, KeepDashboard, Discard }

	public partial class DashboardToolbarItemClickEventArgs : EventArgs { }
	public partial class DashboardToolbarItem {
		public DashboardToolbarItem(bool isChecked, Action<DashboardToolbarItemClickEventArgs> clickAction) { Checked = isChecked; ClickAction = clickAction; }
		public bool Checked { get; set; }
		public Action<DashboardToolbarItemClickEventArgs> ClickAction { get; set; }
		public string Caption { get; set; } = string.Empty;
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
	}

	public partial class CustomizeDashboardTitleEventArgs : EventArgs {
		public CustomizeDashboardTitleEventArgs(string text) { Text = text; }
		public string Text { get; set; }
		public IList<DashboardToolbarItem> Items { get; } = new List<DashboardToolbarItem>();
	}
	public delegate void CustomizeDashboardTitleEventHandler(object sender, CustomizeDashboardTitleEventArgs e);
	public partial class CustomizeDashboardItemCaptionEventArgs : EventArgs {
		public CustomizeDashboardItemCaptionEventArgs(string dashboardItemName) { DashboardItemName = dashboardItemName; }
		public string DashboardItemName { get; }
		public IList<DashboardToolbarItem> Items { get; } = new List<DashboardToolbarItem>();
	}
	public delegate void CustomizeDashboardItemCaptionEventHandler(object sender, CustomizeDashboardItemCaptionEventArgs e);
	public partial class DataLoadingEventArgs : EventArgs {
		public object Data { get; set; }
	}
	public delegate void DataLoadingEventHandler(object sender, DataLoadingEventArgs e);

	public partial class DataSourceOptionsContainer {
		public DocumentLoadingBehavior ObjectDataSourceLoadingBehavior { get; set; }
	}

	/// <summary>Shows a dashboard: the stand-in lists its items by name.</summary>
	public partial class DashboardViewer : BaseControl {
		readonly ListBox list = new ListBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.None, IntegralHeight = false };
		Dashboard dashboard;
		public DashboardViewer() { Controls.Add(list); }
		public DataSourceOptionsContainer DataSourceOptions { get; } = new DataSourceOptionsContainer();
		public Dashboard Dashboard {
			get { return dashboard; }
			set {
				if(dashboard != null) dashboard.Changed -= OnDashboardChanged;
				dashboard = value;
				if(dashboard != null) dashboard.Changed += OnDashboardChanged;
				OnDashboardChanged(this, EventArgs.Empty);
			}
		}
		public event DataLoadingEventHandler DataLoading;
		public event CustomizeDashboardTitleEventHandler CustomizeDashboardTitle;
		public event CustomizeDashboardItemCaptionEventHandler CustomizeDashboardItemCaption;
		public DashboardItem SelectedDashboardItem { get; set; }
		void OnDashboardChanged(object sender, EventArgs e) {
			list.Items.Clear();
			if(dashboard == null) return;
			var data = new DataLoadingEventArgs();
			// Data that handlers set is dropped here; DevExpress hands e.Data to the dashboard's
			// object data source.
			DataLoading?.Invoke(this, data);
			var title = new CustomizeDashboardTitleEventArgs(dashboard.Title);
			CustomizeDashboardTitle?.Invoke(this, title);
			list.Items.Add(title.Text);
			foreach(var item in dashboard.Items) {
				// Toolbar items that handlers add to either event's Items are never shown here;
				// DevExpress adds them as buttons to the dashboard title or the item caption.
				CustomizeDashboardItemCaption?.Invoke(this, new CustomizeDashboardItemCaptionEventArgs(item.ComponentName));
				list.Items.Add(string.IsNullOrEmpty(item.Name) ? item.ComponentName : item.Name);
			}
		}
		public void LoadDashboard(Stream stream) {
			var d = new Dashboard();
			d.LoadFromXml(stream);
			Dashboard = d;
		}
	}

	/// <summary>Edits a dashboard. The stand-in shows it as the viewer does and tracks changes.</summary>
	public partial class DashboardDesigner : DashboardViewer {
		public DashboardDesigner() { Dashboard = new Dashboard(); }
		public DashboardActionOnClose ActionOnClose { get; set; }
		public bool IsDashboardModified { get; set; }
		public DevExpress.XtraBars.BarAndDockingController BarAndDockingController { get; } = new DevExpress.XtraBars.BarAndDockingController();
		/// <summary>
		/// Creates nothing in this stub, whereas DevExpress builds a Ribbon holding the designer's
		/// commands.
		/// </summary>
		public void CreateRibbon() { }
	}
}
