// Stand-in for the DevExpress control library (DevExpress.Utils.MVVM), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;

namespace DevExpress.Utils.MVVM {
	/// <summary>
	/// Joins a view (ContainerControl) with its view model: creates the view model lazily from
	/// ViewModelType (or takes one injected by a service), holds the view's services and bindings.
	/// </summary>
	public partial class MVVMContext : Component, ISupportInitialize {
		static readonly ConditionalWeakTable<Control, MVVMContext> contexts = new ConditionalWeakTable<Control, MVVMContext>();
		readonly ServiceContainer services;
		readonly List<IDisposable> bindings = new List<IDisposable>();
		object viewModel;
		object pendingParentViewModel;
		bool hasPendingParent;
		ContainerControl containerControl;
		bool creatingViewModel;

		public MVVMContext() {
			services = new ServiceContainer(this);
			BindingExpressions = new BindingExpressionCollection(this);
			RegistrationExpressions = new RegistrationExpressionCollection(this);
		}
		public MVVMContext(IContainer container) : this() {
			if(container != null) container.Add(this);
		}

		public ContainerControl ContainerControl {
			get { return containerControl; }
			set {
				if(containerControl != null) contexts.Remove(containerControl);
				containerControl = value;
				if(value != null) {
					contexts.Remove(value);
					contexts.Add(value, this);
				}
			}
		}
		public Type ViewModelType { get; set; }
		/// <summary>
		/// This stub always returns false, unlike the library's MVVMContext, which reports true
		/// while the component is hosted in the Visual Studio designer.
		/// </summary>
		public bool IsDesignMode { get { return false; } }
		public BindingExpressionCollection BindingExpressions { get; private set; }
		public RegistrationExpressionCollection RegistrationExpressions { get; private set; }
		internal event EventHandler ViewModelChanged;

		public static MVVMContext FromControl(Control control) {
			MVVMContext context;
			if(control != null && contexts.TryGetValue(control, out context)) return context;
			return null;
		}

		/// <summary>The view model; created on first use from ViewModelType.</summary>
		public object ViewModel {
			get {
				if(viewModel == null && ViewModelType != null && !creatingViewModel && HasDefaultConstructor(ViewModelType)) {
					creatingViewModel = true;
					try {
						AttachViewModel(ViewModelSource.Create(ViewModelType));
					}
					finally {
						creatingViewModel = false;
					}
				}
				return viewModel;
			}
		}
		internal object ViewModelIfCreated { get { return viewModel; } }
		static bool HasDefaultConstructor(Type type) {
			return !type.IsAbstract && type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}
		public TViewModel GetViewModel<TViewModel>() {
			object vm = ViewModel;
			return vm is TViewModel ? (TViewModel)vm : default(TViewModel);
		}
		public void SetViewModel(Type viewModelType, object viewModel) {
			if(viewModelType != null) ViewModelType = viewModelType;
			if(object.ReferenceEquals(this.viewModel, viewModel)) return;
			AttachViewModel(viewModel);
		}
		void AttachViewModel(object vm) {
			ServiceContainer oldContainer = ServiceContainer.Of(viewModel);
			if(oldContainer != null && oldContainer.ContextContainer == services)
				oldContainer.ContextContainer = null;
			viewModel = vm;
			ServiceContainer container = ServiceContainer.Of(vm);
			if(container != null) container.ContextContainer = services;
			if(vm != null && hasPendingParent) {
				hasPendingParent = false;
				ISupportParentViewModel s = vm as ISupportParentViewModel;
				if(s != null) s.ParentViewModel = pendingParentViewModel;
				pendingParentViewModel = null;
			}
			EventHandler handler = ViewModelChanged;
			if(handler != null) handler(this, EventArgs.Empty);
		}

		public MVVMContextFluentAPI<TViewModel> OfType<TViewModel>() {
			return new MVVMContextFluentAPI<TViewModel>(this);
		}

		public void RegisterService(object service) {
			RegisterService(service, false);
		}
		public void RegisterService(object service, bool yieldToParent) {
			services.RegisterService(service, yieldToParent);
		}
		public void RegisterService(string key, object service) {
			RegisterService(key, service, false);
		}
		public void RegisterService(string key, object service, bool yieldToParent) {
			services.RegisterService(key, service, yieldToParent);
		}
		public TService GetService<TService>() where TService : class {
			return GetService<TService>(null);
		}
		public TService GetService<TService>(string key) where TService : class {
			object vm = ViewModel;
			ServiceContainer container = vm == null ? null : (ServiceContainer.Of(vm) ?? null);
			if(container != null) return container.GetService<TService>(key);
			TService result = key == null ? services.GetService<TService>() : services.GetService<TService>(key);
			return result;
		}
		/// <summary>Sets the parent view model of the view model of the control's context.</summary>
		public static void SetParentViewModel(Control control, object parentViewModel) {
			MVVMContext context = FromControl(control);
			if(context == null) {
				ISupportParentViewModel s = control as ISupportParentViewModel;
				if(s != null) s.ParentViewModel = parentViewModel;
				return;
			}
			object vm = context.ViewModel;
			if(vm == null) {
				context.pendingParentViewModel = parentViewModel;
				context.hasPendingParent = true;
				return;
			}
			ISupportParentViewModel support = vm as ISupportParentViewModel;
			if(support != null) support.ParentViewModel = parentViewModel;
		}
		/// <summary>The program shows its message boxes through its own service; nothing to register.</summary>
		public static void RegisterXtraMessageBoxService() {
		}

		internal void AddBinding(IDisposable binding) {
			bindings.Add(binding);
		}
		protected override void Dispose(bool disposing) {
			if(disposing) {
				foreach(IDisposable b in bindings.ToArray())
					b.Dispose();
				bindings.Clear();
				if(containerControl != null) contexts.Remove(containerControl);
			}
			base.Dispose(disposing);
		}
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A binding made in the designer: a command by method name on a control.</summary>
	public partial class BindingExpression {
		protected BindingExpression() { }
		public Type ViewModelType { get; protected set; }
		public string CommandName { get; protected set; }
		public object Target { get; protected set; }
		public static BindingExpression CreateCommandBinding(Type viewModelType, string commandName, object target) {
			return new BindingExpression() { ViewModelType = viewModelType, CommandName = commandName, Target = target };
		}
		internal virtual void Apply(MVVMContext context) {
			if(Target == null || string.IsNullOrEmpty(CommandName)) return;
			new CommandBinding(context, Target, CommandName, null, null, null, null, null, false);
		}
	}
	public partial class BindingExpressionCollection : IEnumerable<BindingExpression> {
		readonly MVVMContext context;
		readonly List<BindingExpression> items = new List<BindingExpression>();
		internal BindingExpressionCollection(MVVMContext context) {
			this.context = context;
		}
		public void Add(BindingExpression expression) {
			if(expression == null) return;
			items.Add(expression);
			expression.Apply(context);
		}
		public void AddRange(BindingExpression[] expressions) {
			if(expressions == null) return;
			foreach(BindingExpression e in expressions) Add(e);
		}
		public IEnumerator<BindingExpression> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}

	/// <summary>A service registration made in the designer.</summary>
	public partial class RegistrationExpression {
		protected RegistrationExpression() { }
		public string Key { get; protected set; }
		public bool YieldToParent { get; protected set; }
		internal Func<object> ServiceFactory { get; set; }
		public static RegistrationExpression RegisterDocumentManagerService(string key, bool yieldToParent, object documentHost) {
			return new RegistrationExpression() {
				Key = key, YieldToParent = yieldToParent,
				ServiceFactory = () => DevExpress.Utils.MVVM.Services.DocumentManagerService.Create(documentHost)
			};
		}
		internal void Apply(MVVMContext context) {
			object service = ServiceFactory();
			if(string.IsNullOrEmpty(Key)) context.RegisterService(service, YieldToParent);
			else context.RegisterService(Key, service, YieldToParent);
		}
	}
	public partial class RegistrationExpressionCollection : IEnumerable<RegistrationExpression> {
		readonly MVVMContext context;
		readonly List<RegistrationExpression> items = new List<RegistrationExpression>();
		internal RegistrationExpressionCollection(MVVMContext context) {
			this.context = context;
		}
		public void Add(RegistrationExpression expression) {
			if(expression == null) return;
			items.Add(expression);
			expression.Apply(context);
		}
		public void AddRange(RegistrationExpression[] expressions) {
			if(expressions == null) return;
			foreach(RegistrationExpression e in expressions) Add(e);
		}
		public IEnumerator<RegistrationExpression> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}

	/// <summary>A control that creates one container per item of a bound list.</summary>
	public partial interface IItemsControl<TContainer> {
		TContainer CreateContainerForItem(object item);
		void ClearContainerForItem(TContainer container, object item);
		bool IsContainerForItem(TContainer container, object item);
		void PrepareContainerForItem(TContainer container, object item);
	}
	/// <summary>Tells an items binding where the control keeps its containers.</summary>
	public partial interface ISupportItemsSource<TContainer> {
		Expression<Func<IEnumerable<TContainer>>> Selector { get; }
	}
}
