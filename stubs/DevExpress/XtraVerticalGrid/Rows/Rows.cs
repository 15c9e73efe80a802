// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid.Rows), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.ViewInfo;

namespace DevExpress.XtraVerticalGrid.Rows {
	/// <summary>What a row shows: the field it is bound to, its caption, its editor and its value.</summary>
	public partial class RowProperties {
		string caption;
		public RowProperties() { }
		public BaseRow Row { get; internal set; }
		public string FieldName { get; set; } = string.Empty;
		public string Caption { get { return caption ?? LastFieldNamePart(); } set { caption = value; } }
		public bool? ReadOnly { get; set; }
		public RepositoryItem RowEdit { get; set; }
		public PropertyDescriptor Descriptor { get; internal set; }
		public bool IsSourceReadOnly { get { return Descriptor != null && Descriptor.IsReadOnly; } }
		public object Value {
			get { return Row != null && Row.Grid != null ? Row.Grid.GetCellValue(Row, 0) : null; }
			set { if(Row != null && Row.Grid != null) Row.Grid.SetCellValue(Row, 0, value); }
		}
		string LastFieldNamePart() {
			if(string.IsNullOrEmpty(FieldName)) return string.Empty;
			int i = FieldName.LastIndexOf('.');
			return i < 0 ? FieldName : FieldName.Substring(i + 1);
		}
	}

	/// <summary>A row of a vertical grid: properties, child rows, expansion.</summary>
	public partial class BaseRow {
		RowProperties properties;
		VGridRows childRows;
		bool expanded = true;
		public BaseRow() {
			properties = CreateRowProperties();
			properties.Row = this;
			childRows = new VGridRows(this);
		}
		protected virtual RowProperties CreateRowProperties() { return new RowProperties(); }
		public RowProperties Properties { get { return properties; } }
		public VGridRows ChildRows { get { return childRows; } }
		public bool HasChildren { get { return childRows.Count > 0; } }
		public BaseRow ParentRow { get; internal set; }
		internal VGridRows OwnerRows { get; set; }
		public VGridControlBase Grid { get { return OwnerRows != null ? OwnerRows.Grid : null; } }
		public string Name { get; set; } = string.Empty;
		public object Tag { get; set; }
		public int Height { get; set; } = -1;
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public int Index { get { return OwnerRows != null ? OwnerRows.IndexOf(this) : -1; } }
		public int Level { get { int l = 0; for(var p = ParentRow; p != null; p = p.ParentRow) l++; return l; } }
		public bool IsSelected { get { return Grid != null && Grid.IsRowSelected(this); } }
		public bool Expanded {
			get { return expanded; }
			set {
				if(expanded == value) return;
				expanded = value;
				if(Grid != null) Grid.RaiseRowChanged(this, RowChangeTypeEnum.Expanded);
			}
		}
		protected internal virtual BaseRowViewInfo CreateViewInfo() { return new BaseRowViewInfo(this); }
		internal bool HasAsParent(BaseRow row) {
			for(var p = ParentRow; p != null; p = p.ParentRow) if(p == row) return true;
			return false;
		}
		public override string ToString() { return Properties.Caption; }
	}

	public partial class EditorRow : BaseRow {
		public EditorRow() { }
	}

	public partial class CategoryRow : BaseRow {
		public CategoryRow() { }
		public CategoryRow(string caption) : this() { Properties.Caption = caption; }
	}

	/// <summary>Editor row of a property grid.</summary>
	public partial class PGridEditorRow : EditorRow {
		public PGridEditorRow() { }
	}

	public partial class PGridTextEditorRow : PGridEditorRow {
		public PGridTextEditorRow() { }
	}

	/// <summary>Property grid row with its own editor and child rows.</summary>
	public partial class PGridCustomEditorRow : PGridEditorRow {
		public PGridCustomEditorRow() { }
	}

	/// <summary>The rows of a grid or the child rows of a row.</summary>
	public partial class VGridRows : IEnumerable<BaseRow>, IEnumerable {
		readonly List<BaseRow> list = new List<BaseRow>();
		VGridControlBase grid;
		public VGridRows(BaseRow parentRow) { ParentRow = parentRow; }
		public VGridRows(VGridControlBase grid) { this.grid = grid; }
		public BaseRow ParentRow { get; }
		public VGridControlBase Grid { get { return grid ?? (ParentRow != null ? ParentRow.Grid : null); } }
		public int Count { get { return list.Count; } }
		public BaseRow this[int index] { get { return list[index]; } }
		public int IndexOf(BaseRow row) { return list.IndexOf(row); }
		public bool Contains(BaseRow row) { return list.Contains(row); }
		public int Add(BaseRow row) { Insert(list.Count, row); return list.Count - 1; }
		public void Insert(int index, BaseRow row) {
			if(row == null) return;
			if(row.OwnerRows != null) row.OwnerRows.Remove(row);
			row.OwnerRows = this;
			row.ParentRow = ParentRow;
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), row);
			Changed(row, RowChangeTypeEnum.Add);
		}
		public void Remove(BaseRow row) {
			if(row == null || !list.Remove(row)) return;
			row.OwnerRows = null;
			row.ParentRow = null;
			Changed(row, RowChangeTypeEnum.Delete);
		}
		public void Clear() {
			foreach(var r in list.ToArray()) { r.OwnerRows = null; r.ParentRow = null; }
			list.Clear();
			Changed(null, RowChangeTypeEnum.Delete);
		}
		void Changed(BaseRow row, RowChangeTypeEnum kind) {
			var g = Grid;
			if(g != null) g.RaiseRowChanged(row, kind);
		}
		public IEnumerator<BaseRow> GetEnumerator() { return new List<BaseRow>(list).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>The editor a grid uses for every value of a given type.</summary>
	public partial class DefaultEditor {
		public DefaultEditor(Type editingType, RepositoryItem editor) { EditingType = editingType; Editor = editor; }
		public Type EditingType { get; set; }
		public RepositoryItem Editor { get; set; }
	}

	public partial class DefaultEditors : Collection<DefaultEditor> {
		public void AddRange(DefaultEditor[] editors) { foreach(var e in editors) Add(e); }
	}

	/// <summary>Something done to every row in turn by <see cref="VGridRowsIterator"/>.</summary>
	public abstract partial class RowOperation {
		public abstract void Execute(BaseRow row);
		public virtual bool CanContinueIteration(BaseRow row) { return true; }
		public virtual bool NeedsVisitChildren(BaseRow row) { return true; }
		public virtual void Init() { }
		public virtual void Release() { }
	}

	/// <summary>Walks the rows of a grid depth first, applying an operation.</summary>
	public partial class VGridRowsIterator {
		readonly VGridControlBase grid;
		public VGridRowsIterator(VGridControlBase grid) { this.grid = grid; }
		public void DoOperation(RowOperation op) {
			if(op == null) return;
			op.Init();
			Walk(grid.Rows, op);
			op.Release();
		}
		bool Walk(VGridRows rows, RowOperation op) {
			foreach(BaseRow row in rows) {
				if(!op.CanContinueIteration(row)) return false;
				op.Execute(row);
				if(!op.CanContinueIteration(row)) return false;
				if(row.HasChildren && op.NeedsVisitChildren(row)) {
					if(!Walk(row.ChildRows, op)) return false;
				}
			}
			return true;
		}
	}
}
