namespace SkinEditor.View {
    partial class SkinElementImageView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.ContextButton contextButton1 = new DevExpress.Utils.ContextButton();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.CheckContextButton checkContextButton1 = new DevExpress.Utils.CheckContextButton();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.CheckContextButton checkContextButton2 = new DevExpress.Utils.CheckContextButton();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.CheckContextButton checkContextButton3 = new DevExpress.Utils.CheckContextButton();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions1 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions2 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions3 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions4 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions5 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition3 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition4 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            this.bbiCreateStateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCreateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCreateStateImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCreateImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditStateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.biEditGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditStateImage = new DevExpress.XtraBars.BarButtonItem();
            this.biEditImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLoadStateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.biLoadGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLoadStateImage = new DevExpress.XtraBars.BarButtonItem();
            this.biLoadImage = new DevExpress.XtraBars.BarButtonItem();
            this.biEditSvgImageAndGlyphStates = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemoveStateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.biRemoveGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemoveStateImage = new DevExpress.XtraBars.BarButtonItem();
            this.biRemoveImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiShowStateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.biShowGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiShowStateImage = new DevExpress.XtraBars.BarButtonItem();
            this.biShowImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyStateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyStateImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasteGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasteStateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasteImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasteStateImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSeparateImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSeparateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSeparateStateImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSeparateStateGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.biHorizontal = new DevExpress.XtraBars.BarCheckItem();
            this.biVertical = new DevExpress.XtraBars.BarCheckItem();
            this.biNoResize = new DevExpress.XtraBars.BarCheckItem();
            this.biStretch = new DevExpress.XtraBars.BarCheckItem();
            this.biTile = new DevExpress.XtraBars.BarCheckItem();
            this.popupMenuView = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.bsiLayout = new DevExpress.XtraBars.BarSubItem();
            this.bsiStretch = new DevExpress.XtraBars.BarSubItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.layoutControl = new SkinEditor.Common.SkinLayoutControl();
            this.labelControlForImageCount = new DevExpress.XtraEditors.LabelControl();
            this.tileControl1 = new SkinEditor.View.Common.SkinControls.SkinTileControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.imageContainer = new SkinEditor.View.ImageScrollableControl();
            this.View = new SkinEditor.Modules.ImageView();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.labelControlNoElementContent = new DevExpress.XtraEditors.LabelControl();
            this.windowsUIButtonPanelForImageViewProperties = new DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel();
            this.labelControlForImageStateName = new DevExpress.XtraEditors.LabelControl();
            this.selectedStateImageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.topMarginEdit = new DevExpress.XtraEditors.SpinEdit();
            this.bottomMarginEdit = new DevExpress.XtraEditors.SpinEdit();
            this.leftMarginEdit = new DevExpress.XtraEditors.SpinEdit();
            this.rightMarginEdit = new DevExpress.XtraEditors.SpinEdit();
            this.windowsUIButtonPanel1 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupImagePreview = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciTopMarginEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRightMarginEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLeftMarginEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBottomMarginEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLabelControlForImageStateName = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupForImageView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciForNoElementContent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciImageView = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciWindowsUIButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciWindowsUIButton1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupMenuStateImages = new DevExpress.XtraBars.PopupMenu(this.components);
            this.adornerUIManager1 = new DevExpress.Utils.VisualEffects.AdornerUIManager(this.components);
            this.popupMenuTileControl = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            this.imageContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedStateImageBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topMarginEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomMarginEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftMarginEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightMarginEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupImagePreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTopMarginEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRightMarginEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLeftMarginEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBottomMarginEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelControlForImageStateName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupForImageView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciForNoElementContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWindowsUIButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWindowsUIButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuStateImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adornerUIManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTileControl)).BeginInit();
            this.SuspendLayout();
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.BindingExpressions.AddRange(new DevExpress.Utils.MVVM.BindingExpression[] {
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "CreateGlyph", this.bbiCreateStateGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "CreateGlyph", this.bbiCreateGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "CreateImage", this.bbiCreateStateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "CreateImage", this.bbiCreateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "EditGlyph", this.bbiEditStateGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "EditGlyph", this.biEditGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "EditImage", this.bbiEditStateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "EditImage", this.biEditImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "LoadGlyph", this.bbiLoadStateGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "LoadGlyph", this.biLoadGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "LoadImage", this.bbiLoadStateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "LoadImage", this.biLoadImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "EditSvgImageWithInternalEditor", this.biEditSvgImageAndGlyphStates),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "RemoveStateGlyph", this.bbiRemoveStateGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "RemoveGlyph", this.biRemoveGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "RemoveStateImage", this.bbiRemoveStateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "RemoveImage", this.biRemoveImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "ShowGlyphInExplorer", this.bbiShowStateGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "ShowGlyphInExplorer", this.biShowGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "ShowImageInExplorer", this.bbiShowStateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "ShowImageInExplorer", this.biShowImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "CopyGlyph", this.bbiCopyGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "CopyGlyph", this.bbiCopyStateGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "CopyImage", this.bbiCopyImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "CopyImage", this.bbiCopyStateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "PasteGlyph", this.bbiPasteGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "PasteGlyph", this.bbiPasteStateGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "PasteImage", this.bbiPasteImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "PasteImage", this.bbiPasteStateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "SeparateImage", this.bbiSeparateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "SeparateGlyph", this.bbiSeparateGlyph),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "SeparateImage", this.bbiSeparateStateImage),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinElementImageViewModel), "SeparateGlyph", this.bbiSeparateStateGlyph)});
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.SkinElementImageViewModel);
            // 
            // bbiCreateStateGlyph
            // 
            this.bbiCreateStateGlyph.Caption = "Create...";
            this.bbiCreateStateGlyph.Id = 61;
            this.bbiCreateStateGlyph.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Create;
            this.bbiCreateStateGlyph.Name = "bbiCreateStateGlyph";
            // 
            // bbiCreateGlyph
            // 
            this.bbiCreateGlyph.Caption = "Create...";
            this.bbiCreateGlyph.Id = 10;
            this.bbiCreateGlyph.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Create;
            this.bbiCreateGlyph.Name = "bbiCreateGlyph";
            // 
            // bbiCreateStateImage
            // 
            this.bbiCreateStateImage.Caption = "Create...";
            this.bbiCreateStateImage.Id = 60;
            this.bbiCreateStateImage.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Create;
            this.bbiCreateStateImage.Name = "bbiCreateStateImage";
            // 
            // bbiCreateImage
            // 
            this.bbiCreateImage.Caption = "Create...";
            this.bbiCreateImage.Id = 0;
            this.bbiCreateImage.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Create;
            this.bbiCreateImage.Name = "bbiCreateImage";
            // 
            // bbiEditStateGlyph
            // 
            this.bbiEditStateGlyph.Caption = "Edit";
            this.bbiEditStateGlyph.Id = 43;
            this.bbiEditStateGlyph.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Edit;
            this.bbiEditStateGlyph.Name = "bbiEditStateGlyph";
            // 
            // biEditGlyph
            // 
            this.biEditGlyph.Caption = "Edit...";
            this.biEditGlyph.Id = 14;
            this.biEditGlyph.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Edit;
            this.biEditGlyph.Name = "biEditGlyph";
            // 
            // bbiEditStateImage
            // 
            this.bbiEditStateImage.Caption = "Edit...";
            this.bbiEditStateImage.Id = 41;
            this.bbiEditStateImage.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Edit;
            this.bbiEditStateImage.Name = "bbiEditStateImage";
            // 
            // biEditImage
            // 
            this.biEditImage.Caption = "Edit...";
            this.biEditImage.Id = 6;
            this.biEditImage.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Edit;
            this.biEditImage.Name = "biEditImage";
            // 
            // bbiLoadStateGlyph
            // 
            this.bbiLoadStateGlyph.Caption = "Load...";
            this.bbiLoadStateGlyph.Id = 35;
            this.bbiLoadStateGlyph.Name = "bbiLoadStateGlyph";
            // 
            // biLoadGlyph
            // 
            this.biLoadGlyph.Caption = "Load...";
            this.biLoadGlyph.Id = 12;
            this.biLoadGlyph.Name = "biLoadGlyph";
            // 
            // bbiLoadStateImage
            // 
            this.bbiLoadStateImage.Caption = "Load...";
            this.bbiLoadStateImage.Id = 34;
            this.bbiLoadStateImage.Name = "bbiLoadStateImage";
            // 
            // biLoadImage
            // 
            this.biLoadImage.Caption = "Load...";
            this.biLoadImage.Id = 4;
            this.biLoadImage.Name = "biLoadImage";
            // 
            // biEditSvgImageAndGlyphStates
            // 
            this.biEditSvgImageAndGlyphStates.Caption = "Paint...";
            this.biEditSvgImageAndGlyphStates.Id = 26;
            this.biEditSvgImageAndGlyphStates.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Paint;
            this.biEditSvgImageAndGlyphStates.Name = "biEditSvgImageAndGlyphStates";
            // 
            // bbiRemoveStateGlyph
            // 
            this.bbiRemoveStateGlyph.Caption = "Remove";
            this.bbiRemoveStateGlyph.Id = 51;
            this.bbiRemoveStateGlyph.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Delete;
            this.bbiRemoveStateGlyph.Name = "bbiRemoveStateGlyph";
            // 
            // biRemoveGlyph
            // 
            this.biRemoveGlyph.Caption = "Remove";
            this.biRemoveGlyph.Id = 13;
            this.biRemoveGlyph.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Delete;
            this.biRemoveGlyph.Name = "biRemoveGlyph";
            // 
            // bbiRemoveStateImage
            // 
            this.bbiRemoveStateImage.Caption = "Remove";
            this.bbiRemoveStateImage.Id = 46;
            this.bbiRemoveStateImage.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Delete;
            this.bbiRemoveStateImage.Name = "bbiRemoveStateImage";
            // 
            // biRemoveImage
            // 
            this.biRemoveImage.Caption = "Remove";
            this.biRemoveImage.Id = 5;
            this.biRemoveImage.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Delete;
            this.biRemoveImage.Name = "biRemoveImage";
            // 
            // bbiShowStateGlyph
            // 
            this.bbiShowStateGlyph.Caption = "Show in Explorer...";
            this.bbiShowStateGlyph.Id = 50;
            this.bbiShowStateGlyph.Name = "bbiShowStateGlyph";
            // 
            // biShowGlyph
            // 
            this.biShowGlyph.Caption = "Show in Explorer...";
            this.biShowGlyph.Id = 15;
            this.biShowGlyph.Name = "biShowGlyph";
            // 
            // bbiShowStateImage
            // 
            this.bbiShowStateImage.Caption = "Show in Explorer...";
            this.bbiShowStateImage.Id = 47;
            this.bbiShowStateImage.Name = "bbiShowStateImage";
            // 
            // biShowImage
            // 
            this.biShowImage.Caption = "Show in Explorer...";
            this.biShowImage.Id = 7;
            this.biShowImage.Name = "biShowImage";
            // 
            // bbiCopyGlyph
            // 
            this.bbiCopyGlyph.Caption = "Copy";
            this.bbiCopyGlyph.Id = 29;
            this.bbiCopyGlyph.Name = "bbiCopyGlyph";
            // 
            // bbiCopyStateGlyph
            // 
            this.bbiCopyStateGlyph.Caption = "Copy";
            this.bbiCopyStateGlyph.Id = 48;
            this.bbiCopyStateGlyph.Name = "bbiCopyStateGlyph";
            // 
            // bbiCopyImage
            // 
            this.bbiCopyImage.Caption = "Copy";
            this.bbiCopyImage.Id = 27;
            this.bbiCopyImage.Name = "bbiCopyImage";
            // 
            // bbiCopyStateImage
            // 
            this.bbiCopyStateImage.Caption = "Copy";
            this.bbiCopyStateImage.Id = 44;
            this.bbiCopyStateImage.Name = "bbiCopyStateImage";
            // 
            // bbiPasteGlyph
            // 
            this.bbiPasteGlyph.Caption = "Paste";
            this.bbiPasteGlyph.Id = 30;
            this.bbiPasteGlyph.Name = "bbiPasteGlyph";
            // 
            // bbiPasteStateGlyph
            // 
            this.bbiPasteStateGlyph.Caption = "Paste";
            this.bbiPasteStateGlyph.Id = 49;
            this.bbiPasteStateGlyph.Name = "bbiPasteStateGlyph";
            // 
            // bbiPasteImage
            // 
            this.bbiPasteImage.Caption = "Paste";
            this.bbiPasteImage.Id = 28;
            this.bbiPasteImage.Name = "bbiPasteImage";
            // 
            // bbiPasteStateImage
            // 
            this.bbiPasteStateImage.Caption = "Paste";
            this.bbiPasteStateImage.Id = 45;
            this.bbiPasteStateImage.Name = "bbiPasteStateImage";
            // 
            // bbiSeparateImage
            // 
            this.bbiSeparateImage.Caption = "Set Apart";
            this.bbiSeparateImage.Id = 62;
            this.bbiSeparateImage.Name = "bbiSeparateImage";
            // 
            // bbiSeparateGlyph
            // 
            this.bbiSeparateGlyph.Caption = "Set Apart";
            this.bbiSeparateGlyph.Id = 63;
            this.bbiSeparateGlyph.Name = "bbiSeparateGlyph";
            // 
            // bbiSeparateStateImage
            // 
            this.bbiSeparateStateImage.Caption = "Set Apart";
            this.bbiSeparateStateImage.Id = 64;
            this.bbiSeparateStateImage.Name = "bbiSeparateStateImage";
            // 
            // bbiSeparateStateGlyph
            // 
            this.bbiSeparateStateGlyph.Caption = "Set Apart";
            this.bbiSeparateStateGlyph.Id = 65;
            this.bbiSeparateStateGlyph.Name = "bbiSeparateStateGlyph";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Rename State";
            this.barButtonItem1.Id = 25;
            this.barButtonItem1.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Rename;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // biHorizontal
            // 
            this.biHorizontal.Caption = "Horizontal";
            this.biHorizontal.GroupIndex = 1;
            this.biHorizontal.Id = 20;
            this.biHorizontal.Name = "biHorizontal";
            // 
            // biVertical
            // 
            this.biVertical.Caption = "Vertical";
            this.biVertical.GroupIndex = 1;
            this.biVertical.Id = 19;
            this.biVertical.Name = "biVertical";
            // 
            // biNoResize
            // 
            this.biNoResize.Caption = "NoResize";
            this.biNoResize.GroupIndex = 2;
            this.biNoResize.Id = 23;
            this.biNoResize.Name = "biNoResize";
            // 
            // biStretch
            // 
            this.biStretch.Caption = "Stretch";
            this.biStretch.GroupIndex = 2;
            this.biStretch.Id = 24;
            this.biStretch.Name = "biStretch";
            // 
            // biTile
            // 
            this.biTile.Caption = "Tile";
            this.biTile.GroupIndex = 2;
            this.biTile.Id = 22;
            this.biTile.Name = "biTile";
            // 
            // popupMenuView
            // 
            this.popupMenuView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiLayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiStretch)});
            this.popupMenuView.Manager = this.barManager1;
            this.popupMenuView.Name = "popupMenuView";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Image";
            this.barSubItem1.Id = 32;
            this.barSubItem1.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.ImageContextMenu;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCreateImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.biLoadImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSeparateImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.biEditImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyImage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.biRemoveImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.biShowImage, true)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Glyph";
            this.barSubItem2.Id = 33;
            this.barSubItem2.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.GlyphContextMenu;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCreateGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.biLoadGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSeparateGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.biEditGlyph, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyGlyph, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.biRemoveGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.biShowGlyph, true)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // bsiLayout
            // 
            this.bsiLayout.Caption = "Orientation";
            this.bsiLayout.Id = 17;
            this.bsiLayout.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biVertical),
            new DevExpress.XtraBars.LinkPersistInfo(this.biHorizontal)});
            this.bsiLayout.Name = "bsiLayout";
            // 
            // bsiStretch
            // 
            this.bsiStretch.Caption = "Stretch Mode";
            this.bsiStretch.Id = 18;
            this.bsiStretch.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biTile),
            new DevExpress.XtraBars.LinkPersistInfo(this.biNoResize),
            new DevExpress.XtraBars.LinkPersistInfo(this.biStretch)});
            this.bsiStretch.Name = "bsiStretch";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiCreateImage,
            this.barStaticItem1,
            this.biLoadImage,
            this.biRemoveImage,
            this.biEditImage,
            this.biShowImage,
            this.bbiCreateGlyph,
            this.biLoadGlyph,
            this.biRemoveGlyph,
            this.biEditGlyph,
            this.biShowGlyph,
            this.bsiLayout,
            this.bsiStretch,
            this.biVertical,
            this.biHorizontal,
            this.biTile,
            this.biNoResize,
            this.biStretch,
            this.barButtonItem1,
            this.biEditSvgImageAndGlyphStates,
            this.bbiCopyImage,
            this.bbiPasteImage,
            this.bbiCopyGlyph,
            this.bbiPasteGlyph,
            this.barSubItem1,
            this.barSubItem2,
            this.bbiLoadStateImage,
            this.bbiLoadStateGlyph,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barSubItem3,
            this.barSubItem4,
            this.bbiEditStateImage,
            this.bbiEditStateGlyph,
            this.bbiCopyStateImage,
            this.bbiPasteStateImage,
            this.bbiRemoveStateImage,
            this.bbiShowStateImage,
            this.bbiCopyStateGlyph,
            this.bbiPasteStateGlyph,
            this.bbiShowStateGlyph,
            this.bbiRemoveStateGlyph,
            this.barButtonItem2,
            this.barSubItem5,
            this.bbiCreateStateImage,
            this.bbiCreateStateGlyph,
            this.bbiSeparateImage,
            this.bbiSeparateGlyph,
            this.bbiSeparateStateImage,
            this.bbiSeparateStateGlyph});
            this.barManager1.MaxItemId = 66;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(10, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(901, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(10, 404);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(901, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(10, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 404);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(911, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 404);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "Image";
            this.barStaticItem1.Id = 2;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Remove";
            this.barButtonItem4.Id = 36;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Remove";
            this.barButtonItem5.Id = 37;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Image";
            this.barSubItem3.Id = 38;
            this.barSubItem3.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.ImageContextMenu;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiCreateStateImage, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiLoadStateImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSeparateStateImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEditStateImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyStateImage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteStateImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRemoveStateImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiShowStateImage, true)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Glyph";
            this.barSubItem4.Id = 39;
            this.barSubItem4.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.GlyphContextMenu;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCreateStateGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiLoadStateGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSeparateStateGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEditStateGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyStateGlyph, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteStateGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRemoveStateGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiShowStateGlyph, true)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = 58;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barSubItem5
            // 
            this.barSubItem5.Id = 59;
            this.barSubItem5.Name = "barSubItem5";
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.BackColor = System.Drawing.Color.Transparent;
            this.layoutControl.Controls.Add(this.labelControlForImageCount);
            this.layoutControl.Controls.Add(this.tileControl1);
            this.layoutControl.Controls.Add(this.imageContainer);
            this.layoutControl.Controls.Add(this.panelControl);
            this.layoutControl.Controls.Add(this.windowsUIButtonPanelForImageViewProperties);
            this.layoutControl.Controls.Add(this.labelControlForImageStateName);
            this.layoutControl.Controls.Add(this.topMarginEdit);
            this.layoutControl.Controls.Add(this.bottomMarginEdit);
            this.layoutControl.Controls.Add(this.leftMarginEdit);
            this.layoutControl.Controls.Add(this.rightMarginEdit);
            this.layoutControl.Controls.Add(this.windowsUIButtonPanel1);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(10, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(460, 126, 775, 746);
            this.layoutControl.Root = this.layoutControlGroup1;
            this.layoutControl.Size = new System.Drawing.Size(901, 404);
            this.layoutControl.TabIndex = 6;
            this.layoutControl.Text = "layoutControl1";
            // 
            // labelControlForImageCount
            // 
            this.labelControlForImageCount.Appearance.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlForImageCount.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelControlForImageCount.Appearance.Options.UseFont = true;
            this.labelControlForImageCount.Appearance.Options.UseForeColor = true;
            this.labelControlForImageCount.Appearance.Options.UseTextOptions = true;
            this.labelControlForImageCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControlForImageCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlForImageCount.Location = new System.Drawing.Point(267, 379);
            this.labelControlForImageCount.Name = "labelControlForImageCount";
            this.labelControlForImageCount.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.labelControlForImageCount.Size = new System.Drawing.Size(632, 23);
            this.labelControlForImageCount.StyleController = this.layoutControl;
            this.labelControlForImageCount.TabIndex = 18;
            this.labelControlForImageCount.Text = "labelControl1";
            // 
            // tileControl1
            // 
            this.tileControl1.AllowDisabledStateIndication = false;
            this.tileControl1.AllowDrag = false;
            this.tileControl1.AllowDragTilesBetweenGroups = false;
            this.tileControl1.AllowDrop = true;
            this.tileControl1.AllowSelectedItem = true;
            this.tileControl1.ContextButtonOptions.AnimationType = DevExpress.Utils.ContextAnimationType.OpacityAnimation;
            contextButton1.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Right;
            contextButton1.Id = new System.Guid("a29eaf88-9fe7-4afe-b2d1-6c165e9b4d86");
            contextButton1.ImageOptionsCollection.ItemNormal.SvgImage = global::SkinEditor.Properties.Resources.Rename1;
            contextButton1.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(12, 12);
            contextButton1.Name = "renameContextButton";
            contextButton1.Padding = new System.Windows.Forms.Padding(4);
            toolTipItem1.Text = "Rename";
            superToolTip1.Items.Add(toolTipItem1);
            contextButton1.SuperTip = superToolTip1;
            checkContextButton1.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Top;
            checkContextButton1.Caption = null;
            checkContextButton1.Id = new System.Guid("1d866ea2-a609-40d0-8082-f2f4f006c116");
            checkContextButton1.ImageOptionsCollection.ItemNormal.SvgImage = global::SkinEditor.Properties.Resources.Color1;
            checkContextButton1.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(12, 12);
            checkContextButton1.Name = "color1ContextItem";
            checkContextButton1.Padding = new System.Windows.Forms.Padding(4);
            toolTipItem2.Text = "Apply Color 1";
            superToolTip2.Items.Add(toolTipItem2);
            checkContextButton1.SuperTip = superToolTip2;
            checkContextButton2.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Top;
            checkContextButton2.Caption = null;
            checkContextButton2.Id = new System.Guid("ea9aca81-ae30-4669-b092-7bd7daec4188");
            checkContextButton2.ImageOptionsCollection.ItemNormal.SvgImage = global::SkinEditor.Properties.Resources.Color2;
            checkContextButton2.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(12, 12);
            checkContextButton2.Name = "color2ContextItem";
            checkContextButton2.Padding = new System.Windows.Forms.Padding(4);
            toolTipItem3.Text = "Apply Color 2";
            superToolTip3.Items.Add(toolTipItem3);
            checkContextButton2.SuperTip = superToolTip3;
            checkContextButton3.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Top;
            checkContextButton3.Caption = null;
            checkContextButton3.Id = new System.Guid("b1b0ee31-39f2-4933-9398-f52647ca3c68");
            checkContextButton3.ImageOptionsCollection.ItemNormal.SvgImage = global::SkinEditor.Properties.Resources.NoColor;
            checkContextButton3.ImageOptionsCollection.ItemNormal.SvgImageSize = new System.Drawing.Size(12, 12);
            checkContextButton3.Name = "noColorContextItem";
            checkContextButton3.Padding = new System.Windows.Forms.Padding(4);
            toolTipItem4.Text = "Desaturate";
            superToolTip4.Items.Add(toolTipItem4);
            checkContextButton3.SuperTip = superToolTip4;
            this.tileControl1.ContextButtons.Add(contextButton1);
            this.tileControl1.ContextButtons.Add(checkContextButton1);
            this.tileControl1.ContextButtons.Add(checkContextButton2);
            this.tileControl1.ContextButtons.Add(checkContextButton3);
            this.tileControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tileControl1.IndentBetweenItems = 6;
            this.tileControl1.ItemContentAnimation = DevExpress.XtraEditors.TileItemContentAnimationType.ScrollDown;
            this.tileControl1.ItemPadding = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.tileControl1.LayoutMode = DevExpress.XtraEditors.TileControlLayoutMode.Adaptive;
            this.tileControl1.Location = new System.Drawing.Point(265, 21);
            this.tileControl1.MaxId = 9;
            this.tileControl1.Name = "tileControl1";
            this.tileControl1.OptionsAdaptiveLayout.ItemMinSize = new System.Drawing.Size(120, 100);
            this.tileControl1.OptionsAdaptiveLayout.ScrollMode = DevExpress.XtraEditors.TileControlAdaptiveLayoutScrollMode.Vertical;
            this.tileControl1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tileControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.tileControl1.ScrollButtonFadeAnimationTime = 100;
            this.tileControl1.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollBar;
            this.tileControl1.Size = new System.Drawing.Size(636, 367);
            this.tileControl1.TabIndex = 17;
            this.tileControl1.Text = "tileControl1";
            this.tileControl1.ToolTipController = this.toolTipController;
            this.tileControl1.UseBackColor2 = false;
            this.tileControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTileControlMouseDown);
            // 
            // imageContainer
            // 
            this.imageContainer.AllowTouchScroll = true;
            this.imageContainer.Controls.Add(this.View);
            this.imageContainer.Location = new System.Drawing.Point(4, 27);
            this.imageContainer.Name = "imageContainer";
            this.imageContainer.Size = new System.Drawing.Size(247, 162);
            this.imageContainer.TabIndex = 16;
            this.imageContainer.SizeChanged += new System.EventHandler(this.OnXtraScrollableControlSizeChanged);
            // 
            // View
            // 
            this.View.AllowDrawBorder = false;
            this.View.AppearanceHoverText.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.View.AppearanceHoverText.FontStyleDelta = System.Drawing.FontStyle.Underline;
            this.View.AppearanceHoverText.ForeColor = System.Drawing.Color.White;
            this.View.AppearanceHoverText.Options.UseFont = true;
            this.View.AppearanceHoverText.Options.UseForeColor = true;
            this.View.AppearanceText.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.View.AppearanceText.ForeColor = System.Drawing.Color.White;
            this.View.AppearanceText.Options.UseFont = true;
            this.View.AppearanceText.Options.UseForeColor = true;
            this.View.BackColor = System.Drawing.Color.White;
            this.View.ContentPadding = new System.Windows.Forms.Padding(12);
            this.View.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.View.GridLineColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.View.Location = new System.Drawing.Point(0, 0);
            this.View.LocationOffset = new System.Drawing.Point(-8, -8);
            this.View.MarginLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(0)))), ((int)(((byte)(223)))));
            this.View.Name = "View";
            this.View.PicForGlyph = global::SkinEditor.Properties.Resources.GlyphImagePreview;
            this.View.PicForImage = global::SkinEditor.Properties.Resources.ImageImagePreview;
            this.View.ShouldUpdateBitmap = false;
            this.View.ShowGrid = false;
            this.View.Size = new System.Drawing.Size(234, 146);
            this.View.TabIndex = 5;
            this.View.TextForGlyph = "None";
            this.View.TextForImage = "30x30";
            this.View.Zoom = 1F;
            this.View.Changed += new System.EventHandler(this.OnViewChanged);
            this.View.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnViewMouseClick);
            // 
            // panelControl
            // 
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Controls.Add(this.labelControlNoElementContent);
            this.panelControl.Location = new System.Drawing.Point(2, 194);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(251, 181);
            this.panelControl.TabIndex = 14;
            // 
            // labelControlNoElementContent
            // 
            this.labelControlNoElementContent.AllowHtmlString = true;
            this.labelControlNoElementContent.Appearance.BackColor = System.Drawing.Color.White;
            this.labelControlNoElementContent.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.labelControlNoElementContent.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelControlNoElementContent.Appearance.Options.UseBackColor = true;
            this.labelControlNoElementContent.Appearance.Options.UseBorderColor = true;
            this.labelControlNoElementContent.Appearance.Options.UseForeColor = true;
            this.labelControlNoElementContent.Appearance.Options.UseTextOptions = true;
            this.labelControlNoElementContent.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControlNoElementContent.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControlNoElementContent.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlNoElementContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControlNoElementContent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControlNoElementContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlNoElementContent.Location = new System.Drawing.Point(0, 0);
            this.labelControlNoElementContent.Name = "labelControlNoElementContent";
            this.labelControlNoElementContent.Size = new System.Drawing.Size(251, 181);
            this.labelControlNoElementContent.TabIndex = 0;
            this.labelControlNoElementContent.Text = "<size=12><color=180,180,180>No element content</color></size><br><href=ImageAndGlyp" +
    "h>\r\nCreate image and glyph</href><br>Load existing <href=Image>image</href> or <" +
    "href=Glyph>glyph</href> ";
            this.labelControlNoElementContent.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.OnLabelControlHyperlinkClick);
            this.labelControlNoElementContent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnViewMouseClick);
            // 
            // windowsUIButtonPanelForImageViewProperties
            // 
            this.windowsUIButtonPanelForImageViewProperties.AllowGlyphSkinning = false;
            this.windowsUIButtonPanelForImageViewProperties.AutoSizeInLayoutControl = false;
            this.windowsUIButtonPanelForImageViewProperties.ButtonInterval = 6;
            windowsUIButtonImageOptions1.SvgImage = global::SkinEditor.Properties.Resources.ImageImagePreview;
            toolTipItem5.Text = "Hide Image";
            superToolTip5.Items.Add(toolTipItem5);
            windowsUIButtonImageOptions2.SvgImage = global::SkinEditor.Properties.Resources.GlyphImagePreview;
            toolTipItem6.Text = "Hide Glyph";
            superToolTip6.Items.Add(toolTipItem6);
            windowsUIButtonImageOptions3.SvgImage = global::SkinEditor.Properties.Resources.Grid;
            toolTipItem7.Text = "Hide Grid";
            superToolTip7.Items.Add(toolTipItem7);
            windowsUIButtonImageOptions4.SvgImage = global::SkinEditor.Properties.Resources.Margins;
            toolTipItem8.Text = "Hide Margins";
            superToolTip8.Items.Add(toolTipItem8);
            this.windowsUIButtonPanelForImageViewProperties.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraBars.Docking2010.WindowsUIButton("Image", false, windowsUIButtonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton, "", -1, true, superToolTip5, true, true, true, null, -1, false),
            new DevExpress.XtraBars.Docking2010.WindowsUIButton("Glyph", false, windowsUIButtonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton, "", -1, true, superToolTip6, true, true, true, null, -1, false),
            new DevExpress.XtraBars.Docking2010.WindowsUIButton("Grid", false, windowsUIButtonImageOptions3, DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton, "", -1, true, superToolTip7, true, true, true, null, -1, false),
            new DevExpress.XtraBars.Docking2010.WindowsUIButton("Margins", false, windowsUIButtonImageOptions4, DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton, "", -1, true, superToolTip8, true, true, true, null, -1, false)});
            this.windowsUIButtonPanelForImageViewProperties.ContentAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.windowsUIButtonPanelForImageViewProperties.Location = new System.Drawing.Point(87, 2);
            this.windowsUIButtonPanelForImageViewProperties.MaximumSize = new System.Drawing.Size(0, 20);
            this.windowsUIButtonPanelForImageViewProperties.MinimumSize = new System.Drawing.Size(0, 20);
            this.windowsUIButtonPanelForImageViewProperties.Name = "windowsUIButtonPanelForImageViewProperties";
            this.windowsUIButtonPanelForImageViewProperties.Size = new System.Drawing.Size(166, 20);
            this.windowsUIButtonPanelForImageViewProperties.TabIndex = 10;
            this.windowsUIButtonPanelForImageViewProperties.Text = "windowsUIButtonPanel1";
            this.windowsUIButtonPanelForImageViewProperties.ToolTipController = this.toolTipController;
            this.windowsUIButtonPanelForImageViewProperties.UseButtonBackgroundImages = false;
            this.windowsUIButtonPanelForImageViewProperties.ButtonUnchecked += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.OnWindowsUIButtonPanelButtonUnchecked);
            this.windowsUIButtonPanelForImageViewProperties.ButtonChecked += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.OnWindowsUIButtonPanelButtonChecked);
            // 
            // labelControlForImageStateName
            // 
            this.labelControlForImageStateName.Appearance.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlForImageStateName.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelControlForImageStateName.Appearance.Options.UseFont = true;
            this.labelControlForImageStateName.Appearance.Options.UseForeColor = true;
            this.labelControlForImageStateName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.selectedStateImageBindingSource, "BindableUpperName", true));
            this.labelControlForImageStateName.Location = new System.Drawing.Point(2, 2);
            this.labelControlForImageStateName.Name = "labelControlForImageStateName";
            this.labelControlForImageStateName.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.labelControlForImageStateName.Size = new System.Drawing.Size(81, 20);
            this.labelControlForImageStateName.StyleController = this.layoutControl;
            this.labelControlForImageStateName.TabIndex = 11;
            this.labelControlForImageStateName.Text = "labelControl1";
            // 
            // selectedStateImageBindingSource
            // 
            this.selectedStateImageBindingSource.DataSource = typeof(SkinEditor.ViewModel.SkinItemStateImageViewModel);
            // 
            // topMarginEdit
            // 
            this.topMarginEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.topMarginEdit.Location = new System.Drawing.Point(65, 379);
            this.topMarginEdit.MaximumSize = new System.Drawing.Size(0, 23);
            this.topMarginEdit.MinimumSize = new System.Drawing.Size(0, 23);
            this.topMarginEdit.Name = "topMarginEdit";
            this.topMarginEdit.Properties.Appearance.Options.UseImage = true;
            this.topMarginEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.topMarginEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.topMarginEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.topMarginEdit.Properties.ContextImageOptions.SvgImage = global::SkinEditor.Properties.Resources.MarginTop;
            this.topMarginEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.topMarginEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.topMarginEdit.Properties.Mask.EditMask = "n0";
            this.topMarginEdit.Properties.MaxLength = 2;
            this.topMarginEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.topMarginEdit.Size = new System.Drawing.Size(60, 23);
            this.topMarginEdit.StyleController = this.layoutControl;
            toolTipItem9.Text = "Top Margin";
            superToolTip9.Items.Add(toolTipItem9);
            this.topMarginEdit.SuperTip = superToolTip9;
            this.topMarginEdit.TabIndex = 6;
            this.topMarginEdit.ToolTipController = this.toolTipController;
            this.topMarginEdit.EditValueChanged += new System.EventHandler(this.marginEdit_EditValueChanged);
            // 
            // bottomMarginEdit
            // 
            this.bottomMarginEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.bottomMarginEdit.Location = new System.Drawing.Point(193, 379);
            this.bottomMarginEdit.MaximumSize = new System.Drawing.Size(0, 23);
            this.bottomMarginEdit.MinimumSize = new System.Drawing.Size(0, 23);
            this.bottomMarginEdit.Name = "bottomMarginEdit";
            this.bottomMarginEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.bottomMarginEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bottomMarginEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bottomMarginEdit.Properties.ContextImageOptions.SvgImage = global::SkinEditor.Properties.Resources.MarginBottom;
            this.bottomMarginEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bottomMarginEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bottomMarginEdit.Properties.Mask.EditMask = "n0";
            this.bottomMarginEdit.Properties.MaxLength = 2;
            this.bottomMarginEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.bottomMarginEdit.Size = new System.Drawing.Size(60, 23);
            this.bottomMarginEdit.StyleController = this.layoutControl;
            toolTipItem10.Text = "Bottom Margin";
            superToolTip10.Items.Add(toolTipItem10);
            this.bottomMarginEdit.SuperTip = superToolTip10;
            this.bottomMarginEdit.TabIndex = 8;
            this.bottomMarginEdit.ToolTipController = this.toolTipController;
            this.bottomMarginEdit.EditValueChanged += new System.EventHandler(this.marginEdit_EditValueChanged);
            // 
            // leftMarginEdit
            // 
            this.leftMarginEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.leftMarginEdit.Location = new System.Drawing.Point(2, 379);
            this.leftMarginEdit.MaximumSize = new System.Drawing.Size(0, 23);
            this.leftMarginEdit.MinimumSize = new System.Drawing.Size(0, 23);
            this.leftMarginEdit.Name = "leftMarginEdit";
            this.leftMarginEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.leftMarginEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.leftMarginEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leftMarginEdit.Properties.ContextImageOptions.SvgImage = global::SkinEditor.Properties.Resources.MarginLeft;
            this.leftMarginEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.leftMarginEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.leftMarginEdit.Properties.Mask.EditMask = "n0";
            this.leftMarginEdit.Properties.MaxLength = 2;
            this.leftMarginEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.leftMarginEdit.Properties.ValidateOnEnterKey = true;
            this.leftMarginEdit.Size = new System.Drawing.Size(59, 23);
            this.leftMarginEdit.StyleController = this.layoutControl;
            toolTipItem11.Text = "Left Margin";
            superToolTip11.Items.Add(toolTipItem11);
            this.leftMarginEdit.SuperTip = superToolTip11;
            this.leftMarginEdit.TabIndex = 9;
            this.leftMarginEdit.ToolTipController = this.toolTipController;
            this.leftMarginEdit.EditValueChanged += new System.EventHandler(this.marginEdit_EditValueChanged);
            // 
            // rightMarginEdit
            // 
            this.rightMarginEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rightMarginEdit.Location = new System.Drawing.Point(129, 379);
            this.rightMarginEdit.MaximumSize = new System.Drawing.Size(0, 23);
            this.rightMarginEdit.MinimumSize = new System.Drawing.Size(0, 23);
            this.rightMarginEdit.Name = "rightMarginEdit";
            this.rightMarginEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.rightMarginEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.rightMarginEdit.Properties.AutoHeight = false;
            this.rightMarginEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rightMarginEdit.Properties.ContextImageOptions.SvgImage = global::SkinEditor.Properties.Resources.MarginRight;
            this.rightMarginEdit.Properties.Mask.EditMask = "n0";
            this.rightMarginEdit.Properties.MaxLength = 2;
            this.rightMarginEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.rightMarginEdit.Properties.ValidateOnEnterKey = true;
            this.rightMarginEdit.Size = new System.Drawing.Size(60, 23);
            this.rightMarginEdit.StyleController = this.layoutControl;
            toolTipItem12.Text = "Right Margin";
            superToolTip12.Items.Add(toolTipItem12);
            this.rightMarginEdit.SuperTip = superToolTip12;
            this.rightMarginEdit.TabIndex = 7;
            this.rightMarginEdit.ToolTipController = this.toolTipController;
            this.rightMarginEdit.EditValueChanged += new System.EventHandler(this.marginEdit_EditValueChanged);
            // 
            // windowsUIButtonPanel1
            // 
            this.windowsUIButtonPanel1.AllowGlyphSkinning = false;
            this.windowsUIButtonPanel1.AutoSizeInLayoutControl = false;
            this.windowsUIButtonPanel1.ButtonInterval = 6;
            windowsUIButtonImageOptions5.SvgImage = global::SkinEditor.Properties.Resources.InvertBackground;
            windowsUIButtonImageOptions5.SvgImageSize = new System.Drawing.Size(16, 16);
            toolTipItem13.Text = "Dark Background";
            superToolTip13.Items.Add(toolTipItem13);
            this.windowsUIButtonPanel1.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraBars.Docking2010.WindowsUIButton("", false, windowsUIButtonImageOptions5, DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton, "", -1, true, superToolTip13, true, false, true, null, -1, false)});
            this.windowsUIButtonPanel1.ContentAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.windowsUIButtonPanel1.Location = new System.Drawing.Point(267, 2);
            this.windowsUIButtonPanel1.MaximumSize = new System.Drawing.Size(0, 20);
            this.windowsUIButtonPanel1.MinimumSize = new System.Drawing.Size(0, 20);
            this.windowsUIButtonPanel1.Name = "windowsUIButtonPanel1";
            this.windowsUIButtonPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.windowsUIButtonPanel1.Size = new System.Drawing.Size(632, 20);
            this.windowsUIButtonPanel1.TabIndex = 10;
            this.windowsUIButtonPanel1.Text = "windowsUIButtonPanel1";
            this.windowsUIButtonPanel1.ToolTipController = this.toolTipController;
            this.windowsUIButtonPanel1.UseButtonBackgroundImages = false;
            this.windowsUIButtonPanel1.ButtonUnchecked += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.windowsUIButtonPanel1_ButtonUnchecked);
            this.windowsUIButtonPanel1.ButtonChecked += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.windowsUIButtonPanel1_ButtonChecked);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup1.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupImagePreview,
            this.lciLabelControlForImageStateName,
            this.groupForImageView,
            this.lciWindowsUIButton,
            this.splitterItem1,
            this.layoutControlGroup3});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(901, 404);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupImagePreview
            // 
            this.groupImagePreview.GroupBordersVisible = false;
            this.groupImagePreview.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciTopMarginEdit,
            this.lciRightMarginEdit,
            this.lciLeftMarginEdit,
            this.lciBottomMarginEdit});
            this.groupImagePreview.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.groupImagePreview.Location = new System.Drawing.Point(0, 377);
            this.groupImagePreview.Name = "groupImagePreview";
            columnDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition1.Width = 25D;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition2.Width = 25D;
            columnDefinition3.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition3.Width = 25D;
            columnDefinition4.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition4.Width = 25D;
            this.groupImagePreview.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition1,
            columnDefinition2,
            columnDefinition3,
            columnDefinition4});
            rowDefinition1.Height = 27D;
            rowDefinition1.SizeType = System.Windows.Forms.SizeType.AutoSize;
            this.groupImagePreview.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition1});
            this.groupImagePreview.Size = new System.Drawing.Size(255, 27);
            // 
            // lciTopMarginEdit
            // 
            this.lciTopMarginEdit.Control = this.topMarginEdit;
            this.lciTopMarginEdit.Enabled = false;
            this.lciTopMarginEdit.Location = new System.Drawing.Point(63, 0);
            this.lciTopMarginEdit.MaxSize = new System.Drawing.Size(0, 27);
            this.lciTopMarginEdit.MinSize = new System.Drawing.Size(54, 27);
            this.lciTopMarginEdit.Name = "lciTopMarginEdit";
            this.lciTopMarginEdit.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lciTopMarginEdit.Size = new System.Drawing.Size(64, 27);
            this.lciTopMarginEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTopMarginEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lciTopMarginEdit.TextVisible = false;
            // 
            // lciRightMarginEdit
            // 
            this.lciRightMarginEdit.Control = this.rightMarginEdit;
            this.lciRightMarginEdit.Enabled = false;
            this.lciRightMarginEdit.Location = new System.Drawing.Point(127, 0);
            this.lciRightMarginEdit.MaxSize = new System.Drawing.Size(0, 27);
            this.lciRightMarginEdit.MinSize = new System.Drawing.Size(54, 27);
            this.lciRightMarginEdit.Name = "lciRightMarginEdit";
            this.lciRightMarginEdit.OptionsTableLayoutItem.ColumnIndex = 2;
            this.lciRightMarginEdit.Size = new System.Drawing.Size(64, 27);
            this.lciRightMarginEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRightMarginEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lciRightMarginEdit.TextVisible = false;
            // 
            // lciLeftMarginEdit
            // 
            this.lciLeftMarginEdit.Control = this.leftMarginEdit;
            this.lciLeftMarginEdit.Enabled = false;
            this.lciLeftMarginEdit.Location = new System.Drawing.Point(0, 0);
            this.lciLeftMarginEdit.MaxSize = new System.Drawing.Size(0, 27);
            this.lciLeftMarginEdit.MinSize = new System.Drawing.Size(54, 27);
            this.lciLeftMarginEdit.Name = "lciLeftMarginEdit";
            this.lciLeftMarginEdit.Size = new System.Drawing.Size(63, 27);
            this.lciLeftMarginEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLeftMarginEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lciLeftMarginEdit.TextVisible = false;
            // 
            // lciBottomMarginEdit
            // 
            this.lciBottomMarginEdit.Control = this.bottomMarginEdit;
            this.lciBottomMarginEdit.Enabled = false;
            this.lciBottomMarginEdit.Location = new System.Drawing.Point(191, 0);
            this.lciBottomMarginEdit.MaxSize = new System.Drawing.Size(0, 27);
            this.lciBottomMarginEdit.MinSize = new System.Drawing.Size(54, 27);
            this.lciBottomMarginEdit.Name = "lciBottomMarginEdit";
            this.lciBottomMarginEdit.OptionsTableLayoutItem.ColumnIndex = 3;
            this.lciBottomMarginEdit.Size = new System.Drawing.Size(64, 27);
            this.lciBottomMarginEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBottomMarginEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lciBottomMarginEdit.TextVisible = false;
            // 
            // lciLabelControlForImageStateName
            // 
            this.lciLabelControlForImageStateName.Control = this.labelControlForImageStateName;
            this.lciLabelControlForImageStateName.Location = new System.Drawing.Point(0, 0);
            this.lciLabelControlForImageStateName.MinSize = new System.Drawing.Size(80, 17);
            this.lciLabelControlForImageStateName.Name = "lciLabelControlForImageStateName";
            this.lciLabelControlForImageStateName.Size = new System.Drawing.Size(85, 24);
            this.lciLabelControlForImageStateName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLabelControlForImageStateName.TextSize = new System.Drawing.Size(0, 0);
            this.lciLabelControlForImageStateName.TextVisible = false;
            // 
            // groupForImageView
            // 
            this.groupForImageView.GroupBordersVisible = false;
            this.groupForImageView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciForNoElementContent,
            this.layoutControlGroup2});
            this.groupForImageView.Location = new System.Drawing.Point(0, 24);
            this.groupForImageView.Name = "groupForImageView";
            this.groupForImageView.Size = new System.Drawing.Size(255, 353);
            // 
            // lciForNoElementContent
            // 
            this.lciForNoElementContent.Control = this.panelControl;
            this.lciForNoElementContent.Location = new System.Drawing.Point(0, 168);
            this.lciForNoElementContent.MaxSize = new System.Drawing.Size(400, 0);
            this.lciForNoElementContent.MinSize = new System.Drawing.Size(255, 150);
            this.lciForNoElementContent.Name = "lciForNoElementContent";
            this.lciForNoElementContent.Size = new System.Drawing.Size(255, 185);
            this.lciForNoElementContent.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciForNoElementContent.TextSize = new System.Drawing.Size(0, 0);
            this.lciForNoElementContent.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciImageView});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(255, 168);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 3, 2, 2);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // lciImageView
            // 
            this.lciImageView.Control = this.imageContainer;
            this.lciImageView.Location = new System.Drawing.Point(0, 0);
            this.lciImageView.MaxSize = new System.Drawing.Size(400, 0);
            this.lciImageView.MinSize = new System.Drawing.Size(247, 150);
            this.lciImageView.Name = "lciImageView";
            this.lciImageView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciImageView.Size = new System.Drawing.Size(247, 162);
            this.lciImageView.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciImageView.TextSize = new System.Drawing.Size(0, 0);
            this.lciImageView.TextVisible = false;
            // 
            // lciWindowsUIButton
            // 
            this.lciWindowsUIButton.Control = this.windowsUIButtonPanelForImageViewProperties;
            this.lciWindowsUIButton.Location = new System.Drawing.Point(85, 0);
            this.lciWindowsUIButton.Name = "lciWindowsUIButton";
            this.lciWindowsUIButton.Size = new System.Drawing.Size(170, 24);
            this.lciWindowsUIButton.TextSize = new System.Drawing.Size(0, 0);
            this.lciWindowsUIButton.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(255, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllItems;
            this.splitterItem1.Size = new System.Drawing.Size(10, 404);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciWindowsUIButton1,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(265, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(636, 404);
            // 
            // lciWindowsUIButton1
            // 
            this.lciWindowsUIButton1.Control = this.windowsUIButtonPanel1;
            this.lciWindowsUIButton1.CustomizationFormText = "lciWindowsUIButton";
            this.lciWindowsUIButton1.Location = new System.Drawing.Point(0, 0);
            this.lciWindowsUIButton1.Name = "lciWindowsUIButton1";
            this.lciWindowsUIButton1.Size = new System.Drawing.Size(636, 24);
            this.lciWindowsUIButton1.Text = "lciWindowsUIButton";
            this.lciWindowsUIButton1.TextSize = new System.Drawing.Size(0, 0);
            this.lciWindowsUIButton1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.tileControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, -3, -11);
            this.layoutControlItem1.Size = new System.Drawing.Size(636, 353);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.labelControlForImageCount;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 377);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(0, 27);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(15, 27);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(636, 27);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // popupMenuStateImages
            // 
            this.popupMenuStateImages.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.popupMenuStateImages.Manager = this.barManager1;
            this.popupMenuStateImages.Name = "popupMenuStateImages";
            // 
            // adornerUIManager1
            // 
            this.adornerUIManager1.Owner = this;
            // 
            // popupMenuTileControl
            // 
            this.popupMenuTileControl.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4)});
            this.popupMenuTileControl.Manager = this.barManager1;
            this.popupMenuTileControl.Name = "popupMenuTileControl";
            // 
            // SkinElementImageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SkinElementImageView";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.Size = new System.Drawing.Size(921, 414);
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            this.imageContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectedStateImageBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topMarginEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomMarginEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftMarginEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightMarginEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupImagePreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTopMarginEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRightMarginEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLeftMarginEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBottomMarginEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelControlForImageStateName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupForImageView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciForNoElementContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWindowsUIButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWindowsUIButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuStateImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adornerUIManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTileControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
