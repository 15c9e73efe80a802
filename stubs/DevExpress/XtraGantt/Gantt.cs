// Stand-in for the DevExpress control library (DevExpress.XtraGantt), written from this program's calls.
using System;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraGantt {
	public enum DependencyType { FinishToStart, StartToStart, FinishToFinish, StartToFinish }
	public enum InteractionTooltipLocation { Default, Left, Right, Top, Bottom }

	public partial class GanttControlOptionsCustomization {
		public DefaultBoolean AllowModifyDependencies { get; set; }
		public DefaultBoolean AllowModifyTasks { get; set; }
		public DefaultBoolean AllowModifyProgress { get; set; }
	}
	public partial class GanttControlOptionsBehavior : TreeListOptionsBehavior {
		public DevExpress.XtraGantt.Options.ScheduleMode ScheduleMode { get; set; }
		public DefaultBoolean AllowSplitTasks { get; set; }
	}
	public partial class GanttControlOptionsView : TreeListOptionsView {
		public DefaultBoolean ShowHierarchyIndentationLines { get; set; }
		public InteractionTooltipLocation InteractionTooltipLocation { get; set; }
		public bool ShowBaselines { get; set; }
	}
	public partial class GanttChartMappings {
		public string TextFieldName { get; set; } = string.Empty;
		public string InteractionTooltipTextFieldName { get; set; } = string.Empty;
		public string BaselineStartDateFieldName { get; set; } = string.Empty;
		public string BaselineFinishDateFieldName { get; set; } = string.Empty;
	}
	public partial class SplitTaskMappings {
		public string KeyFieldName { get; set; } = string.Empty;
		public string StartDateFieldName { get; set; } = string.Empty;
		public string DurationFieldName { get; set; } = string.Empty;
	}

	public partial class GanttTaskAppearance : AppearanceObject {
		public Color ProgressColor { get; set; }
	}
	public delegate void CustomDrawTaskEventHandler(object sender, CustomDrawTaskEventArgs e);
	public partial class CustomDrawTaskEventArgs : EventArgs {
		public TreeListNode Node { get; }
		public GanttTaskAppearance Appearance { get; } = new GanttTaskAppearance();
	}
	public partial class GanttTaskInfo {
		public TreeListNode Node { get; }
	}
	public delegate void CustomTaskDisplayTextEventHandler(object sender, CustomTaskDisplayTextEventArgs e);
	public partial class CustomTaskDisplayTextEventArgs : EventArgs {
		public GanttTaskInfo TaskInfo { get; }
		public string InsideText { get; set; }
		public string LeftText { get; set; }
		public string RightText { get; set; }
	}

	/// <summary>A Gantt chart: a tree list of tasks (the chart itself is not drawn by the stand-in).</summary>
	public partial class GanttControl : TreeList {
		public GanttControl() { }
		public new GanttControlOptionsBehavior OptionsBehavior { get; } = new GanttControlOptionsBehavior();
		public new GanttControlOptionsView OptionsView { get; } = new GanttControlOptionsView();
		public GanttControlOptionsCustomization OptionsCustomization { get; } = new GanttControlOptionsCustomization();
		public GanttChartMappings ChartMappings { get; } = new GanttChartMappings();
		public SplitTaskMappings SplitTaskMappings { get; } = new SplitTaskMappings();
		public object DependencySource { get; set; }
		public object SplitTaskSource { get; set; }
		/// <summary>
		/// Nothing in this stub raises these two events, so their handlers never run, whereas the
		/// real control raises them while drawing each task in the chart.
		/// </summary>
		public event CustomDrawTaskEventHandler CustomDrawTask;
		public event CustomTaskDisplayTextEventHandler CustomTaskDisplayText;
		/// <summary>
		/// Saves only each column's name, visibility and width, as XML of its own shape, whereas
		/// the real control saves its whole layout in its serializer format, so streams are not
		/// interchangeable.
		/// </summary>
		public void SaveLayoutToStream(Stream stream) {
			var root = new XElement("GanttLayout");
			foreach(var c in Columns) root.Add(new XElement("Column", new XAttribute("Name", c.Name ?? string.Empty), new XAttribute("Visible", c.Visible), new XAttribute("Width", c.Width)));
			root.Save(stream);
		}
		public void RestoreLayoutFromStream(Stream stream) {
			XElement root;
			try { root = XElement.Load(stream); } catch { return; }
			foreach(var el in root.Elements("Column")) {
				foreach(var c in Columns) {
					if(c.Name != (string)el.Attribute("Name")) continue;
					c.Visible = (bool?)el.Attribute("Visible") ?? c.Visible;
					c.Width = (int?)el.Attribute("Width") ?? c.Width;
				}
			}
		}
	}
}
