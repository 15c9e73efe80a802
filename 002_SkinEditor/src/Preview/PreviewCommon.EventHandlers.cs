/*
 * Shows sample dialogs and overlays and switches layout options for the common skin preview, then
 * saves and restores the preview's visible control state. The overlay uses the common skin
 * resolved from the progress panel's parent look-and-feel and closes itself after four seconds.
 * StorePreview writes tab indexes, scroll values, list selection, check states and group expansion
 * into a PreviewSyncInfo under string keys, and RestorePreview reads each key back, so the two key
 * lists must stay in step. Small control subclasses let a group control show its expand button on
 * request, let scroll bars take a forced draw mode and track mouse hover, and make a button always
 * report itself as focused.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors.Repository.PaintStyles;
using DevExpress.XtraMap.Native;
using DevExpress.Skins.Info;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Popup;
using System.Threading;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraPivotGrid.Commands;
using DevExpress.XtraTreeList;
using DevExpress.XtraSplashScreen;
using DevExpress.Data.ExpressionEditor;

namespace SkinEditor.Preview {
    public partial class PreviewCommon : PreviewObjectBase {
        /// <summary>
        /// Builds a temporary 400x300 fixed-border form holding a three-page Aero-style wizard and
        /// shows it modally. The sender must be a SimpleButton: both the form and the wizard take
        /// that button's look-and-feel as their parent, so they render in the skin being edited.
        /// The using block disposes the form once the dialog closes, and the wizard with it because
        /// it sits in the form's Controls.
        /// </summary>
        void simpleButton5_Click(object sender, EventArgs e) {
            using (XtraForm form = new XtraForm()) {
                form.AllowFormSkin = true;
                form.LookAndFeel.ParentLookAndFeel = (sender as DevExpress.XtraEditors.SimpleButton).LookAndFeel;
                form.ClientSize = new Size(400, 300);
                form.FormBorderStyle = FormBorderStyle.FixedSingle;
                form.StartPosition = FormStartPosition.CenterScreen;
                DevExpress.XtraWizard.WizardControl wizardControl = new DevExpress.XtraWizard.WizardControl();
                wizardControl.LookAndFeel.ParentLookAndFeel = (sender as DevExpress.XtraEditors.SimpleButton).LookAndFeel;
                wizardControl.Pages.Add(new DevExpress.XtraWizard.WelcomeWizardPage());
                wizardControl.Pages.Add(new DevExpress.XtraWizard.WizardPage());
                wizardControl.Pages.Add(new DevExpress.XtraWizard.CompletionWizardPage());
                wizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
                form.Controls.Add(wizardControl);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Maps the check state to DefaultBoolean.True or DefaultBoolean.False and never to
        /// Default, so the layout control's adorner layer always follows the check edit explicitly.
        /// </summary>
        private void showAdornerCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            mainLayoutControl.OptionsView.DrawAdornerLayer = (showAdornerCheckEdit.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False);
        }

        private void allowHotTrackCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            mainLayoutControl.OptionsView.AllowHotTrack = allowHotTrackCheckEdit.Checked;
        }

        /// <summary>
        /// Shows the overlay and closes it after 4000 ms with a WinForms timer, which ticks on the
        /// UI thread. The Tick handler disposes the timer before closing the controller, so the
        /// close runs only once.
        /// </summary>
        void OnShowOverlayClick(object sender, EventArgs e) {
            var controller = ShowOverlayForm();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 4000 };
            timer.Tick += (ss, ee) => {
                (ss as System.Windows.Forms.Timer).Dispose();
                controller.Close(false);
            };
            timer.Start();
        }
        /// <summary>
        /// Creates an overlay owner for this preview control and initializes it before the
        /// controller receives it. The common skin is resolved from the progress panel's parent
        /// look-and-feel, so the overlay uses the skin currently shown in the preview. The
        /// controller is returned already shown so that the caller can close it later.
        /// </summary>
        SkinOverlayWindowController ShowOverlayForm() {
            IOverlayWindowOwner owner = new DefaultOverlayWindowOwner(this, OverlayWindowOptions.Default);
            owner.Initialize();
            var skin = CommonSkins.GetSkin(GetUserLookAndFeel());
            var controller = new SkinOverlayWindowController(skin, owner);
            controller.Show();
            return controller;
        }

        /// <summary>
        /// The parent look-and-feel of progressPanel1 is the source of the skin that the overlay
        /// draws with.
        /// </summary>
        UserLookAndFeel GetUserLookAndFeel() {
            return progressPanel1.LookAndFeel.ParentLookAndFeel;
        }
        /// <summary>
        /// Controller that passes the given common skin on to the layered window it creates,
        /// together with its own ExecutionContext.
        /// </summary>
        class SkinOverlayWindowController : OverlayWindowController {
            readonly Skin commonSkin;
            public SkinOverlayWindowController(Skin commonSkin, IOverlayWindowOwner owner) : base(owner) {
                this.commonSkin = commonSkin;
            }
            protected override OverlayLayeredWindow CreateOverlayWindow() {
                return new SkinOverlayLayeredWindow(commonSkin, ExecutionContext);
            }
        }
        /// <summary>
        /// Layered window that builds its skin-properties loader from the SkinLoadingBig element of
        /// the given skin. It uses the ControlText system colour as resolved through the window's
        /// SkinProvider, the window's current Bounds, and an empty size.
        /// </summary>
        class SkinOverlayLayeredWindow : OverlayLayeredWindow {
            readonly Skin commonSkin;
            public SkinOverlayLayeredWindow(Skin commonSkin, IOverlayWindowExecutionContext executionContext) : base(OverlayWindowOptions.Default, executionContext) {
                this.commonSkin = commonSkin;
            }
            protected override IOverlaySkinPropertiesLoader CreateSkinPropertiesLoader() {
                var color = DevExpress.LookAndFeel.LookAndFeelHelper.GetSystemColorEx(SkinProvider, System.Drawing.SystemColors.ControlText);
                return new DefaultOverlaySkinPropertiesLoader(commonSkin[CommonSkins.SkinLoadingBig], color, Bounds, Size.Empty);
            }
        }

        /// <summary>
        /// Each value is stored under a string key, and RestorePreview must read it back under
        /// exactly the same string. The storing order does not matter, because values are matched
        /// by key and not by position.
        /// </summary>
        public override object StorePreview() {
            PreviewSyncInfo info = new PreviewSyncInfo();
            info.Store("xtraTabControl1.SelectedTabPageIndex", xtraTabControl1.SelectedTabPageIndex);
            info.Store("xtraTabControl2.SelectedTabPageIndex", xtraTabControl2.SelectedTabPageIndex);
            info.Store("hScrollBar1.Value", hScrollBar1.Value);
            info.Store("vScrollBar1.Value", vScrollBar1.Value);
            info.Store("listBoxControl1.SelectedIndex", listBoxControl1.SelectedIndex);
            info.Store("checkButton1.Checked", checkButton1.Checked);
            info.Store("tabbedControlGroup1.SelectedTabPageIndex", tabbedControlGroup1.SelectedTabPageIndex);
            info.Store("layoutControlGroup2.Expanded", layoutControlGroup2.Expanded);
            info.Store("layoutControlGroup3.Expanded", layoutControlGroup3.Expanded);
            info.Store("layoutControlGroup4.Expanded", layoutControlGroup4.Expanded);
            info.Store("layoutControlGroup5.Expanded", layoutControlGroup5.Expanded);
            info.Store("showAdornerCheckEdit.Checked", showAdornerCheckEdit.Checked);
            info.Store("allowHotTrackCheckEdit.Checked", allowHotTrackCheckEdit.Checked);
            return info;
        }

        /// <summary>
        /// Returns without changing anything when the argument is not a PreviewSyncInfo, including
        /// when it is null. Restore&lt;T&gt; is called with the type that each value was stored
        /// with: int for indexes and scroll values, bool for check and expansion states.
        /// </summary>
        public override void RestorePreview(object storeObject) {
            PreviewSyncInfo info = storeObject as PreviewSyncInfo;
            if (info == null) return;
            xtraTabControl1.SelectedTabPageIndex = info.Restore<int>("xtraTabControl1.SelectedTabPageIndex");
            xtraTabControl2.SelectedTabPageIndex = info.Restore<int>("xtraTabControl2.SelectedTabPageIndex");
            tabbedControlGroup1.SelectedTabPageIndex = info.Restore<int>("tabbedControlGroup1.SelectedTabPageIndex");
            hScrollBar1.Value = info.Restore<int>("hScrollBar1.Value");
            vScrollBar1.Value = info.Restore<int>("vScrollBar1.Value");
            listBoxControl1.SelectedIndex = info.Restore<int>("listBoxControl1.SelectedIndex");
            checkButton1.Checked = info.Restore<bool>("checkButton1.Checked");
            layoutControlGroup2.Expanded = info.Restore<bool>("layoutControlGroup2.Expanded");
            layoutControlGroup3.Expanded = info.Restore<bool>("layoutControlGroup3.Expanded");
            layoutControlGroup4.Expanded = info.Restore<bool>("layoutControlGroup4.Expanded");
            layoutControlGroup5.Expanded = info.Restore<bool>("layoutControlGroup5.Expanded");
            showAdornerCheckEdit.Checked = info.Restore<bool>("showAdornerCheckEdit.Checked");
            allowHotTrackCheckEdit.Checked = info.Restore<bool>("allowHotTrackCheckEdit.Checked");
        }

        /// <summary>
        /// Enables buttonEdit5 only while checkEdit1 is checked, and switches the check edit's
        /// caption between two texts to match its state.
        /// </summary>
        private void CheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            buttonEdit5.Enabled = checkEdit1.Checked;
            checkEdit1.Text = checkEdit1.Checked ? "Enable Button Edit" : "Disable Button Edit";
        }
    }

    /// <summary>
    /// Group control whose expand button is shown according to ShowExpandButton. The setter calls
    /// OnPropertiesChanged so the view info is rebuilt. UpdateViewInfoProperties assigns ShowButton
    /// after the base call, so this flag overrides whatever value the base class set.
    /// </summary>
    public class GroupControlPreview : DevExpress.XtraEditors.GroupControl {
        bool showExpandButtonCore;
        public bool ShowExpandButton {
            get { return showExpandButtonCore; }
            set {
                showExpandButtonCore = value;
                OnPropertiesChanged();
            }
        }
        protected override void UpdateViewInfoProperties(DevExpress.Utils.Drawing.GroupObjectInfoArgs info) {
            base.UpdateViewInfoProperties(info);
            info.ShowButton = showExpandButtonCore;
        }
    }

    /// <summary>
    /// Vertical scroll bar whose DrawMode can be set only through SetDrawMode, and which returns
    /// the enum's zero value until that is called. SetDrawMode calls LayoutChanged so the new mode
    /// takes effect. The mouse enter and leave overrides set ContainsMouse after the base handlers
    /// run, so the hover state follows the pointer.
    /// </summary>
    public class VScrollBarEx : DevExpress.XtraEditors.VScrollBar {
        public override DevExpress.XtraEditors.ScrollBarDrawMode DrawMode { get { return drawMode; } }
        DevExpress.XtraEditors.ScrollBarDrawMode drawMode;
        public void SetDrawMode(DevExpress.XtraEditors.ScrollBarDrawMode value) {
            drawMode = value;
            LayoutChanged();
        }
        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            ContainsMouse = true;
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            ContainsMouse = false;
        }
    }

    /// <summary>
    /// Horizontal counterpart of VScrollBarEx, with the same forced draw mode and the same hover
    /// tracking.
    /// </summary>
    public class HScrollBarEx : DevExpress.XtraEditors.HScrollBar {
        public override DevExpress.XtraEditors.ScrollBarDrawMode DrawMode { get { return drawMode; } }
        DevExpress.XtraEditors.ScrollBarDrawMode drawMode;
        public void SetDrawMode(DevExpress.XtraEditors.ScrollBarDrawMode value) {
            drawMode = value;
            LayoutChanged();
        }
        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            ContainsMouse = true;
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            ContainsMouse = false;
        }
    }

    /// <summary>
    /// Button whose Focused property always returns true, so any code that reads its focus state
    /// treats it as focused.
    /// </summary>
    public class FocusedSimpleButton : DevExpress.XtraEditors.SimpleButton {
        public override bool Focused { get { return true; } }
    }
}
