/*
 * Grid control whose default view is a WinExplorer view with its own view info. The grid registers
 * SkinWinExplorerViewInfoRegistrator, and CreateDefaultView asks for a view by the name
 * SkinWinExplorerView. The registrator then builds both the view and its view info. That name
 * string must match in the grid, the registrator and the view for the lookup to succeed.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;

namespace SkinEditor.View.Common.SkinControls
{
	// Skin for WinExplorer View
	[System.ComponentModel.ToolboxItem(true)]
	public class SkinWinExplorerGridControl : DevExpress.XtraGrid.GridControl
	{
		protected override DevExpress.XtraGrid.Views.Base.BaseView CreateDefaultView()
		{
			return CreateView("SkinWinExplorerView");
		}
		protected override void RegisterAvailableViewsCore(DevExpress.XtraGrid.Registrator.InfoCollection collection)
		{
			base.RegisterAvailableViewsCore(collection);
			// The base registrations are kept, so the standard views stay available alongside this
			// one.
			collection.Add(new SkinWinExplorerViewInfoRegistrator());
		}
	}
	public class SkinWinExplorerViewInfoRegistrator : WinExplorerViewInfoRegistrator
	{
		public override string ViewName
		{
			get { return "SkinWinExplorerView"; }
		}
		public override DevExpress.XtraGrid.Views.Base.BaseView CreateView(DevExpress.XtraGrid.GridControl grid)
		{
			return new SkinWinExplorerView(grid);
		}
		public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(DevExpress.XtraGrid.Views.Base.BaseView view)
		{
			return new SkinEditorWinExplorerViewInfo(view as SkinWinExplorerView);
		}
	}
	public class SkinWinExplorerView : WinExplorerView
	{
		public SkinWinExplorerView() : base() { }
		public SkinWinExplorerView(DevExpress.XtraGrid.GridControl grid) : base(grid) { }
		protected override string ViewName
		{
			get { return "SkinWinExplorerView"; }
		}
	}

	public class SkinEditorWinExplorerViewInfo : DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.SkinWinExplorerViewInfo
	{
		public SkinEditorWinExplorerViewInfo(DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView view) : base(view)
		{ }

		protected override System.Drawing.Rectangle CalcContentBounds(System.Drawing.Rectangle bounds)
		{
			// The content bounds grow to the left by ContentAreaIndent while the right edge stays
			// put. With X 10, Width 100 and an indent of 4, the result is X 6 and Width 104, still
			// ending at 110.
			System.Drawing.Rectangle rect = base.CalcContentBounds(bounds);
			rect.Width += ContentAreaIndent;
			rect.X -= ContentAreaIndent;
			return rect;
		}
	}
}
