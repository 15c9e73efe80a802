// Stand-in for the DevExpress control library (DevExpress.XtraGrid.Registrator), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;

namespace DevExpress.XtraGrid.Registrator {
	/// <summary>Names a kind of view and makes its view and view info.</summary>
	public partial class BaseInfoRegistrator {
		public virtual string ViewName { get { return "BaseView"; } }
		public virtual BaseView CreateView(GridControl grid) { return new GridView(grid); }
		public virtual BaseViewInfo CreateViewInfo(BaseView view) { return new BaseViewInfo(view); }
	}

	public partial class GridInfoRegistrator : BaseInfoRegistrator {
		public override string ViewName { get { return "GridView"; } }
		public override BaseView CreateView(GridControl grid) { return new GridView(grid); }
	}

	public partial class WinExplorerViewInfoRegistrator : BaseInfoRegistrator {
		public override string ViewName { get { return "WinExplorerView"; } }
		public override BaseView CreateView(GridControl grid) { return new WinExplorerView(grid); }
		public override BaseViewInfo CreateViewInfo(BaseView view) { return new SkinWinExplorerViewInfo(view as WinExplorerView); }
	}

	/// <summary>The kinds of view a grid control can make.</summary>
	public partial class InfoCollection : IEnumerable<BaseInfoRegistrator>, IEnumerable {
		readonly List<BaseInfoRegistrator> list = new List<BaseInfoRegistrator>();
		public void Add(BaseInfoRegistrator info) {
			if(info == null) return;
			list.RemoveAll(r => r.ViewName == info.ViewName);
			list.Add(info);
		}
		public IEnumerator<BaseInfoRegistrator> GetEnumerator() { return new List<BaseInfoRegistrator>(list).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
