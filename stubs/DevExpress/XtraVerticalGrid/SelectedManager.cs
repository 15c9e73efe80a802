// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid {
	/// <summary>One selected element: a record, a row and a cell.</summary>
	public partial class RowSelectInfo {
		public RowSelectInfo(int recordIndex, BaseRow row, int cellIndex) { RecordIndex = recordIndex; Row = row; CellIndex = cellIndex; }
		public int RecordIndex { get; }
		public BaseRow Row { get; }
		public int CellIndex { get; }
	}

	/// <summary>Keeps the set of selected rows of a grid.</summary>
	public partial interface ISelectedManager {
		bool IsElementSelected(int recordIndex, BaseRow row, int cellIndex);
		void AddElement(int recordIndex, BaseRow row, int cellIndex);
		void InvertSelected(RowSelectInfo info);
		void ClearElements();
	}

	/// <summary>Row selection kept in the grid's own selected row list.</summary>
	public partial class RowSelectedManager : ISelectedManager {
		public RowSelectedManager(VGridControlBase grid) { Grid = grid; }
		public VGridControlBase Grid { get; }
		public virtual bool IsElementSelected(int recordIndex, BaseRow row, int cellIndex) { return row != null && Grid.IsRowSelected(row); }
		public virtual void AddElement(int recordIndex, BaseRow row, int cellIndex) { Grid.AddSelectedRow(row); }
		public virtual void InvertSelected(RowSelectInfo info) {
			if(info == null || info.Row == null) return;
			if(Grid.IsRowSelected(info.Row)) Grid.RemoveSelectedRow(info.Row); else Grid.AddSelectedRow(info.Row);
		}
		public virtual void ClearElements() { Grid.ClearSelectedRows(); }
	}

	/// <summary>
	/// Turns mouse and key input into selection changes. The grid hands every mouse and key event to the
	/// state that matches the modifier keys held (none, Ctrl, Shift, Ctrl+Shift).
	/// </summary>
	public partial class SelectedManager {
		ISelectedManager manager;
		KeyState state;
		public SelectedManager(VGridControlBase grid) {
			Grid = grid;
			CreateStates();
			if(State == null) State = NormalState;
		}
		public VGridControlBase Grid { get; }
		public ISelectedManager Manager { get { return manager ?? (manager = CreateManager()); } }
		/// <summary>
		/// This stub always keeps row selection, whatever OptionsSelectionAndFocus.MultiSelectMode
		/// says. In DevExpress, CellSelect mode selects single cells instead.
		/// </summary>
		protected virtual ISelectedManager CreateManager() { return new RowSelectedManager(Grid); }
		protected virtual void CreateStates() {
			NormalState = new NoneKeyState(this);
			ControlState = new ControlKeyState(this);
			ShiftState = new ShiftKeyState(this);
			ControlShiftState = new ControlShiftKeyState(this);
			State = NormalState;
		}
		public KeyState NormalState { get; protected set; }
		public KeyState ControlState { get; protected set; }
		public KeyState ShiftState { get; protected set; }
		public KeyState ControlShiftState { get; protected set; }
		public KeyState State {
			get { return state; }
			set {
				if(state == value) return;
				state = value;
				if(state != null) state.Init();
			}
		}
		void UpdateState(Keys modifiers) {
			bool ctrl = (modifiers & Keys.Control) != 0, shift = (modifiers & Keys.Shift) != 0;
			var next = ctrl && shift ? ControlShiftState : ctrl ? ControlState : shift ? ShiftState : NormalState;
			if(next != null) State = next;
		}
		protected internal virtual void OnMouseDown(MouseEventArgs e) { UpdateState(Control.ModifierKeys); State?.MouseDown(e); }
		protected internal virtual void OnMouseUp(MouseEventArgs e) { UpdateState(Control.ModifierKeys); State?.MouseUp(e); }
		protected internal virtual void OnMouseMove(MouseEventArgs e) { State?.MouseMove(e); }
		protected internal virtual void OnKeyDown(KeyEventArgs e) { UpdateState(e.Modifiers); State?.KeyDown(e); }
		protected internal virtual void OnKeyUp(KeyEventArgs e) { UpdateState(e.Modifiers); State?.KeyUp(e); }
	}

	/// <summary>Selection behaviour while a given set of modifier keys is held.</summary>
	public partial class KeyState {
		static readonly List<Keys> navigationKeys = new List<Keys> { Keys.Up, Keys.Down, Keys.PageUp, Keys.PageDown, Keys.Home, Keys.End, Keys.Left, Keys.Right };
		public KeyState(SelectedManager manager) { Manager = manager; }
		public SelectedManager Manager { get; }
		protected VGridControlBase Grid { get { return Manager.Grid; } }
		public ICollection<Keys> NavigationKeys { get { return navigationKeys; } }
		public bool CanClearOldSelection { get; set; } = true;
		public virtual void Init() { }
		public virtual void KeyDown(KeyEventArgs e) {
			if(!NavigationKeys.Contains(e.KeyCode)) return;
			Manager.Manager.ClearElements();
			if(Grid.FocusedRow != null) Manager.Manager.AddElement(-1, Grid.FocusedRow, -1);
		}
		public virtual void KeyUp(KeyEventArgs e) { }
		public virtual void MouseDown(MouseEventArgs e) {
			var hit = Grid.CalcHitInfo(e.Location);
			if(hit.Row == null || hit.HitInfoType == HitInfoTypeEnum.Expanding) return;
			Manager.Manager.ClearElements();
			Manager.Manager.AddElement(-1, hit.Row, -1);
		}
		public virtual void MouseMove(MouseEventArgs e) { }
		public virtual void MouseUp(MouseEventArgs e) { }
	}

	public partial class NoneKeyState : KeyState {
		public NoneKeyState(SelectedManager manager) : base(manager) { }
	}

	public partial class ControlKeyState : KeyState {
		public ControlKeyState(SelectedManager manager) : base(manager) { }
		public override void KeyDown(KeyEventArgs e) { }
		public override void MouseDown(MouseEventArgs e) {
			var hit = Grid.CalcHitInfo(e.Location);
			if(hit.Row == null || hit.HitInfoType == HitInfoTypeEnum.Expanding) return;
			Manager.Manager.InvertSelected(new RowSelectInfo(-1, hit.Row, -1));
		}
	}

	public partial class ShiftKeyState : KeyState {
		BaseRow anchor;
		public ShiftKeyState(SelectedManager manager) : base(manager) { }
		public override void Init() { anchor = Grid.FocusedRow; }
		void SelectRange(BaseRow end) {
			var visible = Grid.VisibleRows;
			int a = anchor == null ? -1 : visible.IndexOf(anchor), b = visible.IndexOf(end);
			if(b < 0) return;
			if(a < 0) a = b;
			Manager.Manager.ClearElements();
			for(int i = Math.Min(a, b); i <= Math.Max(a, b); i++) Manager.Manager.AddElement(-1, visible[i], -1);
		}
		public override void KeyDown(KeyEventArgs e) { if(NavigationKeys.Contains(e.KeyCode) && Grid.FocusedRow != null) SelectRange(Grid.FocusedRow); }
		public override void MouseDown(MouseEventArgs e) {
			var hit = Grid.CalcHitInfo(e.Location);
			if(hit.Row == null || hit.HitInfoType == HitInfoTypeEnum.Expanding) return;
			SelectRange(hit.Row);
		}
	}

	public partial class ControlShiftKeyState : KeyState {
		public ControlShiftKeyState(SelectedManager manager) : base(manager) { }
		public override void KeyDown(KeyEventArgs e) { if(Grid.FocusedRow != null) Manager.Manager.AddElement(-1, Grid.FocusedRow, -1); }
		public override void MouseDown(MouseEventArgs e) {
			var hit = Grid.CalcHitInfo(e.Location);
			if(hit.Row != null && hit.HitInfoType != HitInfoTypeEnum.Expanding) Manager.Manager.AddElement(-1, hit.Row, -1);
		}
	}
}

