// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Filtering.Controls), written from this program's calls.
using System;
using System.Collections;

namespace DevExpress.XtraEditors.Filtering.Controls {
	/// <summary>The check states of the tree's nodes, addressed by node index.</summary>
	public partial class DatesHashTree {
		readonly DatesFilterTreeControl owner;
		public DatesHashTree(DatesFilterTreeControl owner) { this.owner = owner; }
		/// <summary>Checks an unchecked node and unchecks a checked one.</summary>
		public virtual void Toggle(int index) { owner.ToggleItem(index); }
	}

	/// <summary>A tree of dates to check; here a checked list of the data source's dates.</summary>
	public partial class DatesFilterTreeControl : CheckedListBoxControl {
		object dataSource;
		public DatesFilterTreeControl() { HashTree = new DatesHashTree(this); }
		public virtual DatesHashTree HashTree { get; private set; }
		/// <summary>The dates (any enumerable); each date becomes a node.</summary>
		public new virtual object DataSource {
			get { return dataSource; }
			set {
				dataSource = value;
				BeginUpdate();
				try {
					Items.Clear();
					IEnumerable dates = value as IEnumerable;
					if(dates != null && !(value is string)) foreach(object o in dates) if(o is DateTime) Items.Add(o);
				}
				finally { EndUpdate(); }
				OnResetItemsCheck();
			}
		}
	}
}
