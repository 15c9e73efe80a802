/*
 * Customizes row selection in a DevExpress vertical grid. A SelectedManager subclass keeps a start
 * row and an end row, expands them into a contiguous range of visible rows, and commits that range
 * to the row selection manager. Four key-state classes decide, for plain, Ctrl, Shift and
 * Ctrl+Shift input, which of those steps run. The usual order is capture start, capture end,
 * ProcessCapture, then CommitCapture, and ResetCapture ends a plain or Ctrl mouse gesture. A
 * painter subclass suppresses the focus rectangle and fills editor backgrounds with the paint
 * appearance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Improved;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid.ViewInfo;
using DevExpress.XtraVerticalGrid.Internal;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid.Painters;
using DevExpress.XtraVerticalGrid.Rows;

namespace SkinEditor.View {
	public class CustomSelectedManager : SelectedManager {
		/// <summary>
		/// These are the two ends of the pending range, and ProcessCapture does nothing while
		/// either is null.
		/// </summary>
		internal BaseRow EndSelection;
		internal BaseRow StartSelection;

		/// <summary>
		/// capturedRange holds the rows built by the last ProcessCapture until CommitCapture
		/// applies them, and previousCapturedRange holds the last committed range so CommitCapture
		/// can tell whether anything changed.
		/// </summary>
		List<BaseRow> capturedRange = new List<BaseRow>();
		List<BaseRow> previousCapturedRange = new List<BaseRow>();

		public CustomSelectedManager(VGridControlBase grid) : base(grid) { }

		#region Setup Custom Selected Manger
		protected override ISelectedManager CreateManager() {
			return new CustomRowSelectedManager(Grid);
		}

		/// <summary>
		/// There is one state per modifier combination, and input starts in the plain state.
		/// </summary>
		protected override void CreateStates() {
			NormalState = new CustomNoneKeyState(this);
			ControlState = new CustomControlKeyState(this);
			ShiftState = new CustomShiftKeyState(this);
			ControlShiftState = new CustomControlShiftKeyState(this);

			State = NormalState;
		}

		#endregion

		#region Handle Row Selection

		/// <summary>
		/// Returns false only when the point is on a row that is already selected, which lets the
		/// Ctrl state toggle that row off instead of committing a range.
		/// </summary>
		internal bool CanClearSelection(Point location) {
			var hitInfo = Grid.CalcHitInfo(location);
			return (hitInfo.Row == null) || !Manager.IsElementSelected(-1, hitInfo.Row, -1);
		}

		internal void CaptureEndSelection() {
			EndSelection = Grid.FocusedRow;
		}

		/// <summary>
		/// Clicks on an expand button or outside any row leave EndSelection unchanged.
		/// </summary>
		internal void CaptureEndSelection(Point location) {
			var hitInfo = Grid.CalcHitInfo(location);
			if (hitInfo.Row != null && hitInfo.HitInfoType != HitInfoTypeEnum.Expanding)
				EndSelection = hitInfo.Row;
		}

		internal void CaptureStartSelection() {
			StartSelection = Grid.FocusedRow;
		}

		// called on mouse down
		internal void CaptureStartSelection(Point location) {
			var hitInfo = Grid.CalcHitInfo(location);
			if (hitInfo.Row != null && hitInfo.HitInfoType != HitInfoTypeEnum.Expanding)
				StartSelection = hitInfo.Row;
		}

		internal void Clear() {
			Manager.ClearElements();
			Update(false);
		}

		/// <summary>
		/// captureMutated is the symmetric difference of the new and previous ranges, so previous
		/// {A} and captured {A,B} gives {B} and a change. A single row is inverted rather than
		/// added, so committing the same single row twice toggles it back. The capture is emptied
		/// afterwards, so a later commit without ProcessCapture adds nothing.
		/// </summary>
		internal void CommitCapture() {
			var doUpdate = false;
			var captureMutated = capturedRange.Except(previousCapturedRange).Concat(previousCapturedRange.Except(capturedRange)).Count() > 0;

			previousCapturedRange.Clear();
			previousCapturedRange.AddRange(capturedRange);
			if (capturedRange.Count == 1)
				Manager.InvertSelected(new RowSelectInfo(-1, capturedRange[0], -1));
			else {
				foreach (var row in capturedRange) {
					Manager.AddElement(-1, row, -1);
				}
			}
			capturedRange.Clear();

			if (captureMutated)
				Update();
		}

		// is mouse pointer on [+] button
		internal bool InExpanding(Point location) {
			var hitInfo = Grid.CalcHitInfo(location);	
			return hitInfo.HitInfoType == HitInfoTypeEnum.Expanding;
		}

		/// <summary>
		/// Emptying previousCapturedRange makes the next non-empty commit count as a change.
		/// </summary>
		internal void InvertSelected() {
			previousCapturedRange.Clear();
			if (Grid.FocusedRow != null)
				Manager.InvertSelected(new RowSelectInfo(-1, Grid.FocusedRow, -1));
		}

		internal void InvertSelected(Point location) {
			previousCapturedRange.Clear();
			var hitInfo = Grid.CalcHitInfo(location);
			if (hitInfo.Row != null)
				Manager.InvertSelected(new RowSelectInfo(-1, hitInfo.Row, -1));
		}

		/// <summary>
		/// Both rows must appear in RowsViewInfo, the laid-out rows, or the range stays empty. Ends
		/// are ordered by screen Y, so with the start at index 5, Y=100, and the end at index 2,
		/// Y=40, the indices swap and rows 2 to 5 are captured.
		/// </summary>
		internal void ProcessCapture() {
			if (StartSelection == null || EndSelection == null)
				return;

			capturedRange.Clear();

			BaseRowViewInfo start = null;
			BaseRowViewInfo end = null;

			foreach (BaseRowViewInfo info in Grid.ViewInfo.RowsViewInfo) {
				if (info.Row == StartSelection)
					start = info;
				if (info.Row == EndSelection)
					end = info;

				if (start != null && end != null)
					break;
			}

			if (start == null || end == null)
				return;

			var iterStart = Grid.VisibleRows.IndexOf(StartSelection);
			var iterEnd = Grid.VisibleRows.IndexOf(EndSelection);

			if (start.RowRect.Y > end.RowRect.Y) {
				var temp = iterStart;
				iterStart = iterEnd;
				iterEnd = temp;
			}

			for (int i = iterStart; i <= iterEnd; i++) {
				capturedRange.Add(Grid.VisibleRows[i]);
			}
		}

		internal void ResetCapture() {
			StartSelection = null;
			EndSelection = null;
		}

		/// <summary>
		/// Clear passes false, so clearing alone raises no SelectedRowsChanged. Marking the view
		/// info not ready and invalidating forces a repaint with the new selection.
		/// </summary>
		internal void Update(bool raiseSelectedRowsChanged = true) {
			if(raiseSelectedRowsChanged)
				(Grid as SkinPropertyGridControl).RaiseSelectedRowsChanged();
			Grid.ViewInfo.IsReady = false;
			Grid.Invalidate();
		}
		#endregion
	}

	class CustomNoneKeyState : NoneKeyState {
		public CustomNoneKeyState(SelectedManager manager) : base(manager) { }
		CustomSelectedManager CustomManager { get { return Manager as CustomSelectedManager; } }

		public override void Init() { }

		/// <summary>
		/// A navigation key replaces the whole selection with the focused row.
		/// </summary>
		public override void KeyDown(KeyEventArgs e) {
			if (!NavigationKeys.Contains(e.KeyCode))
				return;
			CustomManager.Clear();
			CustomManager.CaptureStartSelection();
			CustomManager.CaptureEndSelection();
			CustomManager.ProcessCapture();
			CustomManager.CommitCapture();
		}

		public override void KeyUp(KeyEventArgs e) { }

		/// <summary>
		/// A click on empty space or an unselected row clears the selection and commits the clicked
		/// row at once. A click on an already selected row keeps the selection until MouseUp.
		/// </summary>
		public override void MouseDown(MouseEventArgs e) {
			if (CustomManager.InExpanding(e.Location))
				return;

			CustomManager.CaptureStartSelection(e.Location);
			CustomManager.CaptureEndSelection(e.Location);
			CustomManager.ProcessCapture();
			
			if (CustomManager.CanClearSelection(e.Location)) {
				CustomManager.Clear();
				CustomManager.CommitCapture();
			}
		}

		public override void MouseMove(MouseEventArgs e) { }

		/// <summary>
		/// Replaces the selection with the captured range, then drops both anchors so a later Shift
		/// gesture re-anchors at the focused row.
		/// </summary>
		public override void MouseUp(MouseEventArgs e) {
			if (CustomManager.InExpanding(e.Location))
				return;

			CustomManager.Clear();
			CustomManager.ProcessCapture();
			CustomManager.CommitCapture();
			CustomManager.ResetCapture();
		}
	}
	class CustomControlKeyState : ControlKeyState {
		public CustomControlKeyState(SelectedManager manager) : base(manager) { }
		CustomSelectedManager CustomManager { get { return Manager as CustomSelectedManager; } }

		public override void Init() { }

		/// <summary>
		/// Navigation keys keep the selection, and Space toggles the focused row.
		/// </summary>
		public override void KeyDown(KeyEventArgs e) {
			if (NavigationKeys.Contains(e.KeyCode))
				return;
			if (e.KeyCode == Keys.Space) {
				CustomManager.InvertSelected();
				CustomManager.Update();
			}
		}

		public override void KeyUp(KeyEventArgs e) {
			if (!NavigationKeys.Contains(e.KeyCode))
				return;
		}

		/// <summary>
		/// An unselected row goes through CommitCapture, where the single-row inversion selects it.
		/// A selected row is inverted off directly.
		/// </summary>
		public override void MouseDown(MouseEventArgs e) {
			if (CustomManager.InExpanding(e.Location))
				return;
			CustomManager.CaptureStartSelection(e.Location);
			CustomManager.CaptureEndSelection(e.Location);
			CustomManager.ProcessCapture();

			// create selection using a captured row range
			if (CustomManager.CanClearSelection(e.Location)) {
				CustomManager.CommitCapture();
				return;
			}
			// invert the selection of the clicked row
			CustomManager.InvertSelected(e.Location);
		}

		public override void MouseMove(MouseEventArgs e) { }

		/// <summary>
		/// A release over a selected row commits the pending capture.
		/// </summary>
		public override void MouseUp(MouseEventArgs e) {
			if (CustomManager.InExpanding(e.Location))
				return;
			if (CustomManager.CanClearSelection(e.Location)) {
				// the control button has been released without
				// the mouse being moved, we need to update the
				// current selection manually .
				CustomManager.Update();
			}
			else {
				CustomManager.CommitCapture();
			}

			CustomManager.ResetCapture();
		}
	}
	class CustomShiftKeyState : ShiftKeyState {
		public CustomShiftKeyState(SelectedManager manager) : base(manager) { }
		CustomSelectedManager CustomManager { get { return Manager as CustomSelectedManager; } }

		/// <summary>
		/// An anchor left by earlier keyboard navigation is kept. Otherwise the focused row becomes
		/// the anchor.
		/// </summary>
		public override void Init() {
			CanClearOldSelection = CustomManager.StartSelection != null;
			if (CanClearOldSelection)
				return;
			CustomManager.CaptureStartSelection();
		}

		/// <summary>
		/// Any key extends from the anchor to the focused row and replaces the selection.
		/// </summary>
		public override void KeyDown(KeyEventArgs e) {
			CustomManager.CaptureEndSelection();
			CustomManager.Clear();
			CustomManager.ProcessCapture();
			CustomManager.CommitCapture();
		}

		public override void KeyUp(KeyEventArgs e) { }

		/// <summary>
		/// Clicking extends from the anchor to the clicked row, replacing the selection.
		/// </summary>
		public override void MouseDown(MouseEventArgs e) {
			if (CustomManager.InExpanding(e.Location))
				return;

			CustomManager.CaptureEndSelection(e.Location);
			CustomManager.Clear();
			CustomManager.ProcessCapture();

			CustomManager.CommitCapture();
		}

		public override void MouseMove(MouseEventArgs e) { }
		public override void MouseUp(MouseEventArgs e) { }
	}
	class CustomControlShiftKeyState : ControlShiftKeyState {
		public CustomControlShiftKeyState(SelectedManager manager) : base(manager) { }
		CustomSelectedManager CustomManager { get { return Manager as CustomSelectedManager; } }

		/// <summary>
		/// The anchor is always reset to the focused row.
		/// </summary>
		public override void Init() {
			CustomManager.CaptureStartSelection();
		}

		/// <summary>
		/// Unlike Shift, nothing is cleared, so the range is added to the existing selection, and a
		/// one-row range toggles.
		/// </summary>
		public override void KeyDown(KeyEventArgs e) {
			CustomManager.CaptureEndSelection();
			CustomManager.ProcessCapture();
			CustomManager.CommitCapture();
		}

		public override void KeyUp(KeyEventArgs e) { }

		/// <summary>
		/// Adds the rows from the anchor to the clicked row, keeping existing selection.
		/// </summary>
		public override void MouseDown(MouseEventArgs e) {
			if (CustomManager.InExpanding(e.Location))
				return;

			CustomManager.CaptureEndSelection(e.Location);
			CustomManager.ProcessCapture();
			CustomManager.CommitCapture();
		}

		public override void MouseMove(MouseEventArgs e) { }
		public override void MouseUp(MouseEventArgs e) { }
	}

	class VGridPainterEx : VGridPainter {
		SkinPropertyGridControl owner;
		public VGridPainterEx(SkinPropertyGridControl owner, PaintEventHelper args) : base(args) {
			this.owner = owner;
		}
		/// <summary>
		/// Leaving this empty suppresses the focus rectangle on row headers.
		/// </summary>
		protected override void DrawFocusRect(CustomDrawRowHeaderCellEventArgs e) { }
		//this function will allow for custom back colors
		protected override void DrawBackground(BaseEditViewInfo bvi) {
			// Editors whose background is not to be filled are left alone; otherwise the cell
			// bounds are filled with the paint appearance so selection colors show.
			if (!bvi.FillBackground) return;
			Rectangle rec = new Rectangle(0, EventHelper.DrawnCell.Bounds.Y, EventHelper.DrawnCell.Bounds.Width + EventHelper.DrawnCell.Bounds.X, EventHelper.DrawnCell.Bounds.Height);
			bvi.PaintAppearance.FillRectangle(DrawInfo.Cache, EventHelper.DrawnCell.Bounds);
		}
	}
}
