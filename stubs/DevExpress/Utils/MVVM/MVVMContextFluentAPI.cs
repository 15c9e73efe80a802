// Stand-in for the DevExpress control library (DevExpress.Utils.MVVM), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace DevExpress.Utils.MVVM {
	/// <summary>Typed bindings between the controls of a view and its view model.</summary>
	public partial class MVVMContextFluentAPI<TViewModel> {
		readonly MVVMContext context;
		internal MVVMContextFluentAPI(MVVMContext context) {
			this.context = context;
		}
		internal MVVMContext Context { get { return context; } }
		public TViewModel ViewModel { get { return context.GetViewModel<TViewModel>(); } }

		static Func<object, object> Wrap<TIn, TOut>(Func<TIn, TOut> f) {
			if(f == null) return null;
			return o => (object)f((TIn)BindingHelper.ConvertValue(o, typeof(TIn)));
		}

		// control property <-> view model path
		public void SetBinding<TTarget, TValue>(TTarget target, Expression<Func<TTarget, TValue>> targetPropertySelector, Expression<Func<TViewModel, TValue>> sourcePropertySelector)
			where TTarget : class {
			new PropertyBinding(context, target, targetPropertySelector, sourcePropertySelector, null, null, true);
		}
		public void SetBinding<TTarget, TTargetValue, TSourceValue>(TTarget target, Expression<Func<TTarget, TTargetValue>> targetPropertySelector, Expression<Func<TViewModel, TSourceValue>> sourcePropertySelector,
			Func<TSourceValue, TTargetValue> convert = null, Func<TTargetValue, TSourceValue> convertBack = null) where TTarget : class {
			new PropertyBinding(context, target, targetPropertySelector, sourcePropertySelector, Wrap(convert), Wrap(convertBack), true);
		}

		// commands
		public void BindCommand(object target, Expression<Action<TViewModel>> commandSelector) {
			new CommandBinding(context, target, null, commandSelector, null, null);
		}
		public KeyFluentAPI<TViewModel> WithKey(object target, Keys keys) {
			return new KeyFluentAPI<TViewModel>(this, target, keys);
		}
		public void EventToCommand(object source, string eventName, Expression<Action<TViewModel>> commandSelector) {
			new CommandBinding(context, source, null, commandSelector, eventName, null);
		}
		public void EventToCommand<TEventArgs>(object source, string eventName, Expression<Action<TViewModel>> commandSelector) {
			new CommandBinding(context, source, null, commandSelector, eventName, null);
		}
		public void EventToCommand<TEventArgs>(object source, string eventName, Expression<Action<TViewModel>> commandSelector, Func<TEventArgs, bool> eventFilter) {
			new CommandBinding(context, source, null, commandSelector, eventName, null, e => eventFilter == null || (e is TEventArgs && eventFilter((TEventArgs)e)));
		}
		public void EventToCommand<TEventArgs>(object source, string eventName, Expression<Action<TViewModel>> commandSelector, Func<TEventArgs, object> eventArgsToParameter) {
			new CommandBinding(context, source, null, commandSelector, eventName, eventArgsToParameter == null ? (Func<object, object>)null : e => e is TEventArgs ? eventArgsToParameter((TEventArgs)e) : null);
		}

		// events -> view model
		public EventFluentAPI<TViewModel, EventArgs> WithEvent(object source, string eventName) {
			return new EventFluentAPI<TViewModel, EventArgs>(this, source, eventName);
		}
		public EventFluentAPI<TViewModel, TEventArgs> WithEvent<TEventArgs>(object source, string eventName) {
			return new EventFluentAPI<TViewModel, TEventArgs>(this, source, eventName);
		}
		public EventFluentAPI<TViewModel, TTarget, TEventArgs> WithEvent<TTarget, TEventArgs>(TTarget source, string eventName) where TTarget : class {
			return new EventFluentAPI<TViewModel, TTarget, TEventArgs>(this, source, eventName);
		}

		// triggers and lists
		public void SetTrigger<TValue>(Expression<Func<TViewModel, TValue>> propertySelector, Action<TValue> triggerAction) {
			new TriggerBinding(context, propertySelector, v => triggerAction((TValue)BindingHelper.ConvertValue(v, typeof(TValue))));
		}
		public void SetObjectDataSourceBinding<TValue>(BindingSource bindingSource, Expression<Func<TViewModel, TValue>> propertySelector, Expression<Action<TViewModel>> updateCommandSelector = null) {
			// The updateCommandSelector argument is ignored in this stub, unlike the library,
			// which uses it as the command that updates data edited through the binding source.
			new DataSourceBinding(context, bindingSource, propertySelector);
		}
		/// <summary>A control that creates its own containers (IItemsControl): one container per list item.</summary>
		public void SetItemsSourceBinding<TContainer>(IItemsControl<TContainer> target, Expression<Func<TViewModel, IEnumerable>> itemsSourceSelector) {
			new ItemsBinding(context, itemsSourceSelector,
				item => target.CreateContainerForItem(item),
				(c, item) => target.PrepareContainerForItem((TContainer)c, item),
				(c, item) => target.ClearContainerForItem((TContainer)c, item),
				(c, item) => target.IsContainerForItem((TContainer)c, item),
				ContainerList<TContainer>(target), target is ISupportItemsSource<TContainer>);
		}
		public void SetItemsSourceBinding<TTarget, TContainer, TItem>(TTarget target, Expression<Func<TViewModel, IEnumerable<TItem>>> itemsSourceSelector, Func<TContainer, TItem, bool> match)
			where TTarget : class, IItemsControl<TContainer> {
			new ItemsBinding(context, itemsSourceSelector,
				item => target.CreateContainerForItem(item),
				(c, item) => target.PrepareContainerForItem((TContainer)c, item),
				(c, item) => target.ClearContainerForItem((TContainer)c, item),
				(c, item) => match != null && item is TItem ? match((TContainer)c, (TItem)item) : target.IsContainerForItem((TContainer)c, item),
				ContainerList<TContainer>(target), target is ISupportItemsSource<TContainer>);
		}
		/// <summary>Items of a control collection (combo box items, list box items) made from a view model list.</summary>
		public void SetItemsSourceBinding<TTarget, TContainer, TItem>(TTarget target, Func<TTarget, object> itemsSelector, Expression<Func<TViewModel, IEnumerable<TItem>>> itemsSourceSelector,
			Func<TContainer, TItem, bool> match, Func<TItem, TContainer> create, Action<TContainer> clear = null, Action<TContainer, TItem> update = null) where TTarget : class {
			new ItemsBinding(context, itemsSourceSelector,
				item => create((TItem)item),
				(c, item) => { if(update != null) update((TContainer)c, (TItem)item); },
				(c, item) => { if(clear != null) clear((TContainer)c); },
				(c, item) => c is TContainer && item is TItem && match((TContainer)c, (TItem)item),
				() => itemsSelector(target), true);
		}
		static Func<object> ContainerList<TContainer>(object target) {
			ISupportItemsSource<TContainer> support = target as ISupportItemsSource<TContainer>;
			if(support == null) return null;
			return () => {
				Expression<Func<IEnumerable<TContainer>>> selector = support.Selector;
				return selector == null ? null : (object)selector.Compile()();
			};
		}
	}

	/// <summary>WithKey(control, keys).KeyToCommand(x =&gt; x.Method()).</summary>
	public partial class KeyFluentAPI<TViewModel> {
		readonly MVVMContextFluentAPI<TViewModel> owner;
		readonly object target;
		readonly Keys keys;
		internal KeyFluentAPI(MVVMContextFluentAPI<TViewModel> owner, object target, Keys keys) {
			this.owner = owner;
			this.target = target;
			this.keys = keys;
		}
		public void KeyToCommand(Expression<Action<TViewModel>> commandSelector) {
			new CommandBinding(owner.Context, target, null, commandSelector, null, null, null, keys);
		}
	}

	/// <summary>WithEvent(control, "Event"): the event sets a view model property or runs a command.</summary>
	public partial class EventFluentAPI<TViewModel, TEventArgs> {
		internal readonly MVVMContextFluentAPI<TViewModel> Owner;
		internal readonly object Source;
		internal readonly string EventName;
		internal EventFluentAPI(MVVMContextFluentAPI<TViewModel> owner, object source, string eventName) {
			Owner = owner;
			Source = source;
			EventName = eventName;
		}
		internal static Func<object, object> Selector<TValue>(Func<TEventArgs, TValue> eventArgsToValue) {
			return e => (object)eventArgsToValue(e is TEventArgs ? (TEventArgs)e : default(TEventArgs));
		}
		public void SetBinding<TValue>(Expression<Func<TViewModel, TValue>> propertySelector, Func<TEventArgs, TValue> eventArgsToValue) {
			new EventBinding(Owner.Context, Source, EventName, propertySelector, Selector(eventArgsToValue), null);
		}
		public void EventToCommand(Expression<Action<TViewModel>> commandSelector) {
			new CommandBinding(Owner.Context, Source, null, commandSelector, EventName, null);
		}
	}
	public partial class EventFluentAPI<TViewModel, TTarget, TEventArgs> : EventFluentAPI<TViewModel, TEventArgs> where TTarget : class {
		internal EventFluentAPI(MVVMContextFluentAPI<TViewModel> owner, TTarget source, string eventName) : base(owner, source, eventName) {
		}
		public void SetBinding<TValue>(Expression<Func<TViewModel, TValue>> propertySelector, Func<TEventArgs, TValue> eventArgsToValue, Action<TTarget, TValue> updateTarget) {
			TTarget target = (TTarget)Source;
			new EventBinding(Owner.Context, Source, EventName, propertySelector, Selector(eventArgsToValue),
				updateTarget == null ? (Action<object>)null : v => updateTarget(target, (TValue)BindingHelper.ConvertValue(v, typeof(TValue))));
		}
	}
}
