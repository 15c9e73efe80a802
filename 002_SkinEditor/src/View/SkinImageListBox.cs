using DevExpress.XtraEditors;

namespace SkinEditor.View {
    /// <summary>
    /// List of palette colours (SvgColor items shown by name).
    /// </summary>
    public class SkinImageListBox : ImageListBoxControl {
        /// <summary>The skin whose palette the listed colours belong to.</summary>
        public SkinItem skinItem;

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
