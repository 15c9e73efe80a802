/*
 * Floating preview windows that show sample DevExpress controls in the skin being edited. Each
 * window binds through an MVVMContext to a PreviewObjectBaseViewModel. When the view model's
 * UpdateLookAndFeelPreview trigger fires, PreviewObjectBase.SetActiveSkin resolves the skin
 * look-and-feel, and on success UpdateLookAndFeel makes it the parent of the form's and the child
 * controls' look-and-feel. The RefreshPreview trigger only repaints. Derived forms build their
 * sample controls in their constructors and override UpdateLookAndFeel for parts that carry their
 * own look-and-feel, such as the dock manager or the ribbon user control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.MVVM;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using SkinEditor.ViewModel;

namespace SkinEditor.Preview {
    /// <summary>
    /// Base of the floating live-preview windows (SkinProductPreviewViewModel.ShowLivePreview): the
    /// window follows the edited skin through its PreviewObjectBaseViewModel (UpdateLookAndFeelPreview,
    /// RefreshPreview) in the way frmWindowsUIPreview does; Escape closes it.
    /// </summary>
    public class LivePreviewFormBase : XtraForm, ISupportUpdateLookAndFeel {
        /// <summary>
        /// Component container that owns the MVVMContext, so Dispose releases the context together
        /// with the form.
        /// </summary>
        IContainer baseComponents;
        protected MVVMContext mvvmContext1;
        /// <summary>
        /// Passed by ref to SetActiveSkin, which can assign it; the field keeps that value between
        /// trigger calls.
        /// </summary>
        UserLookAndFeel skinLookAndFeel;

        public LivePreviewFormBase() {
            this.baseComponents = new Container();
            this.mvvmContext1 = new MVVMContext(this.baseComponents);
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(PreviewObjectBaseViewModel);
            // KeyPreview makes the form receive OnKeyDown before the focused child, so Escape
            // closes the window whichever control has focus.
            this.KeyPreview = true;
            this.ClientSize = new Size(800, 500);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Live Preview";
            // Both triggers ignore the new value and act only on the change notification; being
            // set in the base constructor, they cover every derived preview.
            mvvmContext1.OfType<PreviewObjectBaseViewModel>().SetTrigger(x => x.UpdateLookAndFeelPreview, value => UpdateLookAndFeelFromViewModel());
            mvvmContext1.OfType<PreviewObjectBaseViewModel>().SetTrigger(x => x.RefreshPreview, value => Refresh());
        }
        void UpdateLookAndFeelFromViewModel() {
            // The look-and-feel is applied only when SetActiveSkin returns true; otherwise the
            // form keeps its current appearance.
            if(PreviewObjectBase.SetActiveSkin(mvvmContext1, this, ref skinLookAndFeel))
                UpdateLookAndFeel(skinLookAndFeel);
        }
        /// <summary>
        /// Virtual so previews can also forward the skin to components that are not reached through
        /// the form; overrides call this base first.
        /// </summary>
        public virtual void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            PreviewObjectBase.SetChildControlsLookAndFeel(skinLookAndFeel, this);
        }
        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);
            // KeyData includes modifiers, so Shift+Escape or Ctrl+Escape does not close the
            // window.
            if(e.KeyData == Keys.Escape) Close();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && baseComponents != null)
                baseComponents.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Default live preview: common editors.</summary>
    public class frmPreview : LivePreviewFormBase {
        public frmPreview() {
            var flow = new FlowLayoutPanel() { Dock = DockStyle.Fill, Padding = new Padding(12) };
            flow.Controls.Add(new SimpleButton() { Text = "Button" });
            flow.Controls.Add(new SimpleButton() { Text = "Disabled", Enabled = false });
            flow.Controls.Add(new TextEdit() { Text = "Text Edit", Width = 150 });
            flow.Controls.Add(new ButtonEdit() { Width = 150 });
            flow.Controls.Add(new DateEdit() { Width = 150 });
            flow.Controls.Add(new SpinEdit() { Width = 100 });
            flow.Controls.Add(new CheckEdit() { Text = "Check Edit", Checked = true });
            flow.Controls.Add(new ToggleSwitch());
            flow.Controls.Add(new ProgressBarControl() { Position = 50, Width = 200 });
            var list = new ListBoxControl() { Size = new Size(150, 120) };
            list.Items.AddRange(new object[] { "Item 1", "Item 2", "Item 3" });
            flow.Controls.Add(list);
            flow.Controls.Add(new GroupControl() { Text = "Group", Size = new Size(200, 120) });
            Controls.Add(flow);
        }
    }

    /// <summary>Live preview of the ribbon.</summary>
    public class frmRibbonPreview : LivePreviewFormBase {
        readonly PreviewRibbons ribbonPreview;
        public frmRibbonPreview() {
            // The ribbon user control has its own UpdateLookAndFeel, which the override below
            // calls after the base has handled the form.
            ribbonPreview = new PreviewRibbons() { Dock = DockStyle.Fill };
            Controls.Add(ribbonPreview);
        }
        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            ribbonPreview.UpdateLookAndFeel(skinLookAndFeel);
        }
    }

    /// <summary>Live preview of dock panels.</summary>
    public class frmDockingPreview : LivePreviewFormBase {
        readonly DockManager dockManager;
        public frmDockingPreview() {
            // The DockManager is not added to a component container, so the Dispose override below
            // releases it explicitly.
            dockManager = new DockManager();
            // Setting Form makes the manager host its panels on this window.
            dockManager.Form = this;
            var left = new DockPanel() { Dock = DockingStyle.Left, Text = "Panel 1", Width = 200 };
            var bottom = new DockPanel() { Dock = DockingStyle.Bottom, Text = "Panel 2", Height = 150 };
            dockManager.RootPanels.AddRange(new DockPanel[] { left, bottom });
            // Fills each root panel with a GroupControl captioned with the panel's text, giving
            // "Panel 1" and "Panel 2".
            foreach(DockPanel panel in dockManager.RootPanels)
                panel.Controls.Add(new GroupControl() { Text = panel.Text, Dock = DockStyle.Fill });
            // The fill panel is added before the docked panels so that it takes only the space
            // they leave.
            Controls.Add(new PanelControl() { Dock = DockStyle.Fill });
            Controls.AddRange(new Control[] { left, bottom });
        }
        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            // The dock manager has its own LookAndFeel, so it is parented to the skin separately
            // from the form's controls.
            dockManager.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
        }
        protected override void Dispose(bool disposing) {
            if(disposing) dockManager.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Live preview of the hamburger menu (accordion in hamburger view).</summary>
    public class frmHamburgerMenuPreview : LivePreviewFormBase {
        public frmHamburgerMenuPreview() {
            var accordion = new AccordionControl() { Dock = DockStyle.Left, Width = 220 };
            // Switches the accordion to hamburger-menu display; the group and items below give it
            // content to draw.
            accordion.ViewType = AccordionControlViewType.HamburgerMenu;
            var group = new AccordionControlElement() { Text = "Group", Style = ElementStyle.Group, Expanded = true };
            group.Elements.Add(new AccordionControlElement() { Text = "Item 1", Style = ElementStyle.Item });
            group.Elements.Add(new AccordionControlElement() { Text = "Item 2", Style = ElementStyle.Item });
            accordion.Elements.Add(group);
            // As in the docking preview, the fill panel comes first so the left-docked accordion
            // keeps its 220-pixel width.
            Controls.Add(new PanelControl() { Dock = DockStyle.Fill });
            Controls.Add(accordion);
        }
    }

    /// <summary>
    /// Ribbon form hosted inside the ribbon preview; it can be drawn active regardless of focus.
    /// </summary>
    public class RibbonPreviewForm : RibbonForm {
        public bool DisplayAsActive { get; set; }
    }

    /// <summary>
    /// Ribbon, status bar and a "use ribbon form" switch, shown by PreviewRibbonsWithForm and the
    /// ribbon live preview.
    /// </summary>
    public class PreviewRibbons : XtraUserControl {
        public PreviewRibbonControl ribbonControl1;
        public RibbonStatusBar ribbonStatusBar1;
        public CheckEdit cbUseRibbonForm;
        RibbonPage ribbonPage1;
        RibbonPageGroup ribbonPageGroup1;
        BarButtonItem barButtonItem1;
        BarButtonItem barButtonItem2;

        public PreviewRibbons() {
            ribbonControl1 = new PreviewRibbonControl();
            ribbonStatusBar1 = new RibbonStatusBar();
            cbUseRibbonForm = new CheckEdit();
            ribbonPage1 = new RibbonPage() { Text = "Home" };
            ribbonPageGroup1 = new RibbonPageGroup() { Text = "Group" };
            barButtonItem1 = new BarButtonItem() { Caption = "Button 1" };
            barButtonItem2 = new BarButtonItem() { Caption = "Button 2" };
            // Items are registered in the ribbon's Items collection before the page group links to
            // them.
            ribbonControl1.Items.AddRange(new BarItem[] { barButtonItem1, barButtonItem2 });
            ribbonPageGroup1.ItemLinks.Add(barButtonItem1);
            ribbonPageGroup1.ItemLinks.Add(barButtonItem2);
            ribbonPage1.Groups.Add(ribbonPageGroup1);
            ribbonControl1.Pages.Add(ribbonPage1);
            // Ribbon and status bar are linked in both directions so the status bar is treated as
            // belonging to this ribbon.
            ribbonControl1.StatusBar = ribbonStatusBar1;
            ribbonStatusBar1.Ribbon = ribbonControl1;
            cbUseRibbonForm.Properties.Caption = "Use ribbon form";
            // Uses the ribbon's height at construction time, so the check box does not move if the
            // ribbon's height changes later.
            cbUseRibbonForm.Bounds = new Rectangle(12, ribbonControl1.Height + 12, 150, cbUseRibbonForm.Height);
            Controls.Add(cbUseRibbonForm);
            Controls.Add(ribbonStatusBar1);
            Controls.Add(ribbonControl1);
        }
        public void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            // The check box gets its own parent look-and-feel in addition to the user control's.
            LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            cbUseRibbonForm.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
        }
    }

    /// <summary>Application-button container that shows the Office 2013 backstage view of the ribbon preview.</summary>
    public class PreviewRibbonOffice2013BackstageViewContainerControl : RibbonApplicationButtonContainerControl {
        internal PreviewRibbonOffice2013BackstageViewContainerControl(RibbonControl ribbon, BackstageViewControlPreview backstageView) : base(ribbon) {
        }
    }
}
