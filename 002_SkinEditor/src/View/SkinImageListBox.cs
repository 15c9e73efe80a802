using DevExpress.XtraEditors;

namespace SkinEditor.View {
    /// <summary>
    /// List of palette colours (SvgColor items shown by name).
    /// </summary>
    public class SkinImageListBox : ImageListBoxControl {
        /// <summary>The skin whose palette the listed colours belong to.</summary>
        public SkinItem skinItem;

        bool keepUnselected;
        /// <summary>
        /// An index of -1 set before the colours are bound stays until the user picks a colour or
        /// the bound value selects one: binding the list does not select its first colour.
        /// </summary>
        public override int SelectedIndex {
            get { return base.SelectedIndex; }
            set {
                if(value == -1) keepUnselected = true;
                else if(keepUnselected) return;
                base.SelectedIndex = value;
            }
        }
        public override object SelectedValue {
            get { return base.SelectedValue; }
            set { keepUnselected = false; base.SelectedValue = value; }
        }
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {
            keepUnselected = false;
            base.OnMouseDown(e);
        }
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
            keepUnselected = false;
            base.OnKeyDown(e);
        }
        protected override void OnSelectedIndexChanged(System.EventArgs e) {
            if(keepUnselected && base.SelectedIndex != -1) {
                ClearSelected();
                return;
            }
            base.OnSelectedIndexChanged(e);
        }
        protected override void OnSelectedValueChanged(System.EventArgs e) {
            if(keepUnselected && base.SelectedIndex != -1) return;
            base.OnSelectedValueChanged(e);
        }

        public int GradientAngle { get; set; }
        public double Opacity { get; set; }
        public bool ShowOpacityEditor { get; set; }

        public void CalcViewInfo() {
            if(!IsHandleCreated) CreateControl();
        }
        public int ItemHeightFromViewInfo() {
            return ItemHeight > 0 ? ItemHeight : Font.Height + 4;
        }
    }
}
