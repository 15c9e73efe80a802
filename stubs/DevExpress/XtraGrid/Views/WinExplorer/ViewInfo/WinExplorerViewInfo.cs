// Stand-in for the DevExpress control library (DevExpress.XtraGrid.Views.WinExplorer.ViewInfo), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo {
	public partial class WinExplorerViewInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo {
		public WinExplorerViewInfo(WinExplorerView view) : base(view) { }
		public new WinExplorerView View { get { return (WinExplorerView)base.View; } }
		public int ContentAreaIndent { get { return View != null ? View.ContentAreaIndent : 0; } }
		protected virtual Rectangle CalcContentBounds(Rectangle bounds) { return bounds; }
	}
	public partial class SkinWinExplorerViewInfo : WinExplorerViewInfo {
		public SkinWinExplorerViewInfo(WinExplorerView view) : base(view) { }
	}
}
