// Stand-in for the DevExpress control library (DevExpress.Utils.MVVM), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;

namespace DevExpress.Utils.MVVM {
	/// <summary>Reflection helpers shared by the bindings.</summary>
	static class BindingHelper {
		const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		sealed class Disposable : IDisposable {
			Action action;
			public Disposable(Action action) { this.action = action; }
			public void Dispose() {
				Action a = action;
				action = null;
				if(a != null) a();
			}
		}
		internal static IDisposable Empty { get { return new Disposable(null); } }
		internal static IDisposable Create(Action dispose) { return new Disposable(dispose); }

		internal static EventInfo FindEvent(object source, string eventName) {
			if(source == null || string.IsNullOrEmpty(eventName)) return null;
			for(Type t = source.GetType(); t != null; t = t.BaseType) {
				EventInfo e = t.GetEvent(eventName, InstanceMembers | BindingFlags.DeclaredOnly);
				if(e != null) return e;
			}
			return null;
		}
		/// <summary>Hooks a named event of any delegate type; the handler gets (sender, last argument).</summary>
		internal static IDisposable HookEvent(object source, string eventName, Action<object, object> handler) {
			EventInfo eventInfo = FindEvent(source, eventName);
			if(eventInfo == null) return Empty;
			Type handlerType = eventInfo.EventHandlerType;
			MethodInfo invoke = handlerType.GetMethod("Invoke");
			ParameterExpression[] parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			Expression sender = parameters.Length > 1 ? (Expression)Expression.Convert(parameters[0], typeof(object)) : Expression.Constant(source, typeof(object));
			Expression args = parameters.Length > 0 ? (Expression)Expression.Convert(parameters[parameters.Length - 1], typeof(object)) : Expression.Constant(null, typeof(object));
			Expression body = Expression.Invoke(Expression.Constant(handler), sender, args);
			if(invoke.ReturnType != typeof(void))
				body = Expression.Block(body, Expression.Default(invoke.ReturnType));
			Delegate d = Expression.Lambda(handlerType, body, parameters).Compile();
			MethodInfo add = eventInfo.GetAddMethod(true);
			MethodInfo remove = eventInfo.GetRemoveMethod(true);
			add.Invoke(source, new object[] { d });
			return Create(() => remove.Invoke(source, new object[] { d }));
		}
		internal static PropertyInfo FindProperty(Type type, string name) {
			for(Type t = type; t != null; t = t.BaseType) {
				PropertyInfo p = t.GetProperty(name, InstanceMembers | BindingFlags.DeclaredOnly);
				if(p != null && p.GetIndexParameters().Length == 0) return p;
			}
			return null;
		}
		internal static Type MemberType(MemberInfo member) {
			PropertyInfo p = member as PropertyInfo;
			return p != null ? p.PropertyType : ((FieldInfo)member).FieldType;
		}
		/// <summary>Reads a member by name on the runtime type (so overrides and proxies are honoured).</summary>
		internal static object GetMember(object instance, MemberInfo member) {
			if(instance == null) return null;
			PropertyInfo p = member as PropertyInfo;
			if(p != null) {
				PropertyInfo actual = FindProperty(instance.GetType(), p.Name) ?? p;
				MethodInfo getter = actual.GetGetMethod(true);
				return getter == null ? null : getter.Invoke(instance, null);
			}
			return ((FieldInfo)member).GetValue(instance);
		}
		internal static bool CanSetMember(object instance, MemberInfo member) {
			PropertyInfo p = member as PropertyInfo;
			if(p == null) return !((FieldInfo)member).IsInitOnly;
			PropertyInfo actual = instance == null ? p : (FindProperty(instance.GetType(), p.Name) ?? p);
			MethodInfo setter = actual.GetSetMethod(true) ?? p.GetSetMethod(true);
			return setter != null && (setter.IsPublic || setter.IsFamily || setter.IsFamilyOrAssembly || setter.IsAssembly);
		}
		internal static void SetMember(object instance, MemberInfo member, object value) {
			if(instance == null) return;
			PropertyInfo p = member as PropertyInfo;
			if(p != null) {
				PropertyInfo actual = FindProperty(instance.GetType(), p.Name) ?? p;
				MethodInfo setter = actual.GetSetMethod(true) ?? p.GetSetMethod(true);
				if(setter == null) return;
				Invoke(setter, instance, new object[] { ConvertValue(value, p.PropertyType) });
				return;
			}
			FieldInfo f = (FieldInfo)member;
			f.SetValue(instance, ConvertValue(value, f.FieldType));
		}
		internal static object Invoke(MethodInfo method, object instance, object[] args) {
			try {
				return method.Invoke(instance, args);
			}
			catch(TargetInvocationException e) {
				if(e.InnerException != null)
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
		internal static object DefaultOf(Type type) {
			return type != null && type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
		}
		/// <summary>Converts a value for a member of the given type (numbers, strings, enums, nullables).</summary>
		internal static object ConvertValue(object value, Type type) {
			if(type == null || type == typeof(object)) return value;
			if(value == null || value is DBNull) return DefaultOf(type);
			if(type.IsInstanceOfType(value)) return value;
			Type underlying = Nullable.GetUnderlyingType(type) ?? type;
			try {
				if(underlying.IsEnum) {
					if(value is string) return Enum.Parse(underlying, (string)value, true);
					return Enum.ToObject(underlying, Convert.ChangeType(value, Enum.GetUnderlyingType(underlying), CultureInfo.CurrentCulture));
				}
				if(underlying == typeof(string)) return Convert.ToString(value, CultureInfo.CurrentCulture);
				if(value is string && string.IsNullOrEmpty((string)value) && underlying.IsValueType)
					return DefaultOf(type);
				if(value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
					return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
				TypeConverter converter = TypeDescriptor.GetConverter(underlying);
				if(converter != null && converter.CanConvertFrom(value.GetType()))
					return converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
				converter = TypeDescriptor.GetConverter(value.GetType());
				if(converter != null && converter.CanConvertTo(underlying))
					return converter.ConvertTo(null, CultureInfo.CurrentCulture, value, underlying);
			}
			catch(FormatException) {
				return DefaultOf(type);
			}
			catch(InvalidCastException) {
				return DefaultOf(type);
			}
			catch(OverflowException) {
				return DefaultOf(type);
			}
			return value;
		}
		static Expression StripConvert(Expression e) {
			while(e != null && (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked || e.NodeType == ExpressionType.TypeAs))
				e = ((UnaryExpression)e).Operand;
			return e;
		}
		/// <summary>The member chain of x => x.A.B.C, or null when the body is something else.</summary>
		internal static MemberInfo[] GetMemberPath(LambdaExpression lambda) {
			List<MemberInfo> result = new List<MemberInfo>();
			Expression e = StripConvert(lambda.Body);
			while(e is MemberExpression) {
				MemberExpression m = (MemberExpression)e;
				result.Insert(0, m.Member);
				e = StripConvert(m.Expression);
			}
			if(e is ParameterExpression) return result.ToArray();
			return null;
		}
	}

	/// <summary>Watches a member path on a root object and reports a change of any link.</summary>
	sealed class PathObserver : IDisposable {
		readonly MemberInfo[] path;
		readonly Func<object, object> evaluator;
		readonly Action changed;
		object root;
		readonly List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>> subscriptions = new List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>>();

		public PathObserver(LambdaExpression expression, Action changed) {
			this.changed = changed;
			path = BindingHelper.GetMemberPath(expression);
			if(path == null) {
				Delegate compiled = expression.Compile();
				evaluator = x => compiled.DynamicInvoke(x);
			}
		}
		public Type ValueType { get { return path != null && path.Length > 0 ? BindingHelper.MemberType(path[path.Length - 1]) : null; } }
		public void SetRoot(object newRoot) {
			Unsubscribe();
			root = newRoot;
			Subscribe();
		}
		void Unsubscribe() {
			foreach(var s in subscriptions)
				s.Key.PropertyChanged -= s.Value;
			subscriptions.Clear();
		}
		void Subscribe() {
			if(root == null) return;
			if(path == null) {
				Watch(root, null);
				return;
			}
			object node = root;
			for(int i = 0; i < path.Length && node != null; i++) {
				Watch(node, path[i].Name);
				if(i < path.Length - 1)
					node = BindingHelper.GetMember(node, path[i]);
			}
		}
		void Watch(object node, string memberName) {
			INotifyPropertyChanged npc = node as INotifyPropertyChanged;
			if(npc == null) return;
			PropertyChangedEventHandler handler = (s, e) => {
				if(memberName == null || string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == memberName)
					OnLinkChanged();
			};
			npc.PropertyChanged += handler;
			subscriptions.Add(new KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>(npc, handler));
		}
		void OnLinkChanged() {
			if(path != null && path.Length > 1) {
				Unsubscribe();
				Subscribe();
			}
			changed();
		}
		public object GetValue() {
			if(root == null) return null;
			if(path == null) return evaluator(root);
			object node = root;
			for(int i = 0; i < path.Length; i++) {
				if(node == null) return null;
				node = BindingHelper.GetMember(node, path[i]);
			}
			return node;
		}
		object Owner() {
			if(root == null || path == null || path.Length == 0) return null;
			object node = root;
			for(int i = 0; i < path.Length - 1 && node != null; i++)
				node = BindingHelper.GetMember(node, path[i]);
			return node;
		}
		public bool CanSetValue {
			get {
				object owner = Owner();
				return owner != null && BindingHelper.CanSetMember(owner, path[path.Length - 1]);
			}
		}
		public void SetValue(object value) {
			object owner = Owner();
			if(owner == null || !BindingHelper.CanSetMember(owner, path[path.Length - 1])) return;
			object converted = BindingHelper.ConvertValue(value, ValueType);
			if(object.Equals(BindingHelper.GetMember(owner, path[path.Length - 1]), converted)) return;
			BindingHelper.SetMember(owner, path[path.Length - 1], converted);
		}
		public void Dispose() {
			Unsubscribe();
			root = null;
		}
	}

	/// <summary>A binding that follows the view model of its context (re-attaches when a service injects another one).</summary>
	abstract class ContextBinding : IDisposable {
		protected readonly MVVMContext Context;
		object attached;
		bool disposed;
		protected ContextBinding(MVVMContext context) {
			Context = context;
		}
		/// <summary>Fluent bindings create the view model; designer bindings wait until it is created or injected.</summary>
		protected void Start(bool createViewModel = true) {
			Context.ViewModelChanged += OnContextViewModelChanged;
			Context.AddBinding(this);
			Reattach(createViewModel ? Context.ViewModel : Context.ViewModelIfCreated);
		}
		void OnContextViewModelChanged(object sender, EventArgs e) {
			Reattach(Context.ViewModelIfCreated);
		}
		void Reattach(object vm) {
			if(disposed || object.ReferenceEquals(vm, attached)) return;
			if(attached != null) OnDetach(attached);
			attached = vm;
			if(vm != null) OnAttach(vm);
		}
		protected object ViewModel { get { return attached; } }
		protected abstract void OnAttach(object viewModel);
		protected abstract void OnDetach(object viewModel);
		public virtual void Dispose() {
			if(disposed) return;
			Context.ViewModelChanged -= OnContextViewModelChanged;
			if(attached != null) OnDetach(attached);
			attached = null;
			disposed = true;
		}
	}

	/// <summary>Control property &lt;-&gt; view model path.</summary>
	sealed class PropertyBinding : ContextBinding {
		readonly object target;
		readonly MemberInfo[] targetPath;
		readonly PathObserver source;
		readonly Func<object, object> convert;
		readonly Func<object, object> convertBack;
		readonly bool twoWay;
		IDisposable targetHook;
		bool updating;

		public PropertyBinding(MVVMContext context, object target, LambdaExpression targetProperty, LambdaExpression sourcePath,
			Func<object, object> convert, Func<object, object> convertBack, bool twoWay) : base(context) {
			this.target = target;
			this.targetPath = BindingHelper.GetMemberPath(targetProperty);
			this.convert = convert;
			this.convertBack = convertBack;
			this.twoWay = twoWay;
			source = new PathObserver(sourcePath, UpdateTarget);
			if(targetPath == null || targetPath.Length == 0)
				throw new ArgumentException("The target expression must name a property.");
			if(twoWay) HookTarget();
			Start();
		}
		object TargetOwner() {
			object node = target;
			for(int i = 0; i < targetPath.Length - 1 && node != null; i++)
				node = BindingHelper.GetMember(node, targetPath[i]);
			return node;
		}
		void HookTarget() {
			string name = targetPath[targetPath.Length - 1].Name;
			if(name == "Enabled" || name == "Visible" || name == "Visibility") return;
			object owner = TargetOwner();
			List<string> candidates = new List<string> { name + "Changed" };
			if(name.StartsWith("Selected", StringComparison.Ordinal))
				candidates.AddRange(new[] { "SelectedPageChanged", "SelectedIndexChanged", "SelectedValueChanged", "SelectedItemChanged" });
			if(name.StartsWith("Focused", StringComparison.Ordinal))
				candidates.AddRange(new[] { "FocusedRowChanged", "FocusedNodeChanged" });
			candidates.Add("EditValueChanged");
			string eventName = candidates.FirstOrDefault(x => BindingHelper.FindEvent(owner, x) != null);
			if(eventName != null)
				targetHook = BindingHelper.HookEvent(owner, eventName, (s, e) => UpdateSource());
		}
		protected override void OnAttach(object viewModel) {
			source.SetRoot(viewModel);
			UpdateTarget();
		}
		protected override void OnDetach(object viewModel) {
			source.SetRoot(null);
		}
		void UpdateTarget() {
			if(updating || ViewModel == null) return;
			object owner = TargetOwner();
			if(owner == null) return;
			MemberInfo member = targetPath[targetPath.Length - 1];
			object value = source.GetValue();
			value = convert != null ? convert(value) : BindingHelper.ConvertValue(value, BindingHelper.MemberType(member));
			updating = true;
			try {
				if(!object.Equals(BindingHelper.GetMember(owner, member), value))
					BindingHelper.SetMember(owner, member, value);
			}
			finally {
				updating = false;
			}
		}
		void UpdateSource() {
			if(updating || ViewModel == null || !source.CanSetValue) return;
			if(convert != null && convertBack == null) return;
			object owner = TargetOwner();
			if(owner == null) return;
			object value = BindingHelper.GetMember(owner, targetPath[targetPath.Length - 1]);
			if(convertBack != null) value = convertBack(value);
			updating = true;
			try {
				source.SetValue(value);
			}
			finally {
				updating = false;
			}
			// A value the view model changed while taking this one reaches the view too.
			if(!object.Equals(source.GetValue(), BindingHelper.ConvertValue(value, source.ValueType))) UpdateTarget();
		}
		public override void Dispose() {
			base.Dispose();
			if(targetHook != null) targetHook.Dispose();
			source.Dispose();
		}
	}

	/// <summary>Calls an action when a view model path changes.</summary>
	sealed class TriggerBinding : ContextBinding {
		readonly PathObserver source;
		readonly Action<object> action;
		public TriggerBinding(MVVMContext context, LambdaExpression sourcePath, Action<object> action) : base(context) {
			this.action = action;
			source = new PathObserver(sourcePath, () => { if(ViewModel != null) this.action(source.GetValue()); });
			Start();
		}
		protected override void OnAttach(object viewModel) { source.SetRoot(viewModel); }
		protected override void OnDetach(object viewModel) { source.SetRoot(null); }
		public override void Dispose() {
			base.Dispose();
			source.Dispose();
		}
	}

	/// <summary>An event of a control -&gt; view model path (and back through updateTarget).</summary>
	sealed class EventBinding : ContextBinding {
		readonly PathObserver source;
		readonly Func<object, object> selector;
		readonly Action<object> updateTarget;
		readonly IDisposable hook;
		bool updating;
		public EventBinding(MVVMContext context, object target, string eventName, LambdaExpression sourcePath, Func<object, object> selector, Action<object> updateTarget) : base(context) {
			this.selector = selector;
			this.updateTarget = updateTarget;
			source = new PathObserver(sourcePath, UpdateTarget);
			hook = BindingHelper.HookEvent(target, eventName, (s, e) => UpdateSource(e));
			Start();
		}
		void UpdateSource(object args) {
			if(updating || ViewModel == null) return;
			object value = selector(args);
			updating = true;
			try {
				source.SetValue(value);
			}
			finally {
				updating = false;
			}
		}
		void UpdateTarget() {
			if(updating || updateTarget == null || ViewModel == null) return;
			updating = true;
			try {
				updateTarget(source.GetValue());
			}
			finally {
				updating = false;
			}
		}
		protected override void OnAttach(object viewModel) {
			source.SetRoot(viewModel);
			UpdateTarget();
		}
		protected override void OnDetach(object viewModel) { source.SetRoot(null); }
		public override void Dispose() {
			base.Dispose();
			hook.Dispose();
			source.Dispose();
		}
	}

	/// <summary>BindingSource.DataSource &lt;- view model path.</summary>
	sealed class DataSourceBinding : ContextBinding {
		readonly BindingSource bindingSource;
		readonly PathObserver source;
		public DataSourceBinding(MVVMContext context, BindingSource bindingSource, LambdaExpression sourcePath) : base(context) {
			this.bindingSource = bindingSource;
			source = new PathObserver(sourcePath, Update);
			Start();
		}
		void Update() {
			if(ViewModel == null) return;
			object value = source.GetValue();
			if(!object.ReferenceEquals(bindingSource.DataSource, value)) {
				INotifyPropertyChanged old = bindingSource.DataSource as INotifyPropertyChanged;
				if(old != null) old.PropertyChanged -= OnDataSourcePropertyChanged;
				bindingSource.DataSource = value;
				INotifyPropertyChanged current = value as INotifyPropertyChanged;
				if(current != null) current.PropertyChanged += OnDataSourcePropertyChanged;
			}
			else
				bindingSource.ResetBindings(false);
		}
		// A changed property of the bound object refreshes the controls bound to the binding source.
		void OnDataSourcePropertyChanged(object sender, PropertyChangedEventArgs e) { bindingSource.ResetBindings(false); }
		protected override void OnAttach(object viewModel) {
			source.SetRoot(viewModel);
			Update();
		}
		protected override void OnDetach(object viewModel) { source.SetRoot(null); }
		public override void Dispose() {
			base.Dispose();
			source.Dispose();
		}
	}

	/// <summary>Keeps containers (control items) in step with a view model list.</summary>
	sealed class ItemsBinding : ContextBinding {
		readonly PathObserver source;
		readonly Func<object, object> createContainer;
		readonly Action<object, object> prepareContainer;
		readonly Action<object, object> clearContainer;
		readonly Func<object, object, bool> isContainerForItem;
		readonly Func<object> containerList;
		readonly List<KeyValuePair<object, object>> containers = new List<KeyValuePair<object, object>>();
		object list;
		bool ownsContainers;

		public ItemsBinding(MVVMContext context, LambdaExpression sourcePath, Func<object, object> createContainer, Action<object, object> prepareContainer,
			Action<object, object> clearContainer, Func<object, object, bool> isContainerForItem, Func<object> containerList, bool ownsContainers) : base(context) {
			this.createContainer = createContainer;
			this.prepareContainer = prepareContainer;
			this.clearContainer = clearContainer;
			this.isContainerForItem = isContainerForItem;
			this.containerList = containerList;
			this.ownsContainers = ownsContainers;
			source = new PathObserver(sourcePath, OnListReplaced);
			Start();
		}
		protected override void OnAttach(object viewModel) {
			source.SetRoot(viewModel);
			OnListReplaced();
		}
		protected override void OnDetach(object viewModel) {
			source.SetRoot(null);
			SetList(null);
		}
		void OnListReplaced() {
			SetList(ViewModel == null ? null : source.GetValue());
			Sync(null, true);
		}
		void SetList(object newList) {
			IBindingList oldBindingList = list as IBindingList;
			if(oldBindingList != null) oldBindingList.ListChanged -= OnListChanged;
			System.Collections.Specialized.INotifyCollectionChanged oldObservable = list as System.Collections.Specialized.INotifyCollectionChanged;
			if(oldObservable != null && oldBindingList == null) oldObservable.CollectionChanged -= OnCollectionChanged;
			list = newList;
			IBindingList bindingList = list as IBindingList;
			if(bindingList != null) bindingList.ListChanged += OnListChanged;
			System.Collections.Specialized.INotifyCollectionChanged observable = list as System.Collections.Specialized.INotifyCollectionChanged;
			if(observable != null && bindingList == null) observable.CollectionChanged += OnCollectionChanged;
		}
		void OnListChanged(object sender, ListChangedEventArgs e) {
			if(e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < ((IList)sender).Count) {
				object item = ((IList)sender)[e.NewIndex];
				Sync(item, false);
				return;
			}
			Sync(null, e.ListChangedType == ListChangedType.Reset);
		}
		void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			Sync(null, e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset);
		}
		int IndexOfContainerFor(object item) {
			for(int i = 0; i < containers.Count; i++)
				if(isContainerForItem(containers[i].Value, item)) return i;
			return -1;
		}
		/// <summary>Removes containers of gone items, creates missing ones; prepares the changed item, or all when prepareAll.</summary>
		void Sync(object changedItem, bool prepareAll) {
			List<object> items = list is IEnumerable ? ((IEnumerable)list).Cast<object>().ToList() : new List<object>();
			// remove containers of items that are gone
			for(int i = containers.Count - 1; i >= 0; i--) {
				KeyValuePair<object, object> pair = containers[i];
				if(items.Any(x => isContainerForItem(pair.Value, x))) continue;
				containers.RemoveAt(i);
				RemoveFromContainerList(pair.Value);
				clearContainer(pair.Value, pair.Key);
			}
			// create the missing ones, in list order, and prepare changed ones
			for(int index = 0; index < items.Count; index++) {
				object item = items[index];
				int i = IndexOfContainerFor(item);
				if(i < 0) {
					object container = createContainer(item);
					if(container == null) continue;
					containers.Add(new KeyValuePair<object, object>(item, container));
					AddToContainerList(container, index);
					prepareContainer(container, item);
				}
				else if(prepareAll || (changedItem != null && (object.ReferenceEquals(changedItem, item) || object.Equals(changedItem, item)))) {
					containers[i] = new KeyValuePair<object, object>(item, containers[i].Value);
					prepareContainer(containers[i].Value, item);
				}
			}
		}
		object TargetList() {
			return containerList == null ? null : containerList();
		}
		void AddToContainerList(object container, int index) {
			if(!ownsContainers) return;
			object target = TargetList();
			if(target == null) return;
			IList ilist = target as IList;
			if(ilist != null) {
				if(ilist.Contains(container)) return;
				if(index >= 0 && index < ilist.Count) ilist.Insert(index, container);
				else ilist.Add(container);
				return;
			}
			MethodInfo add = target.GetType().GetMethods().FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(container));
			if(add != null) add.Invoke(target, new object[] { container });
		}
		void RemoveFromContainerList(object container) {
			if(!ownsContainers) return;
			object target = TargetList();
			if(target == null) return;
			IList ilist = target as IList;
			if(ilist != null) {
				if(ilist.Contains(container)) ilist.Remove(container);
				return;
			}
			MethodInfo remove = target.GetType().GetMethods().FirstOrDefault(m => m.Name == "Remove" && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(container));
			if(remove != null) remove.Invoke(target, new object[] { container });
		}
		public override void Dispose() {
			base.Dispose();
			SetList(null);
			source.Dispose();
		}
	}

	/// <summary>A view model method run as a command from a control event or key, with its optional Can method.</summary>
	sealed class CommandBinding : ContextBinding {
		readonly object target;
		readonly string methodName;
		readonly LambdaExpression expression;
		readonly Func<object, object> parameterSelector;
		readonly Func<object, bool> filter;
		readonly bool updateEnabled;
		readonly IDisposable hook;
		MethodInfo method;
		MethodInfo canMethod;
		Action<string> commandChangedHandler;

		/// <summary>Bound by method name (designer) or by expression; trigger: null = ItemClick/Click, else the event name; keys for a key trigger.</summary>
		public CommandBinding(MVVMContext context, object target, string methodName, LambdaExpression expression, string eventName, Func<object, object> parameterSelector,
			Func<object, bool> filter = null, Keys? keys = null, bool createViewModel = true) : base(context) {
			this.target = target;
			this.expression = expression;
			this.methodName = expression != null ? MethodNameOf(expression) : methodName;
			this.parameterSelector = parameterSelector;
			this.filter = filter;
			if(keys.HasValue) {
				Keys k = keys.Value;
				hook = BindingHelper.HookEvent(target, "KeyDown", (s, e) => {
					KeyEventArgs ke = e as KeyEventArgs;
					if(ke == null || ke.KeyData != k) return;
					if(TryExecute(e)) {
						ke.Handled = true;
					}
				});
			}
			else {
				string name = eventName;
				if(name == null) {
					name = BindingHelper.FindEvent(target, "ItemClick") != null ? "ItemClick"
						: BindingHelper.FindEvent(target, "Click") != null ? "Click"
						: BindingHelper.FindEvent(target, "ButtonClick") != null ? "ButtonClick" : null;
					updateEnabled = true;
				}
				if(name != null)
					hook = BindingHelper.HookEvent(target, name, (s, e) => TryExecute(e));
				else
					hook = HookOwnerButtonClick(context, target) ?? BindingHelper.Empty;
			}
			Start(createViewModel);
		}
		/// <summary>A button of an editor (no events of its own): the editor in the view whose Properties.Buttons holds it raises ButtonClick with it.</summary>
		IDisposable HookOwnerButtonClick(MVVMContext context, object button) {
			Control owner = FindButtonOwner(context.ContainerControl, button);
			if(owner == null) return null;
			return BindingHelper.HookEvent(owner, "ButtonClick", (s, e) => {
				PropertyInfo p = e == null ? null : e.GetType().GetProperty("Button");
				if(p != null && object.ReferenceEquals(p.GetValue(e, null), button))
					TryExecute(e);
			});
		}
		static Control FindButtonOwner(Control root, object button) {
			if(root == null) return null;
			foreach(Control c in root.Controls) {
				PropertyInfo properties = BindingHelper.FindProperty(c.GetType(), "Properties");
				object props = properties == null ? null : properties.GetValue(c, null);
				PropertyInfo buttons = props == null ? null : BindingHelper.FindProperty(props.GetType(), "Buttons");
				IEnumerable list = buttons == null ? null : buttons.GetValue(props, null) as IEnumerable;
				if(list != null && list.Cast<object>().Any(b => object.ReferenceEquals(b, button))) return c;
				Control inner = FindButtonOwner(c, button);
				if(inner != null) return inner;
			}
			return null;
		}
		static string MethodNameOf(LambdaExpression expression) {
			MethodCallExpression call = expression.Body as MethodCallExpression;
			if(call == null) throw new ArgumentException("The command expression must call a view model method.");
			return call.Method.Name;
		}
		protected override void OnAttach(object viewModel) {
			ResolveMethods(viewModel.GetType());
			commandChangedHandler = name => { if(name == null || name == methodName) UpdateState(); };
			POCOHelper.SubscribeCommandChanged(viewModel, commandChangedHandler);
			UpdateState();
		}
		protected override void OnDetach(object viewModel) {
			POCOHelper.UnsubscribeCommandChanged(viewModel, commandChangedHandler);
		}
		void ResolveMethods(Type type) {
			method = null;
			canMethod = null;
			MethodCallExpression call = expression == null ? null : expression.Body as MethodCallExpression;
			if(call != null) {
				method = call.Method;
				if(method.DeclaringType != null && !method.DeclaringType.IsAssignableFrom(type))
					method = null;
			}
			if(method == null)
				method = FindMethod(type, methodName, -1);
			if(method == null) return;
			canMethod = FindMethod(type, "Can" + methodName, method.GetParameters().Length);
			if(canMethod != null && canMethod.ReturnType != typeof(bool)) canMethod = null;
		}
		static MethodInfo FindMethod(Type type, string name, int parameterCount) {
			MethodInfo best = null;
			for(Type t = type; t != null; t = t.BaseType) {
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if(m.Name != name || m.IsGenericMethodDefinition) continue;
					int count = m.GetParameters().Length;
					if(parameterCount >= 0) {
						if(count == parameterCount) return m;
						continue;
					}
					if(best == null || count < best.GetParameters().Length) best = m;
				}
				if(best != null) return best;
			}
			return best;
		}
		object[] Arguments(object eventArgs) {
			ParameterInfo[] ps = method.GetParameters();
			object[] args = new object[ps.Length];
			MethodCallExpression call = expression == null ? null : expression.Body as MethodCallExpression;
			for(int i = 0; i < ps.Length; i++) {
				object value = null;
				if(i == 0 && parameterSelector != null)
					value = parameterSelector(eventArgs);
				else if(call != null && i < call.Arguments.Count)
					value = EvaluateArgument(call.Arguments[i]);
				args[i] = BindingHelper.ConvertValue(value, ps[i].ParameterType);
			}
			return args;
		}
		static object EvaluateArgument(Expression a) {
			if(a is ConstantExpression) return ((ConstantExpression)a).Value;
			try {
				return Expression.Lambda<Func<object>>(Expression.Convert(a, typeof(object))).Compile()();
			}
			catch(InvalidOperationException) {
				return null;
			}
		}
		bool CanExecute(object[] args) {
			if(canMethod == null) return true;
			return (bool)BindingHelper.Invoke(canMethod, ViewModel, args);
		}
		bool TryExecute(object eventArgs) {
			object vm = ViewModel ?? Context.ViewModel;
			if(vm == null) return false;
			if(method == null) ResolveMethods(vm.GetType());
			if(method == null) return false;
			if(filter != null && !filter(eventArgs)) return false;
			object[] args = Arguments(eventArgs);
			if(!CanExecute(args)) return false;
			BindingHelper.Invoke(method, vm, args);
			// a command usually changes state: the other commands of this view model are asked again
			POCOHelper.RaiseCommandChanged(vm, null);
			return true;
		}
		void UpdateState() {
			if(!updateEnabled || method == null || ViewModel == null) return;
			PropertyInfo enabled = BindingHelper.FindProperty(target.GetType(), "Enabled");
			if(enabled == null || !enabled.CanWrite || enabled.PropertyType != typeof(bool)) return;
			bool can;
			try {
				can = CanExecute(Arguments(null));
			}
			catch(Exception) {
				return;
			}
			if((bool)enabled.GetValue(target, null) != can)
				enabled.SetValue(target, can, null);
		}
		public override void Dispose() {
			base.Dispose();
			hook.Dispose();
		}
	}
}
