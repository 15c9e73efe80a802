// Stand-in for the DevExpress control library (DevExpress.Utils.Filtering), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;

namespace DevExpress.Utils.Filtering {
	public enum ValueSelectionMode { Default, SingleSelection }
	public enum FlagComparisonRule { Default, AnyFlagIsSetInValue }
	public enum LookupUIEditorType { Default, List }

	/// <summary>Marks a model property whose filter is a choice of enum values.</summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public partial class FilterEnumChoiceAttribute : Attribute {
		public FilterEnumChoiceAttribute() { }
		public FilterEnumChoiceAttribute(FlagComparisonRule flagComparisonRule) { FlagComparisonRule = flagComparisonRule; }
		public FlagComparisonRule FlagComparisonRule { get; set; }
		public ValueSelectionMode SelectionMode { get; set; }
	}

	/// <summary>Marks a model property whose filter is a choice of the values found in the data.</summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public partial class FilterLookupAttribute : Attribute {
		public FilterLookupAttribute() { UseBlanks = true; }
		public bool UseBlanks { get; set; }
		public ValueSelectionMode SelectionMode { get; set; }
	}

	/// <summary>
	/// Holds one filter value per filterable property of the items shown by its Client, so editors can bind to
	/// "PropertyName". The properties are the [Filter...] properties of the Client's item type, plus any name a
	/// control inside Control binds to on this context. Each change of a value filters the Client's rows by all the values.
	/// </summary>
	public partial class FilteringUIContext : Component, ISupportInitialize, ICustomTypeDescriptor {
		readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.Ordinal);
		public FilteringUIContext() { }
		public FilteringUIContext(IContainer container) : this() { if(container != null) container.Add(this); }
		public object Client { get; set; }
		public Control Control { get; set; }
		public Type ModelType { get; set; }
		public object this[string propertyName] {
			get { object value; return values.TryGetValue(propertyName, out value) ? value : null; }
			set {
				values[propertyName] = value;
				ApplyFilter();
				EventHandler handler = ValueChanged;
				if(handler != null) handler(this, EventArgs.Empty);
			}
		}
		public event EventHandler ValueChanged;
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		Type GetItemType() {
			if(ModelType != null) return ModelType;
			object client = Client;
			if(client == null) return null;
			foreach(string name in new[] { "GridControl", "DataSource" }) {
				PropertyInfo p = client.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
				if(p == null) continue;
				object value = p.GetValue(client, null);
				if(name == "GridControl" && value != null) {
					PropertyInfo ds = value.GetType().GetProperty("DataSource", BindingFlags.Instance | BindingFlags.Public);
					value = ds == null ? null : ds.GetValue(value, null);
				}
				if(value != null) {
					Type type = ListBindingHelper.GetListItemType(value);
					if(type != null && type != typeof(object)) return type;
				}
			}
			return null;
		}
		IEnumerable<string> GetFilterPropertyNames() {
			HashSet<string> names = new HashSet<string>(values.Keys);
			Type type = GetItemType();
			if(type != null) {
				foreach(PropertyInfo p in type.GetProperties(BindingFlags.Instance | BindingFlags.Public)) {
					if(Attribute.IsDefined(p, typeof(FilterEnumChoiceAttribute)) || Attribute.IsDefined(p, typeof(FilterLookupAttribute)))
						names.Add(p.Name);
				}
			}
			if(Control != null) CollectBoundNames(Control, names);
			return names;
		}
		/// <summary>
		/// Gives each filter editor bound to this context inside Control that has none yet a template listing the values of
		/// its member: the enum's values, or for a lookup the distinct values of the Client's rows. Once all templates are
		/// there, the Client decides for each whether one value at a time is chosen and customizes it; the values follow.
		/// </summary>
		internal void InitializeEditors() {
			WinExplorerView view = Client as WinExplorerView;
			Type type = GetItemType();
			if(view == null || type == null || Control == null) return;
			List<FilterUIEditorContainerEdit> created = new List<FilterUIEditorContainerEdit>();
			foreach(FilterUIEditorContainerEdit edit in FindEditors(Control)) {
				if(edit.Template != null || type.GetProperty(GetBoundName(edit)) == null) continue;
				edit.CreateTemplate();
				created.Add(edit);
			}
			foreach(FilterUIEditorContainerEdit edit in created) {
				PropertyInfo p = type.GetProperty(GetBoundName(edit));
				FilterEnumChoiceAttribute choice = (FilterEnumChoiceAttribute)Attribute.GetCustomAttribute(p, typeof(FilterEnumChoiceAttribute));
				FilterLookupAttribute lookup = (FilterLookupAttribute)Attribute.GetCustomAttribute(p, typeof(FilterLookupAttribute));
				ValueSelectionMode mode = choice != null ? choice.SelectionMode : lookup != null ? lookup.SelectionMode : ValueSelectionMode.Default;
				GridColumn column = view.Columns.ColumnByFieldName(p.Name);
				FilterPopupExcelEventArgs show = new FilterPopupExcelEventArgs(column, mode == ValueSelectionMode.SingleSelection);
				view.RaiseShowFilterPopupExcel(show);
				view.RaiseFilterPopupExcelCustomizeTemplate(new FilterPopupExcelCustomizeTemplateEventArgs(column, edit.Template));
				edit.SetValues(lookup != null ? GetRowValues(p, lookup.UseBlanks) : Enum.GetValues(p.PropertyType), show.IsRadioMode, IsFlags(p));
			}
		}
		IEnumerable<FilterUIEditorContainerEdit> FindEditors(Control control) {
			foreach(Control child in control.Controls) {
				FilterUIEditorContainerEdit edit = child as FilterUIEditorContainerEdit;
				if(edit != null && edit.DataBindings["EditValue"] != null && edit.DataBindings["EditValue"].DataSource == this) yield return edit;
				foreach(FilterUIEditorContainerEdit inner in FindEditors(child)) yield return inner;
			}
		}
		static string GetBoundName(Control edit) { return edit.DataBindings["EditValue"].BindingMemberInfo.BindingField; }
		List<object> GetRowValues(PropertyInfo p, bool useBlanks) {
			List<object> result = new List<object>();
			IEnumerable rows = ((ColumnView)Client).DataSource as IEnumerable;
			if(rows == null) return result;
			foreach(object row in rows) {
				object value = p.GetValue(row, null);
				if(value == null || (!useBlanks && Equals(value, string.Empty)) || result.Contains(value)) continue;
				result.Add(value);
			}
			result.Sort(Comparer.Default.Compare);
			return result;
		}
		static bool IsFlags(PropertyInfo p) {
			FilterEnumChoiceAttribute choice = (FilterEnumChoiceAttribute)Attribute.GetCustomAttribute(p, typeof(FilterEnumChoiceAttribute));
			return choice != null && choice.FlagComparisonRule == FlagComparisonRule.AnyFlagIsSetInValue;
		}
		/// <summary>The Client keeps the rows that fit every value: equal to it, one of an array of values, or, for flags, with any of its flags set.</summary>
		void ApplyFilter() {
			ColumnView view = Client as ColumnView;
			Type type = GetItemType();
			if(view == null || type == null) return;
			List<string> parts = new List<string>();
			foreach(KeyValuePair<string, object> pair in values) {
				PropertyInfo p = type.GetProperty(pair.Key);
				object[] array = pair.Value as object[];
				if(p == null) continue;
				if(IsFlags(p) && p.PropertyType.IsInstanceOfType(pair.Value)) {
					long mask = Convert.ToInt64(pair.Value), all = 0;
					foreach(object member in Enum.GetValues(p.PropertyType)) all |= Convert.ToInt64(member);
					List<object> set = new List<object>();
					for(long bits = 1; bits <= all; bits++) if((bits & mask) != 0 && (bits & ~all) == 0) set.Add(Enum.ToObject(p.PropertyType, bits));
					array = set.ToArray();
				}
				else if(p.PropertyType.IsInstanceOfType(pair.Value)) array = new[] { pair.Value };
				if(array != null && array.Length > 0)
					parts.Add("[" + p.Name + "] In (" + string.Join(", ", array.Select(v => "'" + v.ToString().Replace("'", "''") + "'")) + ")");
			}
			view.ActiveFilterString = string.Join(" And ", parts);
		}
		void CollectBoundNames(Control control, HashSet<string> names) {
			foreach(Binding binding in control.DataBindings) {
				if(binding.DataSource == this && !string.IsNullOrEmpty(binding.BindingMemberInfo.BindingField))
					names.Add(binding.BindingMemberInfo.BindingField);
			}
			foreach(Control child in control.Controls) CollectBoundNames(child, names);
		}

		sealed class ValuePropertyDescriptor : PropertyDescriptor {
			public ValuePropertyDescriptor(string name) : base(name, null) { }
			public override Type ComponentType { get { return typeof(FilteringUIContext); } }
			public override bool IsReadOnly { get { return false; } }
			public override Type PropertyType { get { return typeof(object); } }
			public override bool CanResetValue(object component) { return true; }
			public override object GetValue(object component) { return ((FilteringUIContext)component)[Name]; }
			public override void ResetValue(object component) { ((FilteringUIContext)component)[Name] = null; }
			public override void SetValue(object component, object value) { ((FilteringUIContext)component)[Name] = value; OnValueChanged(component, EventArgs.Empty); }
			public override bool ShouldSerializeValue(object component) { return false; }
		}
		PropertyDescriptorCollection GetPropertiesCore() {
			List<PropertyDescriptor> list = new List<PropertyDescriptor>();
			foreach(PropertyDescriptor pd in TypeDescriptor.GetProperties(this, true)) list.Add(pd);
			foreach(string name in GetFilterPropertyNames()) list.Add(new ValuePropertyDescriptor(name));
			return new PropertyDescriptorCollection(list.ToArray());
		}
		AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return GetPropertiesCore(); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) { return GetPropertiesCore(); }
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }
	}
}
