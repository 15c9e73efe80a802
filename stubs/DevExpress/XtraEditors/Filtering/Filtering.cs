// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Filtering), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Filtering;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Filtering {
	/// <summary>A parameter a filter criterion may name.</summary>
	public partial interface IFilterParameter {
		string Name { get; }
		Type Type { get; }
	}

	/// <summary>Something that keeps filter parameters and may take new ones.</summary>
	public partial interface IFilterParametersOwner {
		IList<IFilterParameter> Parameters { get; }
		bool CanAddParameters { get; }
		void AddParameter(string name, Type type);
	}

	public partial class FilterUIEditorLookupOptions {
		public FilterUIEditorLookupOptions() { }
		public virtual DefaultBoolean ShowSearchControl { get; set; }
		public virtual int ItemCount { get; set; }
	}

	/// <summary>The settings of a filter UI editor: which lookup editor it shows and whether values combine as flags.</summary>
	public partial class RepositoryItemFilterUIEditorContainerEdit : RepositoryItem {
		public RepositoryItemFilterUIEditorContainerEdit() { }
		public override string EditorTypeName { get { return "FilterUIEditorContainerEdit"; } }
		public virtual LookupUIEditorType LookupUIEditorType { get; set; }
		public virtual bool UseFlags { get; set; }
		public virtual FilterUIEditorLookupOptions LookupOptions { get; } = new FilterUIEditorLookupOptions();
	}

	/// <summary>
	/// A filter value editor bound to a filtering context's member; the value is its EditValue. Its first child is a
	/// template holding a checked list of the member's values, which the context fills. Checking values sets EditValue
	/// (the one value, the checked flags combined, or an array of the values) and writes it to the context.
	/// </summary>
	public partial class FilterUIEditorContainerEdit : BaseEdit {
		CheckedListBoxControl list;
		bool radio, flags, syncing;
		public FilterUIEditorContainerEdit() { }
		public override string EditorTypeName { get { return "FilterUIEditorContainerEdit"; } }
		public new RepositoryItemFilterUIEditorContainerEdit Properties { get { return base.Properties as RepositoryItemFilterUIEditorContainerEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemFilterUIEditorContainerEdit(); }
		internal Control Template { get { return list == null ? null : list.Parent; } }
		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			Binding binding = DataBindings["EditValue"];
			FilteringUIContext context = binding == null ? null : binding.DataSource as FilteringUIContext;
			if(context != null) context.InitializeEditors();
		}
		/// <summary>Makes the template with an empty list, and a clear button on the accordion element that hosts the editor.</summary>
		internal void CreateTemplate() {
			list = new CheckedListBoxControl { Dock = DockStyle.Fill, CheckOnClick = true };
			list.ItemCheck += OnItemCheck;
			Panel template = new Panel { Dock = DockStyle.Fill };
			template.Controls.Add(list);
			Controls.Add(template);
			for(Control c = Parent; c != null; c = c.Parent) {
				AccordionControl accordion = c as AccordionControl;
				AccordionControlElement element = accordion == null ? null : accordion.GetElements().FirstOrDefault(x => x.ContentContainer == Parent);
				if(element == null) continue;
				AccordionContextButton clear = new AccordionContextButton { Caption = "Clear", ToolTip = "Clear the filter" };
				clear.Click += (s, e) => list.UnCheckAll();
				element.ContextButtons.Add(clear);
				break;
			}
		}
		/// <summary>Lists the values by their display text and makes the host ItemCount rows high (all the values by default).</summary>
		internal void SetValues(IEnumerable values, bool radio, bool flags) {
			this.radio = radio;
			this.flags = flags;
			foreach(object value in values) list.Items.Add(new FilterValueItem(value));
			int rows = Properties.LookupOptions.ItemCount > 0 ? Properties.LookupOptions.ItemCount : list.Items.Count;
			if(Parent != null) Parent.Height += rows * list.RowHeight + 2 - Height;
		}
		void OnItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
			if(syncing) return;
			syncing = true;
			try {
				if(radio && e.State == CheckState.Checked)
					for(int i = 0; i < list.Items.Count; i++) if(i != e.Index) list.SetItemChecked(i, false);
			}
			finally { syncing = false; }
			List<object> values = new List<object>();
			for(int i = 0; i < list.Items.Count; i++) if(list.GetItemChecked(i)) values.Add(((FilterValueItem)list.Items[i]).Value);
			if(values.Count == 0) EditValue = null;
			else if(flags) EditValue = Enum.ToObject(values[0].GetType(), values.Aggregate(0L, (all, v) => all | Convert.ToInt64(v)));
			else EditValue = values.Count == 1 ? values[0] : values.ToArray();
			Binding binding = DataBindings["EditValue"];
			if(binding != null) binding.WriteValue();
		}

		/// <summary>A value in the list, shown by its display text.</summary>
		sealed class FilterValueItem {
			public FilterValueItem(object value) { Value = value; }
			public object Value { get; }
			public override string ToString() { return EnumDisplayTextHelper.GetDisplayText(Value); }
		}
	}
}
