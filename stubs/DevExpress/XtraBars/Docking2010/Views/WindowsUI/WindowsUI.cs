// Stand-in for the DevExpress control library (DevExpress.XtraBars.Docking2010.Views.WindowsUI), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
	public enum ContextualZoomLevel { Normal, SemiDetail, Zoomed }
	public enum HeaderStyle { Default, Tabs, Hidden }

	public partial class Document : BaseDocument
	{
	}
	public partial class DocumentCollection : List<Document>
	{
		public void AddRange(Document[] documents) { base.AddRange(documents); }
	}

	/// <summary>Something the view can show: a page, a group of documents or a tile container.</summary>
	public partial interface IContentContainer
	{
		string Caption { get; set; }
		IContentContainer Parent { get; set; }
	}
	public partial interface IContentContainerAction
	{
		string Caption { get; }
		bool CanExecute(IContentContainer container);
		void Execute(WindowsUIView view, IContentContainer container);
	}
	public partial class ContentContainerActionCollection : List<IContentContainerAction>
	{
	}
	public partial class ContentContainerAction : IContentContainerAction
	{
		readonly IContentContainer target;
		ContentContainerAction(IContentContainer target) { this.target = target; Caption = target.Caption; }
		public string Caption { get; set; }
		/// <summary>An action that makes the given container the view's active one.</summary>
		public static IContentContainerAction CreateActivateAction(IContentContainer container) { return new ContentContainerAction(container); }
		/// <summary>
		/// CanExecute always returns true here, whatever container is passed.
		/// </summary>
		public bool CanExecute(IContentContainer container) { return true; }
		public void Execute(WindowsUIView view, IContentContainer container) { view.ActivateContainer(target); }
	}
	public partial class ContextualDelegateAction : IContentContainerAction
	{
		readonly Func<IContentContainer, bool> canExecute;
		readonly Action<IContentContainer> execute;
		public ContextualDelegateAction(Func<IContentContainer, bool> canExecute, Action<IContentContainer> execute) { this.canExecute = canExecute; this.execute = execute; }
		public string Caption { get; set; }
		public bool CanExecute(IContentContainer container) { return canExecute == null || canExecute(container); }
		public void Execute(WindowsUIView view, IContentContainer container) { if(execute != null) execute(container); }
	}

	public partial class ContentContainerProperties
	{
		/// <summary>
		/// HeaderStyle is stored but never read by this stub, so no header is drawn for any
		/// setting; in DevExpress it controls the container's header.
		/// </summary>
		public HeaderStyle HeaderStyle { get; set; }
	}

	public abstract partial class ContentContainer : IContentContainer
	{
		protected ContentContainer() { Properties = new ContentContainerProperties(); }
		protected ContentContainer(ContentContainerProperties properties) { Properties = properties ?? new ContentContainerProperties(); }
		public ContentContainerProperties Properties { get; private set; }
		public string Caption { get; set; }
		public IContentContainer Parent { get; set; }
		public WindowsUIButtonCollection Buttons { get; } = new WindowsUIButtonCollection();
		public ContentContainerActionCollection Actions { get; } = new ContentContainerActionCollection();
		internal abstract IEnumerable<Document> GetDocuments();
	}
	public partial class Page : ContentContainer
	{
		public Page(ContentContainerProperties properties) : base(properties) { }
		public Document Document { get; set; }
		internal override IEnumerable<Document> GetDocuments() { return Document == null ? Enumerable.Empty<Document>() : new[] { Document }; }
	}
	public partial class TileContainer : ContentContainer
	{
		public TileContainer() { }
		/// <summary>
		/// This stub's tile container yields no documents, so activating it shows an empty panel;
		/// in DevExpress a tile container shows its tiles.
		/// </summary>
		internal override IEnumerable<Document> GetDocuments() { return Enumerable.Empty<Document>(); }
	}
	public abstract partial class DocumentGroup : ContentContainer
	{
		Document selected;
		protected DocumentGroup() { }
		protected DocumentGroup(ContentContainerProperties properties) : base(properties) { }
		public DocumentCollection Items { get; } = new DocumentCollection();
		public int SelectedItemIndex { get { return selected == null ? (Items.Count > 0 ? 0 : -1) : Items.IndexOf(selected); } }
		public void SetSelected(Document document) { SetSelected(document, true); }
		/// <summary>
		/// The activate argument is ignored here, and a document not in Items is silently skipped;
		/// in DevExpress, passing true also activates the selected document.
		/// </summary>
		public void SetSelected(Document document, bool activate) { if(Items.Contains(document)) selected = document; }
		internal override IEnumerable<Document> GetDocuments() { return Items; }
	}
	public partial class SlideGroup : DocumentGroup
	{
		public SlideGroup() { }
		public SlideGroup(ContentContainerProperties properties) : base(properties) { }
	}
	public partial class PageGroup : DocumentGroup
	{
		public PageGroup() { }
		public PageGroup(ContentContainerProperties properties) : base(properties) { }
	}
	public partial class SplitGroup : DocumentGroup
	{
		public SplitGroup() { }
		public SplitGroup(ContentContainerProperties properties) : base(properties) { }
	}
	public partial class TabbedGroup : DocumentGroup
	{
		public TabbedGroup() { }
		public TabbedGroup(ContentContainerProperties properties) : base(properties) { }
	}
	public partial class ContentContainerCollection : List<IContentContainer>
	{
	}

	public delegate void QueryContentContainerEventHandler(object sender, QueryContentContainerEventArgs e);
	public partial class QueryContentContainerEventArgs : EventArgs
	{
		public IContentContainer ContentContainer { get; set; }
	}

	/// <summary>A view that shows one content container at a time; its documents' controls (from QueryControl) are laid out in a flow.</summary>
	public partial class WindowsUIView : BaseView
	{
		FlowLayoutPanel host;
		ContainerControl container;
		public WindowsUIView() { }
		public WindowsUIView(IContainer container) : base(container) { }
		public ContentContainerCollection ContentContainers { get; } = new ContentContainerCollection();
		public ContentContainerProperties PageProperties { get; } = new ContentContainerProperties();
		public ContentContainerProperties SplitGroupProperties { get; } = new ContentContainerProperties();
		public ContentContainerProperties SlideGroupProperties { get; } = new ContentContainerProperties();
		public ContentContainerProperties PageGroupProperties { get; } = new ContentContainerProperties();
		public ContentContainerProperties TabbedGroupProperties { get; } = new ContentContainerProperties();
		/// <summary>
		/// UseSplashScreen, UseLoadingIndicator and ZoomLevel are only stored; no code in this stub
		/// reads them.
		/// </summary>
		public DefaultBoolean UseSplashScreen { get; set; }
		public DefaultBoolean UseLoadingIndicator { get; set; }
		public ContextualZoomLevel ZoomLevel { get; set; }
		public IContentContainer ActiveContentContainer { get; private set; }
		public event QueryContentContainerEventHandler QueryStartupContentContainer;
		public void UpdateStyle() { }
		protected override void OnAttached(ContainerControl container)
		{
			this.container = container;
			if(ActiveContentContainer == null)
			{
				var e = new QueryContentContainerEventArgs();
				if(QueryStartupContentContainer != null) QueryStartupContentContainer(this, e);
				if(e.ContentContainer != null) ActivateContainer(e.ContentContainer);
			}
		}
		/// <summary>Makes a container active and shows its documents' controls.</summary>
		public void ActivateContainer(IContentContainer contentContainer)
		{
			ActiveContentContainer = contentContainer;
			if(container == null) return;
			if(host == null) { host = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true }; container.Controls.Add(host); }
			host.Controls.Clear();
			var cc = contentContainer as ContentContainer;
			if(cc == null) return;
			foreach(var document in cc.GetDocuments())
			{
				var control = RaiseQueryControl(document);
				if(control != null) { if(control is Form) ((Form)control).TopLevel = false; host.Controls.Add(control); control.Visible = true; }
			}
		}
	}
}
