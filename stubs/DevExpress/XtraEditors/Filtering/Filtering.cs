// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Filtering), written from this program's calls.
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.Utils.Filtering;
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

	/// <summary>A filter value editor bound to a filtering context's member; the value is its EditValue.</summary>
	public partial class FilterUIEditorContainerEdit : BaseEdit {
		public FilterUIEditorContainerEdit() { }
		public override string EditorTypeName { get { return "FilterUIEditorContainerEdit"; } }
		public new RepositoryItemFilterUIEditorContainerEdit Properties { get { return base.Properties as RepositoryItemFilterUIEditorContainerEdit; } }
		protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemFilterUIEditorContainerEdit(); }
	}
}
