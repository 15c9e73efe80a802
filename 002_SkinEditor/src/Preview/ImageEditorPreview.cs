/*
 * Stacks six WindowsUI document-manager views, one per container kind, in this panel and lets a
 * radio group choose which one shows. Setting Controller runs Load, which throws away any earlier
 * set and builds three parallel arrays of views, containers and managers. The position in those
 * arrays is also the radio item's value. Each view builds its start container once, adds three
 * documents captioned Collection1 to Collection3 when that container is a DocumentGroup, and fills
 * each document with a Content panel colored by caption and zoom level. OnResize gives every
 * container the same bounds. The public index methods act on whichever view the radio group has
 * selected.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SkinEditor.Preview {
    class WindowsUIPreview : Panel {
        #region  views
        /// <summary>
        /// Base view for every preview: a subclass supplies only the start container through
        /// QueryStartGroup, and this class does the event wiring, the documents and the content.
        /// </summary>
        abstract class WindowsUIPreviewClient : WindowsUIView {
            /// <summary>
            /// Set once by the startup handler; this is the only place the base keeps the
            /// container.
            /// </summary>
            IContentContainer startGroup;
            protected abstract IContentContainer QueryStartGroup();
            protected override void OnCreate() {
                base.OnCreate();
                // Content controls are requested per document through QueryControl, and this
                // handler is removed again in LockComponentBeforeDisposing. The startup handler is
                // not removed there because it removes itself on its first call.
                QueryControl += new QueryControlEventHandler(windowsUIView_QueryControl);
                QueryStartupContentContainer += windowsUIView_QueryStartupContentContainer;
                UseSplashScreen = DefaultBoolean.True;
                UseLoadingIndicator = DefaultBoolean.True;
            }
            protected override void LockComponentBeforeDisposing() {
                base.LockComponentBeforeDisposing();
                QueryControl -= new QueryControlEventHandler(windowsUIView_QueryControl);
            }
            protected override bool CanProcessHooks() { return false; }
            protected override bool IsSkinPaintStyle { get { return true; } }
            protected override System.Drawing.Image ParentBackgroundImage {
                get { return null; }
            }
            /// <summary>
            /// The view background comes from the Form element's back color in the current skin of
            /// ElementsLookAndFeel, passed through LookAndFeelHelper.GetSystemColor for that same
            /// look and feel.
            /// </summary>
            protected override System.Drawing.Color ParentBackColor {
                get {
                    ISkinProvider skinProvider = this.ElementsLookAndFeel;
                    Skin skin = CommonSkins.GetSkin(skinProvider);
                    System.Drawing.Color backColor = skin[CommonSkins.SkinForm].Color.GetBackColor();
                    return LookAndFeelHelper.GetSystemColor(this.ElementsLookAndFeel, backColor);
                }
            }
            void windowsUIView_QueryStartupContentContainer(object sender, QueryContentContainerEventArgs e) {
                // Unsubscribing first means the start container and its three documents are
                // created only once, even if the view asks for a startup container again.
                QueryStartupContentContainer -= windowsUIView_QueryStartupContentContainer;
                startGroup = QueryStartGroup();
                Document document1 = new Document() { Caption = "Collection1" };
                Document document2 = new Document() { Caption = "Collection2" };
                Document document3 = new Document() { Caption = "Collection3" };
                // A container that is not a DocumentGroup starts with no documents.
                if(startGroup is DocumentGroup) {
                    (startGroup as DocumentGroup).Items.AddRange(new Document[] { document1, document2, document3 });
                }
                UpdateStyle();
                e.ContentContainer = startGroup;
            }
            /// <summary>
            /// The caption picks the color, and the zoom level picks the palette. For example,
            /// Collection2 gets LightBlue when zoomed and Blue otherwise. Any other caption leaves
            /// e.Control unset.
            /// </summary>
            void windowsUIView_QueryControl(object sender, QueryControlEventArgs e) {
                if(ZoomLevel == ContextualZoomLevel.Zoomed) {
                    if(e.Document.Caption == "Collection1") {
                        e.Control = new Content() { ForeColor = Color.Orange };
                    }
                    if(e.Document.Caption == "Collection2") {
                        e.Control = new Content() { ForeColor = Color.LightBlue };
                    }
                    if(e.Document.Caption == "Collection3") {
                        e.Control = new Content() { ForeColor = Color.Lime };
                    }
                    return;
                }
                if(e.Document.Caption == "Collection1") {
                    e.Control = new Content() { ForeColor = Color.Red };
                }
                if(e.Document.Caption == "Collection2") {
                    e.Control = new Content() { ForeColor = Color.Blue };
                }
                if(e.Document.Caption == "Collection3") {
                    e.Control = new Content() { ForeColor = Color.Green };
                }
            }
            /// <summary>
            /// Default used by the slide, split and tile container previews: the index is always 0
            /// and setting it does nothing. Only the page and tabbed variants override these.
            /// </summary>
            public virtual int GetSelectedDocumentIndex() {
                return 0;
            }
            public virtual void SetSelectedDocumentIndex(int index) {
            }
        }
        class WindowsUIPreviewClient_SlideGroup : WindowsUIPreviewClient {
            /// <summary>
            /// Three image options, one per button, each centered in the button by QueryStartGroup.
            /// </summary>
            WindowsUIButtonImageOptions windowsUIButtonImageOptions1 = new WindowsUIButtonImageOptions();
            WindowsUIButtonImageOptions windowsUIButtonImageOptions2 = new WindowsUIButtonImageOptions();
            WindowsUIButtonImageOptions windowsUIButtonImageOptions3 = new WindowsUIButtonImageOptions();
            protected override IContentContainer QueryStartGroup() {
                SlideGroup group = new SlideGroup() { Caption = "SlideGroup" };
                windowsUIButtonImageOptions1.Location = DevExpress.XtraBars.Docking2010.ImageLocation.CenterCenter;
                windowsUIButtonImageOptions2.Location = DevExpress.XtraBars.Docking2010.ImageLocation.CenterCenter;
                windowsUIButtonImageOptions3.Location = DevExpress.XtraBars.Docking2010.ImageLocation.CenterCenter;
                // Adds three push buttons captioned "Button" to the slide group's button panel.
                group.Buttons.AddRange(new WindowsUIButton[] {
                new WindowsUIButton("Button", true, windowsUIButtonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1, true),
                new WindowsUIButton("Button", true, windowsUIButtonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1, true),
                new WindowsUIButton("Button", true, windowsUIButtonImageOptions3, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1, true)
            });
                return group;
            }
        }
        class WindowsUIPreviewClient_PageGroup : WindowsUIPreviewClient {
            /// <summary>
            /// A separate field from the base's private one, kept so the index methods can reach
            /// the PageGroup. It stays null until the startup container has been queried, so
            /// calling those methods earlier fails on null.
            /// </summary>
            PageGroup startGroup;
            protected override IContentContainer QueryStartGroup() {
                startGroup = new PageGroup() { Caption = "PageGroup" };
                // Both actions are always enabled and only show a message box with their own name.
                startGroup.Actions.Add(new ContextualDelegateAction(CanSave, Save) { Caption = "Save" });
                startGroup.Actions.Add(new ContextualDelegateAction(CanRestore, Restore) { Caption = "Restore" });
                return startGroup;
            }
            public override int GetSelectedDocumentIndex() {
                return startGroup.SelectedItemIndex;
            }
            public override void SetSelectedDocumentIndex(int index) {
                // index must address an existing item in the group's Items collection.
                startGroup.SetSelected(startGroup.Items[index], false);
            }
            bool CanRestore(IContentContainer container) {
                return true;
            }
            bool CanSave(IContentContainer container) {
                return true;
            }
            void Save(IContentContainer container) {
                MessageBox.Show("Save");
            }
            void Restore(IContentContainer container) {
                MessageBox.Show("Restore");
            }
        }
        class WindowsUIPreviewClient_SplitGroup : WindowsUIPreviewClient {
            protected override IContentContainer QueryStartGroup() {
                return new SplitGroup() { Caption = "SplitGroup" };
            }
        }
        class WindowsUIPreviewClient_TabbedGroup : WindowsUIPreviewClient {
            TabbedGroup tabbedGroup;
            protected override IContentContainer QueryStartGroup() {
                tabbedGroup = new TabbedGroup() { Caption = "TabbedGroup" };
                return tabbedGroup;
            }
            public override int GetSelectedDocumentIndex() {
                return tabbedGroup.SelectedItemIndex;
            }
            public override void SetSelectedDocumentIndex(int index) {
                tabbedGroup.SetSelected(tabbedGroup.Items[index], false);
            }
        }
        class WindowsUIPreviewClient_TabbedGroup_Tile : WindowsUIPreviewClient {
            TabbedGroup tabbedGroup;
            /// <summary>
            /// The only difference from the plain tabbed preview is that tab headers are hidden for
            /// the whole view. This is set in the constructor, before any group exists.
            /// </summary>
            public WindowsUIPreviewClient_TabbedGroup_Tile() {
                TabbedGroupProperties.HeaderStyle = HeaderStyle.Hidden;
            }
            protected override IContentContainer QueryStartGroup() {
                tabbedGroup = new TabbedGroup() { Caption = "TabbedGroup" };
                return tabbedGroup;
            }
            public override int GetSelectedDocumentIndex() {
                return tabbedGroup.SelectedItemIndex;
            }
            public override void SetSelectedDocumentIndex(int index) {
                tabbedGroup.SetSelected(tabbedGroup.Items[index], false);
            }
        }
        /// <summary>
        /// Same button setup as the slide preview, but on a TileContainer, which gets no documents
        /// from the base.
        /// </summary>
        class WindowsUIPreviewClient_TileContainer : WindowsUIPreviewClient {
            WindowsUIButtonImageOptions windowsUIButtonImageOptions1 = new WindowsUIButtonImageOptions();
            WindowsUIButtonImageOptions windowsUIButtonImageOptions2 = new WindowsUIButtonImageOptions();
            WindowsUIButtonImageOptions windowsUIButtonImageOptions3 = new WindowsUIButtonImageOptions();
            protected override IContentContainer QueryStartGroup() {
                DevExpress.XtraBars.Docking2010.Views.WindowsUI.TileContainer container = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.TileContainer() { Caption = "TileContainer" };
                windowsUIButtonImageOptions1.Location = DevExpress.XtraBars.Docking2010.ImageLocation.CenterCenter;
                windowsUIButtonImageOptions2.Location = DevExpress.XtraBars.Docking2010.ImageLocation.CenterCenter;
                windowsUIButtonImageOptions3.Location = DevExpress.XtraBars.Docking2010.ImageLocation.CenterCenter;
                container.Buttons.AddRange(new WindowsUIButton[] {
                new WindowsUIButton("Button", true, windowsUIButtonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1, true),
                new WindowsUIButton("Button", true, windowsUIButtonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1, true),
                new WindowsUIButton("Button", true, windowsUIButtonImageOptions3, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1, true)
            });
                return container;
            }
        }
        #endregion
        /// <summary>
        /// views, containers, managers and rects are parallel arrays filled by Load; index i in
        /// each is also the value of the i-th radio item.
        /// </summary>
        WindowsUIPreviewClient[] views;
        ContainerControl[] containers;
        DevExpress.XtraBars.Docking2010.DocumentManager[] managers;
        Rectangle[] rects;
        /// <summary>
        /// Load replaces this with a new instance, so a reference held from before the last Load
        /// points at a control that has been disposed.
        /// </summary>
        public RadioGroup radioGroup1;
        DevExpress.XtraBars.BarAndDockingController controllerCore;
        GroupControl options;
        /// <summary>
        /// Assigning a new controller rebuilds everything through Load; assigning the same one
        /// again does nothing. Load disposes the controls from an earlier call before building a
        /// new set.
        /// </summary>
        public DevExpress.XtraBars.BarAndDockingController Controller {
            get { return controllerCore; }
            set {
                if(controllerCore == value)
                    return;
                // Assigned before Load because Load reads Controller when it creates each
                // DocumentManager.
                controllerCore = value;
                Load();
            }
        }
        void Load() {
            // options is null only before the first Load, so it marks whether an earlier set
            // exists. radioGroup1 is a child of options, so it is disposed along with it.
            if(options != null) {
                for (int i = 0; i < managers.Length; i++) {
                    managers[i].Dispose();
                    containers[i].Dispose();
                }
                options.Dispose();
            }
            options = new GroupControl() { Text = "Container" };
            radioGroup1 = new RadioGroup();
            views = new WindowsUIPreviewClient[] { new WindowsUIPreviewClient_SlideGroup(), new WindowsUIPreviewClient_PageGroup(),
            new WindowsUIPreviewClient_SplitGroup(), new WindowsUIPreviewClient_TabbedGroup(), new WindowsUIPreviewClient_TabbedGroup_Tile(), new WindowsUIPreviewClient_TileContainer()};
            rects = new Rectangle[views.Length];
            managers = new DevExpress.XtraBars.Docking2010.DocumentManager[views.Length];
            containers = new ContainerControl[views.Length];
            for (int i = 0; i < views.Length; i++) {
                // Every container has the same parent and later the same bounds, so only z-order
                // decides which one is visible.
                containers[i] = new ContainerControl() { Parent = this };
                managers[i] = new DevExpress.XtraBars.Docking2010.DocumentManager() { ContainerControl = containers[i], View = views[i], BarAndDockingController = Controller };
                managers[i].ForceInitialize();
                // The radio caption comes from the class name. For example,
                // WindowsUIPreviewClient_TabbedGroup_Tile loses its prefix to give
                // "TabbedGroup_Tile", which then becomes "TabbedGroup(Tile)".
                string viewName = views[i].GetType().Name.Substring("WindowsUIPreviewClient_".Length);
                RadioGroupItem item = new RadioGroupItem(i, viewName.Replace("_Tile", "(Tile)"));
                radioGroup1.Properties.Items.Add(item);
            }
            // The handler is attached before EditValue is set to 0 below, so that assignment
            // raises EditValueChanged and brings container 0 to the front.
            radioGroup1.EditValueChanged += radio_EditValueChanged;
            radioGroup1.Parent = options;
            radioGroup1.Dock = DockStyle.Fill;
            radioGroup1.Properties.AutoHeight = true;
            radioGroup1.BorderStyle = BorderStyles.NoBorder;
            radioGroup1.AutoSize = true;
            options.Padding = new Padding(4);
            options.AutoSize = true;
            options.Parent = this;
            // Selects the first preview, the slide group, as the starting one.
            radioGroup1.EditValue = 0;
            // Called directly because building the controls changes no size, so nothing else would
            // lay them out.
            OnResize(EventArgs.Empty);
        }
        void radio_EditValueChanged(object sender, EventArgs e) {
            // EditValue is the item value, which equals the array index. options is then raised
            // again so the selector stays above the container just brought forward.
            containers[(int)((RadioGroup)sender).EditValue].BringToFront();
            options.BringToFront();
        }
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // Resize can happen before any Controller is assigned, while the arrays are still
            // null.
            if(views == null)
                return;
            for (int i = 0; i < views.Length; i++) {
                // All rectangles are identical: a 10-pixel margin, with the container inset
                // another 10. For a 400x300 client area, the rectangle is (10,10,380,280) and the
                // container (20,20,360,260).
                rects[i] = new Rectangle(10, 10, this.ClientRectangle.Width - 20, this.ClientRectangle.Height - 20);
                containers[i].Bounds = Rectangle.Inflate(rects[i], -10, -10);
            }
            // The auto-sized option box is anchored 30 pixels in from the right and bottom edges,
            // using whatever size its radio items produce.
            options.Bounds = new Rectangle(this.ClientRectangle.Right - options.Width - 30, this.ClientRectangle.Bottom - options.Height - 30, options.Width, options.Height);
            this.Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if(views == null)
                return;
            for (int i = 0; i < views.Length; i++) {
                // The gray border sits one pixel outside each container. For the container
                // (20,20,360,260), it draws (19,19,361,261), whose edges at x=19 and x=380 lie
                // just outside the container's pixels 20 through 379.
                Rectangle inner = Rectangle.Inflate(rects[i], -10, -10);
                e.Graphics.DrawRectangle(Pens.Gray, new Rectangle(inner.Left - 1, inner.Top - 1, inner.Width + 1, inner.Height + 1));
            }
        }
        public int GetSelectedDocumentIndex() {
            // radioGroup1.SelectedIndex matches the array index because the items were added in
            // the same order as the views.
            return views[radioGroup1.SelectedIndex].GetSelectedDocumentIndex();
        }
        public void SetSelectedDocumentIndex(int index) {
            views[radioGroup1.SelectedIndex].SetSelectedDocumentIndex(index);
        }
    }
    /// <summary>
    /// Placeholder document content: a light gray panel with a centered, translucent "Content"
    /// label in its ForeColor.
    /// </summary>
    class Content : Panel {
        System.Drawing.SolidBrush sb;
        System.Drawing.Pen pen;
        System.Drawing.StringFormat sf;
        public Content() {
            sf = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
            this.BackColor = Color.FromArgb(234, 235, 235);
            try {
                // The font family depends on the platform check, and the catch falls back to the
                // DevExpress default font if creating the font throws.
                string fontName = DevExpress.Utils.Drawing.Helpers.NativeVista.IsWindows7 ? "Segoe UI Light" : "Segoe UI";
                Font = new System.Drawing.Font(new System.Drawing.FontFamily(fontName), 24f);
            }
            catch {
                Font = DevExpress.Utils.AppearanceObject.DefaultFont;
            }
        }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // The brush is created at the first paint with alpha 100 over ForeColor, so changes to
            // ForeColor after that paint are not reflected.
            if (sb == null)
                sb = new System.Drawing.SolidBrush(Color.FromArgb(100, ForeColor));
            if (pen == null)
                pen = new System.Drawing.Pen(Color.FromArgb(200, 221, 223, 223));
            e.Graphics.FillRectangle(sb, ClientRectangle);
            // The label uses the same translucent brush as the fill, centered on one line and
            // trimmed with an ellipsis when it doesn't fit.
            e.Graphics.DrawString("Content", Font, sb, ClientRectangle, sf);
        }
    }
}
