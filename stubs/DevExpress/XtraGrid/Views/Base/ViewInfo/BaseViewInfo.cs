// Stand-in for the DevExpress control library (DevExpress.XtraGrid.Views.Base.ViewInfo), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo {
	public partial class BaseViewInfo {
		public BaseViewInfo(DevExpress.XtraGrid.Views.Base.BaseView view) { View = view; }
		public DevExpress.XtraGrid.Views.Base.BaseView View { get; }
		public bool IsReady { get; set; }
		public void SetPaintAppearanceDirty() { IsReady = false; View?.Invalidate(); }
	}
}
