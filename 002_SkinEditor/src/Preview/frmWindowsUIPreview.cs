/*
 * Shows a WindowsUI document-manager layout styled with the skin that the
 * PreviewObjectBaseViewModel reports as active. The constructor ties two view-model properties to
 * handlers: one restyles the form through UpdateLookAndFeel and the other repaints the whole
 * control tree. When the view asks for its startup container, a start group is built with five
 * containers that all reuse the same three documents. QueryControl then supplies a coloured
 * Content control for each document. Escape closes the form.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using SkinEditor.ViewModel;
using System.Windows.Forms;

namespace SkinEditor.Preview {
    [ViewType("MetroUIPreview")]
    public partial class frmWindowsUIPreview : XtraForm, ISupportUpdateLookAndFeel {
        public frmWindowsUIPreview() {
            InitializeComponent();
            // Lets OnKeyDown see keys before the focused child control does, so Escape closes the
            // form wherever focus is.
            this.KeyPreview = true;

            // Each change of UpdateLookAndFeelPreview calls UpdateLookAndFeel(bool) with the new
            // value, and that handler ignores the value.
            mvvmContext1.OfType<PreviewObjectBaseViewModel>().SetTrigger(x => x.UpdateLookAndFeelPreview, UpdateLookAndFeel);
            mvvmContext1.OfType<PreviewObjectBaseViewModel>().SetTrigger(x => x.RefreshPreview, RefreshPreview);
        }
        /// <summary>
        /// Recurses depth-first and refreshes each parent before its children, so every descendant
        /// control is repainted.
        /// </summary>
        void RefreshAll(Control control){
        	control.Refresh();
        	foreach (Control childControl in control.Controls) {
        		RefreshAll(childControl);
        	}
        }
        /// <summary>
        /// The flag is ignored, so any change of RefreshPreview repaints the whole form.
        /// </summary>
        void RefreshPreview(bool obj)
        {
			RefreshAll(this);
        }
        /// <summary>
        /// Keeps the old mask colours, clears them, switches the skin style, re-parents the form,
        /// and then puts masks back. The active skin's masks take priority over the saved ones.
        /// With no earlier look-and-feel and no active skin, both stay Color.Empty.
        /// </summary>
        void UpdateLookAndFeel(bool isReady) {
            var vm = mvvmContext1.GetViewModel<PreviewObjectBaseViewModel>();
            var defMaskColor = System.Drawing.Color.Empty;
            var defMaskColor2 = System.Drawing.Color.Empty;
            // The masks are cleared before SetSkinStyle, so the style switch runs without the
            // previous masks applied.
            if (SkinLookAndFeel != null) {
                defMaskColor = SkinLookAndFeel.SkinMaskColor;
                defMaskColor2 = SkinLookAndFeel.SkinMaskColor2;
                SkinLookAndFeel.SetSkinMaskColors(System.Drawing.Color.Empty, System.Drawing.Color.Empty);
            }
            // An active skin replaces the masks saved from the earlier look-and-feel.
            var skin = vm.ActiveSkin;
            if (skin != null)
            {
                defMaskColor = skin.SkinMaskColor;
                defMaskColor2 = skin.SkinMaskColor2;
            }
            // Created on the first call only and reused on every later call.
            if(SkinLookAndFeel == null)
                SkinLookAndFeel = new UserLookAndFeel(this);
            // Uses the active skin's SkinItemName, with string.Empty passed as the fallback when
            // there is no active skin.
            SkinLookAndFeel.SetSkinStyle(MayBe.Get(vm.ActiveSkin, x => x.SkinItemName, string.Empty));
            UpdateLookAndFeel(SkinLookAndFeel);
            // Applied after the style change so that the chosen masks are the ones left in place.
            SkinLookAndFeel.SetSkinMaskColors(defMaskColor, defMaskColor2);
        }
        UserLookAndFeel skinLookAndFeel;
        UserLookAndFeel SkinLookAndFeel {
            get { return skinLookAndFeel; }
            set { skinLookAndFeel = value; }
        }
        #region ISupportUpdateLookAndFeel
        /// <summary>
        /// Sets the parent on both the form and the bar-and-docking controller, so bars and docking
        /// elements follow the same skin as the form.
        /// </summary>
        public void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            barAndDockingController1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
        }
        #endregion
        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);
            if(e.KeyData == Keys.Escape) Close();
        }
        /// <summary>
        /// These fields are reassigned each time the startup handler runs.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.WindowsUI.Page page;
        DevExpress.XtraBars.Docking2010.Views.WindowsUI.SplitGroup splitGroup;
        DevExpress.XtraBars.Docking2010.Views.WindowsUI.SlideGroup slideGroup;
        DevExpress.XtraBars.Docking2010.Views.WindowsUI.PageGroup pageGroup;
        DevExpress.XtraBars.Docking2010.Views.WindowsUI.TabbedGroup tabbedGroup;

        /// <summary>
        /// The start group holds document1 to document3. Each of the five containers also gets the
        /// same three documents, except Page, which holds document3 only. Each container is
        /// parented to the start group, registered with the view, and given an activate action on
        /// the group.
        /// </summary>
        private void windowsUIView1_QueryStartupContentContainer(object sender, DevExpress.XtraBars.Docking2010.Views.WindowsUI.QueryContentContainerEventArgs e) {
            SlideGroup group = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.SlideGroup() { Caption = "Start Group" };
            Document document1 = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document() { Caption = "Document1" };
            Document document2 = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document() { Caption = "Document2" };
            Document document3 = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Document() { Caption = "Document3" };
            group.Items.AddRange(new Document[] { document1, document2, document3 });
            e.ContentContainer = group;

            // Each container is built from the matching property object of the view.
            page = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.Page(view.PageProperties);
            page.Document = document3;
            page.Caption = "Page";
            splitGroup = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.SplitGroup(view.SplitGroupProperties);
            splitGroup.Caption = "SplitGroup";
            splitGroup.Items.AddRange(new Document[] { document1, document2, document3 });
            slideGroup = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.SlideGroup(view.SlideGroupProperties);
            slideGroup.Caption = "SlideGroup";
            slideGroup.Items.AddRange(new Document[] { document1, document2, document3 });
            pageGroup = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.PageGroup(view.PageGroupProperties);
            pageGroup.Caption = "PageGroup";
            pageGroup.Items.AddRange(new Document[] { document1, document2, document3 });
            // The two groups start with different selections: PageGroup on document2 and
            // TabbedGroup on document3.
            pageGroup.SetSelected(document2);
            tabbedGroup = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.TabbedGroup(view.TabbedGroupProperties);
            tabbedGroup.Caption = "TabbedGroup";
            tabbedGroup.Items.AddRange(new Document[] { document1, document2, document3 });
            tabbedGroup.SetSelected(document3);

            page.Parent = group;
            splitGroup.Parent = group;
            slideGroup.Parent = group;
            pageGroup.Parent = group;
            tabbedGroup.Parent = group;

            view.ContentContainers.Add(page);
            view.ContentContainers.Add(splitGroup);
            view.ContentContainers.Add(slideGroup);
            view.ContentContainers.Add(pageGroup);
            view.ContentContainers.Add(tabbedGroup);

            group.Actions.Add(DevExpress.XtraBars.Docking2010.Views.WindowsUI.ContentContainerAction.CreateActivateAction(page));
            group.Actions.Add(DevExpress.XtraBars.Docking2010.Views.WindowsUI.ContentContainerAction.CreateActivateAction(splitGroup));
            group.Actions.Add(DevExpress.XtraBars.Docking2010.Views.WindowsUI.ContentContainerAction.CreateActivateAction(slideGroup));
            group.Actions.Add(DevExpress.XtraBars.Docking2010.Views.WindowsUI.ContentContainerAction.CreateActivateAction(pageGroup));
            group.Actions.Add(DevExpress.XtraBars.Docking2010.Views.WindowsUI.ContentContainerAction.CreateActivateAction(tabbedGroup));
            // Save and Restore are always enabled, and each only shows a message box.
            group.Actions.Add(new DevExpress.XtraBars.Docking2010.Views.WindowsUI.ContextualDelegateAction(CanSave, Save) { Caption = "Save" });
            group.Actions.Add(new DevExpress.XtraBars.Docking2010.Views.WindowsUI.ContextualDelegateAction(CanRestore, Restore) { Caption = "Restore" });
        }

        /// <summary>
        /// At SemiDetail zoom every document gets yellow content. Otherwise the colour follows the
        /// caption, and any other caption leaves e.Control unset.
        /// </summary>
        private void windowsUIView1_QueryControl(object sender, DevExpress.XtraBars.Docking2010.Views.QueryControlEventArgs e) {
            if (view.ZoomLevel == ContextualZoomLevel.SemiDetail) {
                e.Control = new Content() { ForeColor = System.Drawing.Color.Yellow };
                return;
            }
            if (e.Document.Caption == "Document1") e.Control = new Content() { ForeColor = System.Drawing.Color.Red };
            if (e.Document.Caption == "Document2") e.Control = new Content() { ForeColor = System.Drawing.Color.Blue };
            if (e.Document.Caption == "Document3") e.Control = new Content() { ForeColor = System.Drawing.Color.Green };
        }

        /// <summary>
        /// Always returns true, so both actions are never disabled.
        /// </summary>
        private bool CanRestore(IContentContainer container) { return true; }
        private bool CanSave(IContentContainer container) { return true; }
        private void Save(IContentContainer container) { MessageBox.Show("Save"); }
        private void Restore(IContentContainer container) { MessageBox.Show("Restore"); }
    }
}
