/*
 * Hosts an editor for the lightness of an SVG, with one tab page per item state in tabPane1 and a
 * row of buttons below it. OnLoad registers tabPane1 as the document manager service under the key
 * "TabPane" before it fetches the view model and calls Load. It then binds OK and Save to Save and
 * the apply button to ApplyForAllStates. OK and Cancel also close and dispose the host form.
 * Switching tabs carries the selected element over to the new page, and each resize makes the
 * current page's view recompute its zoom and bounds.
 */
using DevExpress.Utils.MVVM.UI;
using SkinEditor.Common;
using SkinEditor.ViewModel;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SkinEditor.View
{
    [ViewType(nameof(LightnessEditorView))]
    public class LightnessEditorView : DevExpress.XtraEditors.XtraUserControl, ISupportDialogParameters
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        private DevExpress.XtraBars.Navigation.TabPane tabPane1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private SkinEditor.Common.SkinLayoutControl layoutControl1;
        private SkinEditor.View.Common.SkinDropDownButton okSimpleButton;
        private SkinEditor.View.Common.SkinSimpleButton cancelSimpleButton;
        private SkinEditor.View.Common.SkinSimpleButton applyForAllStateSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private SkinEditor.View.Common.SkinSimpleButton saveSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        /// <summary>
        /// Used as both the minimum size and the starting size, so the view opens at 900x600 and
        /// can only grow.
        /// </summary>
        readonly Size defaultMinSize = new Size(900, 600);

        public LightnessEditorView()
        {
            InitializeComponent();
            this.MinimumSize = defaultMinSize;
            this.Size = defaultMinSize;
            tabPane1.PageAdded += OnPageAdded;
            tabPane1.SelectedPageChanged += TabPane1_SelectedPageChanged;
            InitializeFont();
        }

        /// <summary>
        /// Handler for both OK and Cancel: it closes the form that hosts this view and then
        /// disposes it.
        /// </summary>
        void buttonClick(object sender, EventArgs e)
        {
            var form = FindForm();
            form.Close();
            form.Dispose();
        }

        void InitializeFont()
        {
            SkinAppearance.ApplyFont(tabPane1.Appearance);
        }

        /// <summary>
        /// Runs once for each time it is subscribed, because it removes itself after updating the
        /// page view from that view's new size.
        /// </summary>
        private void ItemStatePaletteView_SizeChanged(object sender, EventArgs e)
        {
            var itemStatePaletteView = sender as ItemStateLightnessView;
            itemStatePaletteView.UpdateImageZoomAndBounds();
            itemStatePaletteView.SizeChanged -= ItemStatePaletteView_SizeChanged;
        }

        /// <summary>
        /// Gives each new tab page zero background padding so that the view it hosts fills the
        /// page.
        /// </summary>
        private void OnPageAdded(object sender, DevExpress.XtraBars.Navigation.NavigationPageEventArgs e)
        {
            var page = e.Page as DevExpress.XtraBars.Navigation.TabNavigationPage;
            page.BackgroundPadding = new Padding(0);
        }


        /// <summary>
        /// Copies the selected element from the page being left to the page now shown. For example,
        /// element 2 picked on one state's tab stays picked on the next tab. It returns early
        /// unless the first control on both pages is an ItemStateLightnessView. The zoom update is
        /// queued with BeginInvoke, so it runs after the current event has finished.
        /// </summary>
        private void TabPane1_SelectedPageChanged(object sender, DevExpress.XtraBars.Navigation.SelectedPageChangedEventArgs e)
        {
            var oldPage = e.OldPage as DevExpress.XtraBars.Navigation.TabNavigationPage;
            if (oldPage == null)
                return;
            if (oldPage.Controls.Count < 1)
                return;
            if (!(oldPage.Controls[0] is ItemStateLightnessView oldStatePalette))
                return;
            var selectedIndexOfLightness = oldStatePalette.GetSelectedElement();

            var newPage = e.Page as DevExpress.XtraBars.Navigation.TabNavigationPage;
            if (newPage == null)
                return;
            if (newPage.Controls.Count < 1)
                return;
            if (!(newPage.Controls[0] is ItemStateLightnessView newStatePalette))
                return;
            newStatePalette.SetSelectedElement(selectedIndexOfLightness);
            newStatePalette.BeginInvoke(new Action(() => {
                newStatePalette.UpdateImageZoomAndBounds();
            }));
        }

        /// <summary>
        /// Asks for a resizable dialog with no caption image and the default sizable form size.
        /// </summary>
        bool ISupportDialogParameters.AllowFormResize => true;

        Image ISupportDialogParameters.CaptionImage => null;

        Size ISupportDialogParameters.FormSize => DefaultDialogParameters.DefaultSizableFormSize;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            layoutControl1.AutoSize = true;
            // The service is registered before GetViewModel and Load, so it is already in place
            // when Load runs.
            mvvmContext1.RegistrationExpressions.AddRange(new[] {
                DevExpress.Utils.MVVM.RegistrationExpression.RegisterDocumentManagerService("TabPane", false, tabPane1) });
            var viewModel = mvvmContext1.GetViewModel<LightnessEditorViewModel>();
            viewModel.Load();
            var fluent = mvvmContext1.OfType<LightnessEditorViewModel>();
            fluent.BindCommand(okSimpleButton, x => x.Save());
            fluent.BindCommand(saveSimpleButton, x => x.Save());
            fluent.BindCommand(applyForAllStateSimpleButton, x => x.ApplyForAllStates());
            // Set after Load, so the pane opens on whatever state index Load left in the view
            // model.
            tabPane1.SelectedPageIndex = fluent.ViewModel.SelectedStatesIndex;
            cancelSimpleButton.Click += buttonClick;
            okSimpleButton.Click += buttonClick;
        }

        /// <summary>
        /// Does not update the page view here. Instead it arms the one-shot handler, which fires
        /// when that view's own size changes.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            var page = tabPane1.SelectedPage;
            if (page == null)
                return;
            if (page.Controls.Count < 1)
                return;
            if (!(page.Controls[0] is ItemStateLightnessView dragPoints))
                return;
            dragPoints.SizeChanged += ItemStatePaletteView_SizeChanged;
        }

        public override string Text { get => "EDIT SVG LIGHTNESS"; }

        protected override void Dispose(bool disposing)
        {
            // components owns mvvmContext1, so disposing components also disposes the MVVM
            // context.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the button row docked at the bottom, with apply on the left and save, cancel
        /// and OK on the right, and the tab pane filling the rest. It also ties mvvmContext1 to
        /// LightnessEditorViewModel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new SkinEditor.Common.SkinLayoutControl();
            this.saveSimpleButton = new SkinEditor.View.Common.SkinSimpleButton();
            this.applyForAllStateSimpleButton = new SkinEditor.View.Common.SkinSimpleButton();
            this.okSimpleButton = new SkinEditor.View.Common.SkinDropDownButton();
            this.cancelSimpleButton = new SkinEditor.View.Common.SkinSimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
            this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.saveSimpleButton);
            this.layoutControl1.Controls.Add(this.applyForAllStateSimpleButton);
            this.layoutControl1.Controls.Add(this.okSimpleButton);
            this.layoutControl1.Controls.Add(this.cancelSimpleButton);
            this.layoutControl1.Dock = DockStyle.Bottom;
            this.layoutControl1.Location = new Point(0, 546);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(752, 190, 650, 400);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(900, 54);
            this.layoutControl1.TabIndex = 8;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // saveSimpleButton
            // 
            this.saveSimpleButton.AllowFocus = false;
            this.saveSimpleButton.Location = new Point(580, 12);
            this.saveSimpleButton.MinimumSize = new Size(0, 30);
            this.saveSimpleButton.Name = "saveSimpleButton";
            this.saveSimpleButton.Padding = new Padding(20, 0, 20, 0);
            this.saveSimpleButton.Size = new Size(100, 30);
            this.saveSimpleButton.StyleController = this.layoutControl1;
            this.saveSimpleButton.TabIndex = 9;
            this.saveSimpleButton.Text = "SAVE";
            // 
            // applyForAllStateSimpleButton
            // 
            this.applyForAllStateSimpleButton.AllowFocus = false;
            this.applyForAllStateSimpleButton.Location = new Point(12, 12);
            this.applyForAllStateSimpleButton.MaximumSize = new Size(0, 30);
            this.applyForAllStateSimpleButton.MinimumSize = new Size(0, 30);
            this.applyForAllStateSimpleButton.Name = "applyForAllStateSimpleButton";
            this.applyForAllStateSimpleButton.Padding = new Padding(20, 0, 20, 0);
            this.applyForAllStateSimpleButton.Size = new Size(163, 30);
            this.applyForAllStateSimpleButton.StyleController = this.layoutControl1;
            this.applyForAllStateSimpleButton.TabIndex = 8;
            this.applyForAllStateSimpleButton.Text = "APPLY FOR ALL STATES";
            // 
            // okSimpleButton
            // 
            this.okSimpleButton.AllowFocus = false;
            this.okSimpleButton.DialogResult = DialogResult.OK;
            this.okSimpleButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.okSimpleButton.Location = new Point(788, 12);
            this.okSimpleButton.MinimumSize = new Size(0, 30);
            this.okSimpleButton.Name = "okSimpleButton";
            this.okSimpleButton.Padding = new Padding(20, 0, 20, 0);
            this.okSimpleButton.Size = new Size(100, 30);
            this.okSimpleButton.StyleController = this.layoutControl1;
            this.okSimpleButton.TabIndex = 7;
            this.okSimpleButton.Text = "OK";
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.AllowFocus = false;
            this.cancelSimpleButton.DialogResult = DialogResult.Cancel;
            this.cancelSimpleButton.Location = new Point(684, 12);
            this.cancelSimpleButton.MinimumSize = new Size(0, 30);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Padding = new Padding(20, 0, 20, 0);
            this.cancelSimpleButton.Size = new Size(100, 30);
            this.cancelSimpleButton.StyleController = this.layoutControl1;
            this.cancelSimpleButton.TabIndex = 6;
            this.cancelSimpleButton.Text = "CANCEL";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.Font = new Font("Segoe UI", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup1.AppearanceItemCaption.ForeColor = Color.FromArgb(32, 31, 53);
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItem4,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new Size(900, 54);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(167, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(401, 34);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.applyForAllStateSimpleButton;
            this.layoutControlItem4.Location = new Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new Size(167, 34);
            this.layoutControlItem4.TextSize = new Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cancelSimpleButton;
            this.layoutControlItem2.Location = new Point(672, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(104, 34);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.okSimpleButton;
            this.layoutControlItem3.Location = new Point(776, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(104, 34);
            this.layoutControlItem3.TextSize = new Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.saveSimpleButton;
            this.layoutControlItem1.Location = new Point(568, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(104, 34);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // tabPane1
            // 
            this.tabPane1.AllowCollapse = DevExpress.Utils.DefaultBoolean.Default;
            this.tabPane1.AppearanceButton.Hovered.Font = new Font("Segoe UI", 7.25F, FontStyle.Bold);
            this.tabPane1.AppearanceButton.Hovered.Options.UseFont = true;
            this.tabPane1.AppearanceButton.Normal.Font = new Font("Segoe UI", 7.25F, FontStyle.Bold);
            this.tabPane1.AppearanceButton.Normal.Options.UseFont = true;
            this.tabPane1.AppearanceButton.Pressed.Font = new Font("Segoe UI", 7.25F, FontStyle.Bold);
            this.tabPane1.AppearanceButton.Pressed.Options.UseFont = true;
            this.tabPane1.Dock = DockStyle.Fill;
            this.tabPane1.Location = new Point(0, 0);
            this.tabPane1.Margin = new Padding(0);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.RegularSize = new Size(900, 546);
            this.tabPane1.SelectedPage = null;
            this.tabPane1.Size = new Size(900, 546);
            this.tabPane1.TabAlignment = DevExpress.XtraEditors.Alignment.Far;
            this.tabPane1.TabIndex = 1;
            this.tabPane1.Text = "tabPane1";
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.LightnessEditorViewModel);
            // 
            // LightnessEditorView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabPane1);
            this.Controls.Add(this.layoutControl1);
            this.MinimumSize = new Size(900, 600);
            this.Name = "PaletteEditorView";
            this.Size = new Size(900, 600);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
