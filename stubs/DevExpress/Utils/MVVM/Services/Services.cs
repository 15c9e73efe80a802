// Stand-in for the DevExpress control library (DevExpress.Utils.MVVM.Services), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils.MVVM.UI;

namespace DevExpress.Utils.MVVM.Services {
	/// <summary>A form that can host a dialog view (the program's own DialogForm implements it).</summary>
	public partial interface IDialogForm {
		DialogResult ShowDialog(IWin32Window owner, Control content, string caption, DialogResult[] buttons);
		void Close();
		event CancelEventHandler Closing;
		event EventHandler Closed;
	}

	/// <summary>Creates a view by name and gives it its view model, parameter and parent view model.</summary>
	public static partial class ViewHelper {
		public static Control CreateView(string documentType) {
			return ViewLocator.CreateView(documentType);
		}
		/// <summary>Returns the view model the view ends up with.</summary>
		public static object InitializeView(Control view, object viewModel, object parameter, object parentViewModel) {
			MVVMContext context = MVVMContext.FromControl(view);
			if(context != null) {
				if(viewModel != null) context.SetViewModel(viewModel.GetType(), viewModel);
				else viewModel = context.ViewModel;
			}
			else if(viewModel == null) {
				viewModel = view;
			}
			if(parentViewModel != null && viewModel != null) {
				ISupportParentViewModel s = viewModel as ISupportParentViewModel;
				if(s != null && !object.ReferenceEquals(viewModel, parentViewModel)) s.ParentViewModel = parentViewModel;
			}
			if(parameter != null) {
				ISupportParameter p = viewModel as ISupportParameter;
				if(p != null) p.Parameter = parameter;
			}
			return viewModel;
		}
		internal static string Caption(object title, string fallback) {
			string text = title == null ? null : title.ToString();
			return string.IsNullOrEmpty(text) ? fallback : text;
		}
		internal static IWin32Window DefaultOwner(IWin32Window owner) {
			Control control = owner as Control;
			if(owner != null && (control == null || (control.Visible && !control.IsDisposed))) return owner;
			Form active = Form.ActiveForm;
			if(active != null) return active;
			return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
		}
	}

	/// <summary>Modal dialogs that host a view found by name; the result comes from the pressed button.</summary>
	public partial class DialogService : IDialogService {
		readonly IWin32Window owner;
		readonly Func<IDialogForm> formFactory;
		public DialogService() : this(null, null) { }
		public DialogService(IWin32Window owner, Func<IDialogForm> formFactory) {
			this.owner = owner;
			this.formFactory = formFactory;
		}
		/// <summary>owner: the window the dialogs belong to (null: the active form); formFactory: the host form (null: a plain form with buttons).</summary>
		public static DialogService Create(IWin32Window owner = null, Func<IDialogForm> formFactory = null) {
			return new DialogService(owner, formFactory);
		}
		public static DialogResult[] GetButtons(MessageButton buttons) {
			switch(buttons) {
				case MessageButton.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
				case MessageButton.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
				case MessageButton.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
				default: return new[] { DialogResult.OK };
			}
		}
		public static MessageResult ToMessageResult(DialogResult result) {
			switch(result) {
				case DialogResult.OK: return MessageResult.OK;
				case DialogResult.Cancel: return MessageResult.Cancel;
				case DialogResult.Yes: return MessageResult.Yes;
				case DialogResult.No: return MessageResult.No;
				case DialogResult.Abort: return MessageResult.Cancel;
				default: return MessageResult.None;
			}
		}
		sealed class DialogOwner : IDocumentOwner {
			public Form Form;
			public IDialogForm DialogForm;
			public void Close(IDocumentContent documentContent, bool force = true) {
				if(DialogForm != null) DialogForm.Close();
				else if(Form != null) Form.Close();
			}
		}
		public MessageResult ShowDialog(MessageButton dialogButtons, string title, string documentType, object viewModel, object parameter, object parentViewModel) {
			Control view = ViewHelper.CreateView(documentType);
			object vm = ViewHelper.InitializeView(view, viewModel, parameter, parentViewModel);
			IDocumentContent content = vm as IDocumentContent;
			DialogOwner documentOwner = new DialogOwner();
			IDocumentOwner oldOwner = content == null ? null : content.DocumentOwner;
			if(content != null) content.DocumentOwner = documentOwner;
			DialogResult[] buttons = GetButtons(dialogButtons);
			IWin32Window dialogOwner = ViewHelper.DefaultOwner(owner);
			DialogResult result;
			try {
				IDialogForm viewForm = view as Form != null ? view as IDialogForm : null;
				if(viewForm != null || (formFactory != null && !(view is Form))) {
					IDialogForm form = viewForm ?? formFactory();
					documentOwner.DialogForm = form;
					documentOwner.Form = form as Form;
					CancelEventHandler closing = (s, e) => { if(content != null) content.OnClose(e); };
					form.Closing += closing;
					try {
						result = form.ShowDialog(dialogOwner, view, title, buttons);
					}
					finally {
						form.Closing -= closing;
						IDisposable d = form as IDisposable;
						if(d != null && viewForm == null) d.Dispose();
					}
				}
				else {
					using(Form form = CreateDefaultForm(view, title, buttons)) {
						documentOwner.Form = form;
						form.FormClosing += (s, e) => { if(content != null) content.OnClose(e); };
						result = dialogOwner != null ? form.ShowDialog(dialogOwner) : form.ShowDialog();
					}
				}
			}
			finally {
				if(content != null) {
					content.OnDestroy();
					if(object.ReferenceEquals(content.DocumentOwner, documentOwner)) content.DocumentOwner = oldOwner;
				}
				if(!view.IsDisposed) {
					if(view.Parent != null) view.Parent.Controls.Remove(view);
					view.Dispose();
				}
			}
			return ToMessageResult(result);
		}
		static bool HasDialogButtons(Control control) {
			foreach(Control c in control.Controls) {
				IButtonControl b = c as IButtonControl;
				if(b != null && b.DialogResult != DialogResult.None) return true;
				if(HasDialogButtons(c)) return true;
			}
			return false;
		}
		/// <summary>A plain form: the view fills it; buttons from MessageButton unless the view has its own.</summary>
		static Form CreateDefaultForm(Control view, string title, DialogResult[] buttons) {
			Form form = view as Form;
			if(form != null) {
				form.Text = title;
				return form;
			}
			form = new Form();
			form.Text = title;
			form.StartPosition = FormStartPosition.CenterParent;
			form.ShowInTaskbar = false;
			form.MinimizeBox = false;
			form.MaximizeBox = false;
			Size size = view.Size;
			view.Dock = DockStyle.Fill;
			form.Controls.Add(view);
			int barHeight = 0;
			if(!HasDialogButtons(view)) {
				FlowLayoutPanel bar = new FlowLayoutPanel();
				bar.FlowDirection = FlowDirection.RightToLeft;
				bar.Dock = DockStyle.Bottom;
				bar.Height = barHeight = 40;
				bar.Padding = new Padding(6);
				foreach(DialogResult r in buttons.Reverse()) {
					Button b = new Button();
					b.Text = r.ToString();
					b.DialogResult = r;
					bar.Controls.Add(b);
					if(r == DialogResult.OK || r == DialogResult.Yes) form.AcceptButton = b;
					if(r == DialogResult.Cancel) form.CancelButton = b;
				}
				form.Controls.Add(bar);
			}
			form.ClientSize = new Size(Math.Max(size.Width, 200), Math.Max(size.Height, 100) + barHeight);
			return form;
		}
	}

	/// <summary>Where a document manager puts its views: tab pages, windows, ...</summary>
	public partial interface IDocumentHost {
		/// <summary>Adds a page showing the view and returns the page.</summary>
		object AddPage(Control view, string caption);
		void SetCaption(object page, string caption);
		void ActivatePage(object page);
		void RemovePage(object page);
		object SelectedPage { get; }
		event EventHandler SelectedPageChanged;
	}

	/// <summary>Hosts documents in a control with a page collection (Pages/TabPages), or as the only content of a plain control.</summary>
	public partial class ControlDocumentHost : IDocumentHost {
		static readonly string[] collectionNames = { "Pages", "TabPages" };
		static readonly string[] selectedNames = { "SelectedPage", "SelectedTabPage", "SelectedTab" };
		static readonly string[] selectedEventNames = { "SelectedPageChanged", "SelectedTabPageChanged", "SelectedIndexChanged" };
		readonly object host;
		object singlePage;
		public ControlDocumentHost(object host) {
			if(host == null) throw new ArgumentNullException("host");
			this.host = host;
			foreach(string name in selectedEventNames) {
				if(BindingHelper.FindEvent(host, name) != null) {
					BindingHelper.HookEvent(host, name, (s, e) => {
						EventHandler h = SelectedPageChanged;
						if(h != null) h(this, EventArgs.Empty);
					});
					break;
				}
			}
		}
		public event EventHandler SelectedPageChanged;
		object Pages() {
			foreach(string name in collectionNames) {
				PropertyInfo p = BindingHelper.FindProperty(host.GetType(), name);
				if(p != null) return p.GetValue(host, null);
			}
			return null;
		}
		static Type PageType(object pages) {
			MethodInfo add = pages.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(m => {
				if(m.Name != "Add" || m.GetParameters().Length != 1) return false;
				Type t = m.GetParameters()[0].ParameterType;
				return t != typeof(string) && t != typeof(object) && !t.IsValueType && !t.IsArray && !t.IsAbstract && !t.IsInterface;
			});
			if(add != null) return add.GetParameters()[0].ParameterType;
			PropertyInfo indexer = pages.GetType().GetProperties().FirstOrDefault(p => p.Name == "Item" && p.GetIndexParameters().Length == 1 && p.GetIndexParameters()[0].ParameterType == typeof(int));
			if(indexer != null && indexer.PropertyType != typeof(object) && !indexer.PropertyType.IsAbstract && !indexer.PropertyType.IsInterface) return indexer.PropertyType;
			return null;
		}
		static void Invoke(object target, string method, object argument) {
			IList list = target as IList;
			if(list != null && method == "Add") { list.Add(argument); return; }
			if(list != null && method == "Remove") { list.Remove(argument); return; }
			MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(argument));
			if(m != null) m.Invoke(target, new[] { argument });
		}
		static void SetCaptionCore(object page, string caption) {
			foreach(string name in new[] { "Caption", "Text" }) {
				PropertyInfo p = BindingHelper.FindProperty(page.GetType(), name);
				if(p != null && p.CanWrite && p.PropertyType == typeof(string)) p.SetValue(page, caption, null);
			}
		}
		public object AddPage(Control view, string caption) {
			object pages = Pages();
			Type pageType = pages == null ? null : PageType(pages);
			if(pageType == null) {
				Control container = host as Control;
				if(container == null) return null;
				container.SuspendLayout();
				if(singlePage != null) container.Controls.Remove((Control)singlePage);
				view.Dock = DockStyle.Fill;
				container.Controls.Add(view);
				container.ResumeLayout();
				singlePage = view;
				return view;
			}
			object page = Activator.CreateInstance(pageType, true);
			SetCaptionCore(page, caption);
			PropertyInfo contentContainer = BindingHelper.FindProperty(pageType, "ContentContainer");
			if(contentContainer != null && contentContainer.CanWrite && contentContainer.PropertyType.IsInstanceOfType(view)) {
				contentContainer.SetValue(page, view, null);
			}
			else {
				Control existing = contentContainer == null ? null : contentContainer.GetValue(page, null) as Control;
				Control parent = existing ?? page as Control;
				if(parent != null) {
					view.Dock = DockStyle.Fill;
					parent.Controls.Add(view);
				}
			}
			Invoke(pages, "Add", page);
			return page;
		}
		public void SetCaption(object page, string caption) {
			if(page != null && page != singlePage) SetCaptionCore(page, caption);
		}
		public void ActivatePage(object page) {
			if(page == null) return;
			if(page == singlePage) {
				((Control)page).BringToFront();
				return;
			}
			foreach(string name in selectedNames) {
				PropertyInfo p = BindingHelper.FindProperty(host.GetType(), name);
				if(p != null && p.CanWrite && p.PropertyType.IsInstanceOfType(page)) {
					p.SetValue(host, page, null);
					return;
				}
			}
		}
		public void RemovePage(object page) {
			if(page == null) return;
			if(page == singlePage) {
				Control container = host as Control;
				if(container != null) container.Controls.Remove((Control)page);
				singlePage = null;
				return;
			}
			object pages = Pages();
			if(pages != null) Invoke(pages, "Remove", page);
		}
		public object SelectedPage {
			get {
				if(singlePage != null) return singlePage;
				foreach(string name in selectedNames) {
					PropertyInfo p = BindingHelper.FindProperty(host.GetType(), name);
					if(p != null) return p.GetValue(host, null);
				}
				return null;
			}
		}
	}

	/// <summary>What the documents of both document managers share: the view, its content, type and title.</summary>
	abstract partial class ServiceDocument {
		object title;
		protected bool titleSet;
		internal Control View;
		internal bool Destroyed;
		protected ServiceDocument(Control view, object content, string documentType) {
			View = view;
			Content = content;
			DocumentType = documentType;
			DestroyOnClose = true;
		}
		public string DocumentType { get; private set; }
		public object Id { get; set; }
		public object Content { get; private set; }
		public bool DestroyOnClose { get; set; }
		public object Title {
			get {
				if(titleSet) return title;
				IDocumentContent c = Content as IDocumentContent;
				return c != null ? c.Title : null;
			}
			set {
				title = value;
				titleSet = true;
				OnTitleSet();
			}
		}
		protected abstract void OnTitleSet();
		/// <summary>Asks the content whether it may close (unless forced); true when it refuses.</summary>
		protected bool CloseCancelled(bool force) {
			IDocumentContent content = Content as IDocumentContent;
			if(force || content == null) return false;
			CancelEventArgs e = new CancelEventArgs();
			content.OnClose(e);
			return e.Cancel;
		}
	}

	/// <summary>A document manager hosting views in a page control (or through any IDocumentHost).</summary>
	public partial class DocumentManagerService : IDocumentManagerService, IDocumentOwner {
		sealed class Document : ServiceDocument, IDocument {
			readonly DocumentManagerService owner;
			internal object Page;
			public Document(DocumentManagerService owner, Control view, object content, string documentType) : base(view, content, documentType) {
				this.owner = owner;
				INotifyPropertyChanged npc = content as INotifyPropertyChanged;
				if(npc != null) npc.PropertyChanged += (s, e) => {
					if(!titleSet && (e.PropertyName == "Title" || string.IsNullOrEmpty(e.PropertyName)) && Page != null)
						owner.host.SetCaption(Page, Caption);
				};
			}
			protected override void OnTitleSet() {
				if(Page != null) owner.host.SetCaption(Page, Caption);
			}
			internal string Caption { get { return ViewHelper.Caption(Title, DocumentType); } }
			public void Show() {
				if(Destroyed) return;
				if(Page == null) Page = owner.host.AddPage(View, Caption);
				owner.host.ActivatePage(Page);
				owner.SetActive(this);
			}
			public void Hide() {
				if(Page == null) return;
				object page = Page;
				Page = null;
				owner.host.RemovePage(page);
				owner.OnDocumentHidden(this);
			}
			public void Close(bool force = true) {
				if(Destroyed || CloseCancelled(force)) return;
				IDocumentContent content = Content as IDocumentContent;
				if(!DestroyOnClose) {
					Hide();
					return;
				}
				Destroyed = true;
				owner.documents.Remove(this);
				Hide();
				if(content != null) content.OnDestroy();
				if(View != null && !View.IsDisposed) View.Dispose();
				owner.OnDocumentClosed(this);
			}
		}

		readonly List<Document> documents = new List<Document>();
		readonly IDocumentHost host;
		Document active;

		public DocumentManagerService(IDocumentHost host) {
			if(host == null) throw new ArgumentNullException("host");
			this.host = host;
			host.SelectedPageChanged += (s, e) => {
				object page = host.SelectedPage;
				Document doc = documents.FirstOrDefault(d => d.Page != null && object.Equals(d.Page, page));
				if(doc != null) SetActive(doc);
			};
		}
		/// <summary>host: a control with a Pages/TabPages collection (tab form, tab pane, tab control), a plain control, or an IDocumentHost.</summary>
		public static DocumentManagerService Create(object host) {
			IDocumentHost documentHost = host as IDocumentHost ?? new ControlDocumentHost(host);
			return new DocumentManagerService(documentHost);
		}
		public IDocument CreateDocument(string documentType, object viewModel, object parameter, object parentViewModel) {
			Control view = ViewHelper.CreateView(documentType);
			object vm = ViewHelper.InitializeView(view, viewModel, parameter, parentViewModel);
			Document document = new Document(this, view, vm, documentType);
			IDocumentContent content = vm as IDocumentContent;
			if(content != null) content.DocumentOwner = this;
			documents.Add(document);
			return document;
		}
		public IEnumerable<IDocument> Documents { get { return documents.ToArray(); } }
		public IDocument ActiveDocument {
			get {
				object page = host.SelectedPage;
				Document doc = page == null ? null : documents.FirstOrDefault(d => d.Page != null && object.Equals(d.Page, page));
				if(doc != null) return doc;
				return active != null && documents.Contains(active) ? active : null;
			}
			set {
				if(value == null) {
					SetActive(null);
					return;
				}
				value.Show();
			}
		}
		public event EventHandler ActiveDocumentChanged;
		void SetActive(Document document) {
			if(active == document) return;
			active = document;
			EventHandler h = ActiveDocumentChanged;
			if(h != null) h(this, EventArgs.Empty);
		}
		void OnDocumentHidden(Document document) {
			if(active == document) SetActive(documents.LastOrDefault(d => d.Page != null && d != document));
		}
		void OnDocumentClosed(Document document) {
			if(active == document) SetActive(documents.LastOrDefault(d => d.Page != null));
		}
		public void Close(IDocumentContent documentContent, bool force = true) {
			Document doc = documents.FirstOrDefault(d => object.ReferenceEquals(d.Content, documentContent));
			if(doc != null) doc.Close(force);
		}
	}

	/// <summary>A document manager showing each view in its own modeless window.</summary>
	public partial class WindowedDocumentManagerService : IDocumentManagerService, IDocumentOwner {
		sealed class WindowDocument : ServiceDocument, IDocument {
			readonly WindowedDocumentManagerService owner;
			bool closingByService;
			bool modal;
			internal Form Form;
			public WindowDocument(WindowedDocumentManagerService owner, Control view, object content, string documentType) : base(view, content, documentType) {
				this.owner = owner;
				INotifyPropertyChanged npc = content as INotifyPropertyChanged;
				if(npc != null) npc.PropertyChanged += (s, e) => {
					if(!titleSet && e.PropertyName == "Title" && Form != null && !(View is Form)) Form.Text = Caption;
				};
			}
			protected override void OnTitleSet() {
				if(Form != null && !(View is Form)) Form.Text = Caption;
			}
			string Caption { get { return ViewHelper.Caption(Title, DocumentType); } }
			Form EnsureForm() {
				if(Form != null && !Form.IsDisposed) return Form;
				Form form = View as Form;
				if(form == null) {
					form = owner.formFactory != null ? owner.formFactory() : new Form();
					form.Text = Caption;
					form.StartPosition = FormStartPosition.CenterParent;
					form.ShowInTaskbar = false;
					Size size = View.Size;
					View.Dock = DockStyle.Fill;
					form.Controls.Add(View);
					form.ClientSize = new Size(Math.Max(size.Width, 200), Math.Max(size.Height, 100));
				}
				form.FormClosing += OnFormClosing;
				form.FormClosed += OnFormClosed;
				form.Activated += (s, e) => owner.SetActive(this);
				Form = form;
				return form;
			}
			void OnFormClosing(object sender, FormClosingEventArgs e) {
				if(closingByService) return;
				IDocumentContent content = Content as IDocumentContent;
				if(content != null) content.OnClose(e);
			}
			void OnFormClosed(object sender, FormClosedEventArgs e) {
				if(modal) {
					Form.FormClosing -= OnFormClosing;
					Form.FormClosed -= OnFormClosed;
					Form = null;
					return;
				}
				Form form = Form;
				Form = null;
				if(form != null) {
					form.FormClosing -= OnFormClosing;
					form.FormClosed -= OnFormClosed;
				}
				if(!DestroyOnClose && !(View is Form) && form != null) {
					form.Controls.Remove(View);
					if(!closingByService) owner.OnDocumentHidden(this);
					return;
				}
				Destroy();
			}
			void Destroy() {
				if(Destroyed) return;
				Destroyed = true;
				owner.documents.Remove(this);
				IDocumentContent content = Content as IDocumentContent;
				if(content != null) content.OnDestroy();
				if(View != null && !View.IsDisposed) View.Dispose();
				owner.OnDocumentHidden(this);
			}
			public void Show() {
				if(Destroyed) return;
				Form form = EnsureForm();
				IDialogForm dialogForm = View as IDialogForm;
				if(dialogForm != null && View is Form && !form.Visible) {
					// a view that is itself a dialog form is shown modally; it is destroyed when it returns
					owner.SetActive(this);
					modal = true;
					try {
						dialogForm.ShowDialog(ViewHelper.DefaultOwner(owner.owner), View, Caption, new[] { DialogResult.OK });
					}
					finally {
						modal = false;
					}
					if(Form == null || !Form.Visible) Destroy();
					return;
				}
				if(!form.Visible) {
					IWin32Window o = ViewHelper.DefaultOwner(owner.owner);
					if(o != null && !object.ReferenceEquals(o, form)) form.Show(o);
					else form.Show();
				}
				else form.Activate();
				owner.SetActive(this);
			}
			public void Hide() {
				if(Form != null) Form.Hide();
				owner.OnDocumentHidden(this);
			}
			public void Close(bool force = true) {
				if(Destroyed || CloseCancelled(force)) return;
				closingByService = true;
				try {
					if(Form != null && !Form.IsDisposed) {
						Form.Close();
						if(Form != null && !DestroyOnClose) return;
					}
					if(DestroyOnClose) Destroy();
					else Hide();
				}
				finally {
					closingByService = false;
				}
			}
		}

		readonly List<WindowDocument> documents = new List<WindowDocument>();
		readonly IWin32Window owner;
		readonly Func<Form> formFactory;
		WindowDocument active;
		public WindowedDocumentManagerService() : this(null, null) { }
		public WindowedDocumentManagerService(IWin32Window owner, Func<Form> formFactory) {
			this.owner = owner;
			this.formFactory = formFactory;
		}
		/// <summary>owner: the window the document windows belong to (null: the active form); formFactory: the window for views that are not forms.</summary>
		public static WindowedDocumentManagerService Create(IWin32Window owner = null, Func<Form> formFactory = null) {
			return new WindowedDocumentManagerService(owner, formFactory);
		}
		public IDocument CreateDocument(string documentType, object viewModel, object parameter, object parentViewModel) {
			Control view = ViewHelper.CreateView(documentType);
			object vm = ViewHelper.InitializeView(view, viewModel, parameter, parentViewModel);
			WindowDocument document = new WindowDocument(this, view, vm, documentType);
			IDocumentContent content = vm as IDocumentContent;
			if(content != null) content.DocumentOwner = this;
			documents.Add(document);
			return document;
		}
		public IEnumerable<IDocument> Documents { get { return documents.ToArray(); } }
		public IDocument ActiveDocument {
			get { return active != null && documents.Contains(active) ? active : null; }
			set {
				if(value == null) SetActive(null);
				else value.Show();
			}
		}
		public event EventHandler ActiveDocumentChanged;
		void SetActive(WindowDocument document) {
			if(active == document) return;
			active = document;
			EventHandler h = ActiveDocumentChanged;
			if(h != null) h(this, EventArgs.Empty);
		}
		void OnDocumentHidden(WindowDocument document) {
			if(active == document) SetActive(null);
		}
		public void Close(IDocumentContent documentContent, bool force = true) {
			WindowDocument doc = documents.FirstOrDefault(d => object.ReferenceEquals(d.Content, documentContent));
			if(doc != null) doc.Close(force);
		}
	}

	/// <summary>Runs actions later on the UI thread.</summary>
	public partial class DispatcherService : IDispatcherService {
		readonly SynchronizationContext context;
		readonly Control control;
		public DispatcherService() : this(null) { }
		public DispatcherService(Control control) {
			this.control = control;
			context = SynchronizationContext.Current;
		}
		public static DispatcherService Create() {
			return new DispatcherService(null);
		}
		public void BeginInvoke(Action action) {
			if(action == null) return;
			if(control != null && control.IsHandleCreated && !control.IsDisposed) {
				control.BeginInvoke(action);
				return;
			}
			if(context != null) {
				context.Post(x => action(), null);
				return;
			}
			Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated && !f.IsDisposed);
			if(form != null) form.BeginInvoke(action);
			else action();
		}
	}

	sealed class FileInfoWrapper : IFileInfo {
		readonly FileInfo info;
		public FileInfoWrapper(string fileName) { info = new FileInfo(fileName); }
		public string Name { get { return info.Name; } }
		public string DirectoryName { get { return info.DirectoryName; } }
		public bool Exists { get { return info.Exists; } }
		public long Length { get { return info.Exists ? info.Length : 0; } }
		public override string ToString() { return info.FullName; }
	}

	/// <summary>Wraps OpenFileDialog.</summary>
	public partial class OpenFileDialogService : IOpenFileDialogService {
		IFileInfo[] files = new IFileInfo[0];
		readonly IWin32Window owner;
		public OpenFileDialogService() : this(null) { }
		public OpenFileDialogService(IWin32Window owner) {
			this.owner = owner;
			Filter = string.Empty;
			Title = string.Empty;
			FilterIndex = 1;
		}
		public static OpenFileDialogService Create(IWin32Window owner = null) {
			return new OpenFileDialogService(owner);
		}
		public string Filter { get; set; }
		public string Title { get; set; }
		public bool Multiselect { get; set; }
		public int FilterIndex { get; set; }
		public IFileInfo File { get { return files.FirstOrDefault(); } }
		public IEnumerable<IFileInfo> Files { get { return files; } }
		public bool ShowDialog(string directoryName = null) {
			using(OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Filter = MatchAnyCase(Filter ?? string.Empty);
				dialog.Title = Title ?? string.Empty;
				dialog.Multiselect = Multiselect;
				dialog.FilterIndex = FilterIndex;
				if(!string.IsNullOrEmpty(directoryName)) dialog.InitialDirectory = directoryName;
				IWin32Window o = ViewHelper.DefaultOwner(owner);
				DialogResult result = o != null ? dialog.ShowDialog(o) : dialog.ShowDialog();
				if(result != DialogResult.OK) {
					files = new IFileInfo[0];
					return false;
				}
				FilterIndex = dialog.FilterIndex;
				files = (dialog.FileNames != null && dialog.FileNames.Length > 0 ? dialog.FileNames : new[] { dialog.FileName })
					.Select(x => (IFileInfo)new FileInfoWrapper(x)).ToArray();
				return true;
			}
		}
		/// <summary>
		/// Where file names are case-sensitive, each pattern ("*.PNG") is offered in lower and upper case too,
		/// so the dialog lists the files it lists on Windows.
		/// </summary>
		static string MatchAnyCase(string filter) {
			// On systems whose directory separator is not a backslash, this stub rewrites the
			// filter: every pattern in the odd-numbered parts gets lower- and upper-case copies,
			// so "Images|*.Png" becomes "Images|*.Png;*.png;*.PNG". The DevExpress
			// OpenFileDialogService passes Filter to the dialog unchanged. On Windows, or with an
			// empty filter, the stub also returns it unchanged.
			if(System.IO.Path.DirectorySeparatorChar == '\\' || filter.Length == 0) return filter;
			string[] parts = filter.Split('|');
			for(int i = 1; i < parts.Length; i += 2)
				parts[i] = string.Join(";", parts[i].Split(';').SelectMany(p => new[] { p, p.ToLowerInvariant(), p.ToUpperInvariant() }).Distinct());
			return string.Join("|", parts);
		}
	}

	/// <summary>Wraps FolderBrowserDialog.</summary>
	public partial class FolderBrowserDialogService : IFolderBrowserDialogService {
		readonly IWin32Window owner;
		public FolderBrowserDialogService() : this(null) { }
		public FolderBrowserDialogService(IWin32Window owner) {
			this.owner = owner;
		}
		public static FolderBrowserDialogService Create(IWin32Window owner = null) {
			return new FolderBrowserDialogService(owner);
		}
		public string StartPath { get; set; }
		public string ResultPath { get; private set; }
		public string Description { get; set; }
		public bool ShowDialog() {
			using(FolderBrowserDialog dialog = new FolderBrowserDialog()) {
				if(!string.IsNullOrEmpty(StartPath)) dialog.SelectedPath = StartPath;
				if(Description != null) dialog.Description = Description;
				IWin32Window o = ViewHelper.DefaultOwner(owner);
				DialogResult result = o != null ? dialog.ShowDialog(o) : dialog.ShowDialog();
				if(result != DialogResult.OK) return false;
				ResultPath = dialog.SelectedPath;
				return true;
			}
		}
	}

	/// <summary>Services used when none is registered anywhere in a view model's chain.</summary>
	static class DefaultServiceFactory {
		internal static object Create(Type type, string key) {
			if(type == typeof(IDialogService)) return DialogService.Create();
			if(type == typeof(IDocumentManagerService)) return WindowedDocumentManagerService.Create();
			if(type == typeof(IDispatcherService)) return DispatcherService.Create();
			if(type == typeof(IOpenFileDialogService)) return OpenFileDialogService.Create();
			if(type == typeof(IFolderBrowserDialogService)) return FolderBrowserDialogService.Create();
			return null;
		}
	}
}
