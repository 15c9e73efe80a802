/*
 * Dialog controls derived from DevExpress editors that take the skin font and fixed styling in
 * their constructors, so a dialog gets the styling just by creating them. The file also holds a
 * helper that draws a check box in one grid column header. GridViewColumnHeaderExtender hooks a
 * GridView through View: CustomDrawColumnHeader paints the box and MouseDown toggles it. Both read
 * the single isChecked state. Changing Checked repaints that header and raises
 * ColumnCheckedChanged. Nothing is drawn or toggled until gridColumnToDrawIn is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SkinEditor.Common;

namespace SkinEditor.View.Common {
    /// <summary>
    /// Check box of the editor's dialogs with the skin font.
    /// </summary>
    public class SkinCheckEdit : CheckEdit {
        public SkinCheckEdit() {
            SkinAppearance.ApplyFont(Properties.Appearance);
        }
    }

    /// <summary>
    /// Grey wrapped description text under a dialog field.
    /// </summary>
    public class SkinLabelDescription : LabelControl {
        public SkinLabelDescription() {
            // Vertical auto-size keeps the label's width and grows its height to fit the wrapped
            // text.
            AutoSizeMode = LabelAutoSizeMode.Vertical;
            Appearance.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
            // A DevExpress appearance ignores ForeColor unless UseForeColor is true.
            Appearance.Options.UseForeColor = true;
            SkinAppearance.ApplyFont(Appearance);
        }
    }

    /// <summary>
    /// Drop-down button styled like <see cref="SkinSimpleButton"/>.
    /// </summary>
    public class SkinDropDownButton : DropDownButton {
        public SkinDropDownButton() {
            Padding = new Padding(20, 0, 20, 0);
            Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            SkinAppearance.ApplyFont(Appearance);
            // With AllowFocus false, clicking the button does not move keyboard focus to it.
            AllowFocus = false;
        }
    }

    /// <summary>
    /// Grid view of the editor's lists with the skin font.
    /// </summary>
    public class SkinGridView : GridView {
        public SkinGridView() {
            SkinAppearance.ApplyFont(Appearance.Row);
            SkinAppearance.ApplyFont(Appearance.HeaderPanel);
        }
    }

    /// <summary>
    /// Carries the header column and the state it was just set to.
    /// </summary>
    public class ColumnCheckedChangedEventArgs : EventArgs {
        public ColumnCheckedChangedEventArgs(GridColumn column, DefaultBoolean isChecked) {
            Column = column;
            Checked = isChecked;
        }
        public GridColumn Column { get; private set; }
        public DefaultBoolean Checked { get; private set; }
    }

    /// <summary>
    /// Draws a check box in the header of one grid column; clicking the header toggles it and raises
    /// <see cref="ColumnCheckedChanged"/>.
    /// </summary>
    public class GridViewColumnHeaderExtender {
        GridView view;
        public GridColumn gridColumnToDrawIn;
        /// <summary>
        /// The toggle only ever stores True or False, but the Checked setter also accepts Default.
        /// </summary>
        DefaultBoolean isChecked = DefaultBoolean.False;

        public event EventHandler<ColumnCheckedChangedEventArgs> ColumnCheckedChanged;

        /// <summary>
        /// The setter unhooks the old view before hooking the new one, so switching views leaves no
        /// handler behind. Assigning the same view returns early, so handlers are not attached
        /// twice.
        /// </summary>
        public GridView View {
            get { return view; }
            set {
                if(view == value) return;
                if(view != null) {
                    view.CustomDrawColumnHeader -= OnCustomDrawColumnHeader;
                    view.MouseDown -= OnViewMouseDown;
                }
                view = value;
                if(view != null) {
                    view.CustomDrawColumnHeader += OnCustomDrawColumnHeader;
                    view.MouseDown += OnViewMouseDown;
                }
            }
        }
        public DefaultBoolean Checked {
            get { return isChecked; }
            set {
                // Assigning the current value does nothing: there is no repaint and no event.
                if(isChecked == value) return;
                isChecked = value;
                if(view != null) view.InvalidateColumnHeader(gridColumnToDrawIn);
                if(ColumnCheckedChanged != null) ColumnCheckedChanged(this, new ColumnCheckedChangedEventArgs(gridColumnToDrawIn, value));
            }
        }
        /// <summary>
        /// Only a left click on the target column's header toggles the box.
        /// </summary>
        void OnViewMouseDown(object sender, MouseEventArgs e) {
            if(e.Button != MouseButtons.Left || gridColumnToDrawIn == null) return;
            var hitInfo = view.CalcHitInfo(e.Location);
            if(hitInfo.InColumn && hitInfo.Column == gridColumnToDrawIn)
                Checked = isChecked == DefaultBoolean.True ? DefaultBoolean.False : DefaultBoolean.True;
        }
        void OnCustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e) {
            // Other column headers keep their normal drawing.
            if(e.Column == null || e.Column != gridColumnToDrawIn) return;
            e.DefaultDraw();
            Rectangle r = e.Bounds;
            // The box is 14 px, or 2 px less than a short header, and centred. For a 100×20
            // header, size is Min(14, 18) = 14 and the box sits at X+43, Y+3. A 10 px header gives
            // an 8 px box.
            int size = Math.Min(14, r.Height - 2);
            Rectangle box = new Rectangle(r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size, size);
            ControlPaint.DrawCheckBox(e.Graphics, box, isChecked == DefaultBoolean.True ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
            // DefaultDraw has already painted the header. Handled stops the grid from painting it
            // again over the box.
            e.Handled = true;
        }
    }
}
