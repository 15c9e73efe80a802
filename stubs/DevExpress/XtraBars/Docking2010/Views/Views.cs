// Stand-in for the DevExpress control library (DevExpress.XtraBars.Docking2010.Views), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking2010.Views
{
	public enum DockingViewStyle { Default, Classic, Light }

	public partial class BaseDocument
	{
		public string Caption { get; set; }
		public Control Control { get; set; }
	}
	public delegate void QueryControlEventHandler(object sender, QueryControlEventArgs e);
	public partial class QueryControlEventArgs : EventArgs
	{
		public QueryControlEventArgs(BaseDocument document) { Document = document; }
		public BaseDocument Document { get; private set; }
		public Control Control { get; set; }
	}

	/// <summary>How a DocumentManager shows its documents.</summary>
	public abstract partial class BaseView : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		protected BaseView() { }
		protected BaseView(IContainer container) { if(container != null) container.Add(this); }
		public DocumentManager Manager { get; private set; }
		public event QueryControlEventHandler QueryControl;
		/// <summary>Asks the QueryControl handlers for a document's control.</summary>
		protected Control RaiseQueryControl(BaseDocument document)
		{
			if(document.Control != null) return document.Control;
			var e = new QueryControlEventArgs(document);
			if(QueryControl != null) QueryControl(this, e);
			document.Control = e.Control;
			return e.Control;
		}
		bool created;
		internal void AttachTo(DocumentManager manager, ContainerControl container)
		{
			Manager = manager;
			if(!created) { created = true; OnCreate(); }
			OnAttached(container);
		}
		protected virtual void OnCreate() { }
		protected virtual void OnAttached(ContainerControl container) { }
		protected virtual void LockComponentBeforeDisposing() { }
		protected virtual bool CanProcessHooks() { return true; }
		/// <summary>
		/// IsSkinPaintStyle is fixed to false in this stub, while in DevExpress it follows the
		/// view's look-and-feel style.
		/// </summary>
		protected virtual bool IsSkinPaintStyle { get { return false; } }
		protected virtual Image ParentBackgroundImage { get { return null; } }
		protected virtual Color ParentBackColor { get { return SystemColors.Control; } }
		public DevExpress.LookAndFeel.UserLookAndFeel ElementsLookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this)); } }
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
		protected override void Dispose(bool disposing) { if(disposing) LockComponentBeforeDisposing(); base.Dispose(disposing); }
	}
	public partial class BaseViewCollection : List<BaseView>
	{
		public void AddRange(BaseView[] views) { base.AddRange(views); }
	}
}
