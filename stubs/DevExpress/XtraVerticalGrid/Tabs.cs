// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid {
	public partial class TabImageOptions {
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
		public Size SvgImageSize { get; set; }
	}

	/// <summary>A tab of a property grid: the fields it shows.</summary>
	public partial class Tab {
		public Tab() { }
		public string Name { get; set; } = string.Empty;
		public string Caption { get; set; } = string.Empty;
		public List<string> FieldNames { get; } = new List<string>();
		public bool FieldNamesVisible { get; set; }
		public bool TagVisible { get; set; }
		public bool UseCaption { get; set; } = true;
		public TabImageOptions ImageOptions { get; } = new TabImageOptions();
	}

	public partial class TabCollection : Collection<Tab> {
		public void AddRange(Tab[] tabs) { foreach(var t in tabs) Add(t); }
	}

	/// <summary>Makes the row a property grid shows for values of a type.</summary>
	public delegate PGridCustomEditorRow CreateRowEditor();

	public partial class OfficeRowStore {
		public Dictionary<Type, CreateRowEditor> UserStore { get; } = new Dictionary<Type, CreateRowEditor>();
	}

	public partial class PropertyGridControl {
		public TabCollection Tabs { get; } = new TabCollection();
		public Tab SelectedTab { get; set; }
		public OfficeRowStore OfficeRowStore { get; } = new OfficeRowStore();
	}

	public partial class VGridOptionsView {
		public int GradientHeight { get; set; }
		public DefaultBoolean ShowRowBrick { get; set; }
	}

	public partial class VGridControlBase {
		/// <summary>
		/// This stub never raises CustomDrawRowBrick, while the library raises it so handlers can
		/// draw a row's brick.
		/// </summary>
		public event DevExpress.XtraVerticalGrid.Events.CustomDrawRowBrickEventHandler CustomDrawRowBrick;
	}
}
