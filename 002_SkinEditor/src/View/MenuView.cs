/*
 * Hosts a menu of hyperlink items arranged by the layout control built in InitializeComponent.
 * Once the window handle exists, it switches the layout's scroll bars to touch mode.
 */
using DevExpress.XtraEditors;

namespace SkinEditor.View {
    public partial class MenuView : XtraUserControl {
        public MenuView() {
            InitializeComponent();
        }
        protected override void OnHandleCreated(System.EventArgs e) {
            base.OnHandleCreated(e);
            // The scroller is reached through an ILayoutControl cast, and both of its bars are set
            // to touch mode.
            var scroll = ((DevExpress.XtraLayout.ILayoutControl)layoutControl1).Scroller;
            DevExpress.XtraEditors.ScrollBarBase.ApplyUIMode(scroll.HScroll, DevExpress.XtraEditors.ScrollUIMode.Touch);
            DevExpress.XtraEditors.ScrollBarBase.ApplyUIMode(scroll.VScroll, DevExpress.XtraEditors.ScrollUIMode.Touch);
        }

        /// <summary>
        /// Passes each appearance object of the control, the layout and the label through
        /// SkinAppearance.ApplyFont.
        /// </summary>
        void InitializeFont() {
            SkinEditor.Common.SkinAppearance.ApplyFont(this.Appearance);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.layoutControl1.Appearance.Control);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.layoutControl1.Appearance.ControlFocused);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.layoutControlGroup1.AppearanceGroup);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.layoutControlGroup1.AppearanceItemCaption);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.layoutControlGroup1.AppearanceTabPage.Header);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.labelControl1.Appearance);
        }
    }
}
