// Stand-in for the DevExpress control library (DevExpress.Mvvm), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace DevExpress.Mvvm {
	public enum MessageButton { OK, OKCancel, YesNoCancel, YesNo }
	// Yes (the accept result of YesNoCancel) is 3: the program compares against (MessageResult)3.
	public enum MessageResult { None = 0, OK = 1, Cancel = 2, Yes = 3, No = 4 }

	public partial interface ISupportParentViewModel {
		object ParentViewModel { get; set; }
	}
	public partial interface ISupportParameter {
		object Parameter { get; set; }
	}
	public partial interface ISupportServices {
		ServiceContainer ServiceContainer { get; }
	}
	public partial interface IDocumentOwner {
		void Close(IDocumentContent documentContent, bool force = true);
	}
	public partial interface IDocumentContent {
		IDocumentOwner DocumentOwner { get; set; }
		object Title { get; }
		void OnClose(CancelEventArgs e);
		void OnDestroy();
	}
	public partial interface IDocument {
		object Id { get; set; }
		object Content { get; }
		object Title { get; set; }
		bool DestroyOnClose { get; set; }
		void Show();
		void Hide();
		void Close(bool force = true);
	}
	public partial interface IDocumentManagerService {
		IDocument CreateDocument(string documentType, object viewModel, object parameter, object parentViewModel);
		IDocument ActiveDocument { get; set; }
		IEnumerable<IDocument> Documents { get; }
		event EventHandler ActiveDocumentChanged;
	}
	public static partial class DocumentManagerServiceExtensions {
		public static IDocument CreateDocument(this IDocumentManagerService service, string documentType, object viewModel) {
			return service.CreateDocument(documentType, viewModel, null, null);
		}
		public static IDocument CreateDocument(this IDocumentManagerService service, string documentType, object parameter, object parentViewModel) {
			return service.CreateDocument(documentType, null, parameter, parentViewModel);
		}
		public static IDocument FindDocumentById(this IDocumentManagerService service, object id) {
			return service.Documents.FirstOrDefault(x => object.Equals(x.Id, id));
		}
		public static IDocument FindDocumentByIdOrCreate(this IDocumentManagerService service, object id, Func<IDocumentManagerService, IDocument> createDocumentCallback) {
			IDocument document = service.FindDocumentById(id);
			if(document == null) {
				document = createDocumentCallback(service);
				document.Id = id;
			}
			return document;
		}
	}
	public partial interface IDialogService {
		MessageResult ShowDialog(MessageButton dialogButtons, string title, string documentType, object viewModel, object parameter, object parentViewModel);
	}
	public static partial class DialogServiceExtensions {
		public static MessageResult ShowDialog(this IDialogService service, MessageButton dialogButtons, string title, string documentType, object viewModel) {
			return service.ShowDialog(dialogButtons, title, documentType, viewModel, null, null);
		}
		public static MessageResult ShowDialog(this IDialogService service, MessageButton dialogButtons, string title, string documentType, object parameter, object parentViewModel) {
			return service.ShowDialog(dialogButtons, title, documentType, null, parameter, parentViewModel);
		}
	}
	public partial interface IDispatcherService {
		void BeginInvoke(Action action);
	}
	public partial interface IFileInfo {
		string Name { get; }
		string DirectoryName { get; }
		bool Exists { get; }
		long Length { get; }
	}
	public partial interface IOpenFileDialogService {
		string Filter { get; set; }
		string Title { get; set; }
		bool Multiselect { get; set; }
		int FilterIndex { get; set; }
		IFileInfo File { get; }
		IEnumerable<IFileInfo> Files { get; }
		bool ShowDialog(string directoryName = null);
	}
	public partial interface IFolderBrowserDialogService {
		string StartPath { get; set; }
		string ResultPath { get; }
		bool ShowDialog();
	}
	public static partial class FileInfoExtensions {
		public static string GetFullName(this IFileInfo fileInfo) {
			if(fileInfo == null) return null;
			return Path.Combine(fileInfo.DirectoryName ?? string.Empty, fileInfo.Name ?? string.Empty);
		}
	}
	public static partial class OpenFileDialogServiceExtensions {
		public static string GetFullFileName(this IOpenFileDialogService service) {
			return service.File == null ? string.Empty : service.File.GetFullName();
		}
	}

	/// <summary>Services by type (and optionally key), with a parent chain that ends at Default.</summary>
	public partial class ServiceContainer {
		sealed class Entry {
			public string Key;
			public object Service;
			public bool YieldToParent;
		}
		static ServiceContainer defaultContainer = new ServiceContainer(null);
		public static ServiceContainer Default {
			get { return defaultContainer; }
			set { defaultContainer = value ?? new ServiceContainer(null); }
		}
		readonly List<Entry> entries = new List<Entry>();
		public ServiceContainer(object owner) {
			Owner = owner;
		}
		public object Owner { get; private set; }
		/// <summary>Fixed parent; when null, ParentProvider (or Default) is used.</summary>
		public ServiceContainer ParentContainer { get; set; }
		internal Func<ServiceContainer> ParentProvider { get; set; }
		/// <summary>Services registered on a view (MVVMContext) that count as this container's own.</summary>
		internal ServiceContainer ContextContainer { get; set; }

		public void RegisterService(object service, bool yieldToParent = false) {
			RegisterService(null, service, yieldToParent);
		}
		public void RegisterService(string key, object service, bool yieldToParent = false) {
			if(service == null) throw new ArgumentNullException("service");
			entries.RemoveAll(x => x.Key == key && (object.ReferenceEquals(x.Service, service) || (key != null)));
			entries.Add(new Entry() { Key = key, Service = service, YieldToParent = yieldToParent });
		}
		public void UnregisterService(object service) {
			entries.RemoveAll(x => object.ReferenceEquals(x.Service, service));
		}
		public T GetService<T>() where T : class {
			return (T)GetService(typeof(T), null);
		}
		public T GetService<T>(string key) where T : class {
			return (T)GetService(typeof(T), key);
		}
		public object GetService(Type type, string key) {
			object result = Find(type, key, false, 0);
			if(result == null && key == null)
				result = Find(type, null, true, 0);
			if(result == null)
				result = DefaultServices.Get(type, key);
			return result;
		}
		internal ServiceContainer GetParent() {
			ServiceContainer parent = ParentContainer;
			if(parent == null && ParentProvider != null)
				parent = ParentProvider();
			if(parent == null && this != Default)
				parent = Default;
			return parent == this ? null : parent;
		}
		object FindLocal(Type type, string key, bool anyKey, out bool yieldToParent) {
			yieldToParent = false;
			for(int i = entries.Count - 1; i >= 0; i--) {
				Entry e = entries[i];
				if(!type.IsInstanceOfType(e.Service)) continue;
				if(!anyKey && e.Key != key) continue;
				yieldToParent = e.YieldToParent;
				return e.Service;
			}
			return null;
		}
		object Find(Type type, string key, bool anyKey, int depth) {
			if(depth > 64) return null;
			bool yield;
			object local = FindLocal(type, key, anyKey, out yield);
			if(local == null && ContextContainer != null && ContextContainer != this)
				local = ContextContainer.FindLocal(type, key, anyKey, out yield);
			if(local != null && !yield) return local;
			ServiceContainer parent = GetParent();
			object fromParent = parent == null ? null : parent.Find(type, key, anyKey, depth + 1);
			return fromParent ?? local;
		}
		/// <summary>The container of a view model: its own (POCO) one, or null.</summary>
		internal static ServiceContainer Of(object viewModel) {
			ISupportServices s = viewModel as ISupportServices;
			return s == null ? null : s.ServiceContainer;
		}
	}
	/// <summary>Default services used when nothing in the chain is registered (no registration exists for a view model created outside a view).</summary>
	internal static partial class DefaultServices {
		static readonly Dictionary<string, object> created = new Dictionary<string, object>();
		internal static object Get(Type type, string key) {
			if(!type.IsInterface) return null;
			string id = type.FullName + "|" + key;
			lock(created) {
				object service;
				if(!created.TryGetValue(id, out service)) {
					service = DevExpress.Utils.MVVM.Services.DefaultServiceFactory.Create(type, key);
					if(service != null)
						created[id] = service;
				}
				return service;
			}
		}
	}

	public static partial class ServiceContainerExtensions {
	}

	/// <summary>Messages by the static type argument, filtered by token (Equals; null only matches null).</summary>
	public partial class Messenger {
		sealed class Subscription {
			public object Recipient;
			public object Token;
			public Type MessageType;
			public Delegate Action;
		}
		static Messenger defaultMessenger = new Messenger();
		public static Messenger Default {
			get { return defaultMessenger; }
			set { defaultMessenger = value ?? new Messenger(); }
		}
		readonly List<Subscription> subscriptions = new List<Subscription>();
		public void Register<TMessage>(object recipient, Action<TMessage> action) {
			Register<TMessage>(recipient, null, action);
		}
		public void Register<TMessage>(object recipient, object token, Action<TMessage> action) {
			if(action == null) return;
			lock(subscriptions)
				subscriptions.Add(new Subscription() { Recipient = recipient, Token = token, MessageType = typeof(TMessage), Action = action });
		}
		public void Send<TMessage>(TMessage message) {
			Send<TMessage>(message, null);
		}
		public void Send<TMessage>(TMessage message, object token) {
			Subscription[] targets;
			lock(subscriptions)
				targets = subscriptions.Where(x => x.MessageType.IsAssignableFrom(typeof(TMessage)) && TokenMatches(x.Token, token)).ToArray();
			foreach(Subscription s in targets) {
				lock(subscriptions)
					if(!subscriptions.Contains(s)) continue;
				Action<TMessage> a = s.Action as Action<TMessage>;
				if(a != null)
					a(message);
				else
					s.Action.DynamicInvoke(message);
			}
		}
		static bool TokenMatches(object registered, object sent) {
			if(registered == null) return sent == null;
			return registered.Equals(sent);
		}
		public void Unregister<TMessage>(object recipient, object token, Action<TMessage> action) {
			lock(subscriptions)
				subscriptions.RemoveAll(x => object.ReferenceEquals(x.Recipient, recipient) && x.MessageType == typeof(TMessage)
					&& object.Equals(x.Token, token) && (action == null || object.Equals(x.Action, action)));
		}
	}

	public static partial class MessengerExtensions {
		public static void Send<TMessage>(this Messenger messenger, TMessage message, object token) {
			messenger.Send<TMessage>(message, token);
		}
	}

	public abstract partial class BindableBase : INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;
		protected bool SetProperty<T>(ref T storage, T value, Expression<Func<T>> expression) {
			return SetProperty(ref storage, value, GetPropertyName(expression));
		}
		protected bool SetProperty<T>(ref T storage, T value, string propertyName) {
			if(EqualityComparer<T>.Default.Equals(storage, value)) return false;
			storage = value;
			RaisePropertyChanged(propertyName);
			return true;
		}
		protected void RaisePropertyChanged(string propertyName) {
			PropertyChangedEventHandler handler = PropertyChanged;
			if(handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
		public static string GetPropertyName<T>(Expression<Func<T>> expression) {
			Expression body = expression.Body;
			if(body is UnaryExpression) body = ((UnaryExpression)body).Operand;
			MemberExpression member = body as MemberExpression;
			if(member == null) throw new ArgumentException("expression");
			return member.Member.Name;
		}
	}
}

namespace DevExpress.Mvvm.DataAnnotations {
	/// <summary>Marks a method as a command; commands are found by method name, so it is a marker only.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public partial class CommandAttribute : Attribute {
		public CommandAttribute() { }
	}
}
