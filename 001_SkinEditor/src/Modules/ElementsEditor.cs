/*
 * A WinForms user control that lets the user pick a skin element from a tree bound to an Elements
 * collection and edit it in an embedded image editor, with property grids, a preview, a loupe and
 * a hidden help page beside it. Focusing a tree node stores the child's index on its parent,
 * refreshes both previews, raises ActiveElementChanged, and raises ProductChanged only when the
 * top-level object differs from the last one reported. Image and margin edits from the editor are
 * re-raised as ImageChanged and MarginsChanged, and they set a dirty flag that stays set until
 * ClearDirty. While the updating flag is true, focus changes are ignored.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace SkinEditor.Modules {


  public class ElementsEditor : DevExpress.XtraEditors.XtraUserControl {
    private DevExpress.XtraTreeList.TreeList treeList1;
    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
    private ImagePreview iElementPreview;
    private DevExpress.XtraEditors.GroupControl gcElementEditor;
    private DevExpress.XtraEditors.GroupControl gcProductPreview;
    public ImageEditor iImageEditor;
    private DevExpress.XtraEditors.SplitContainerControl spElementsEditor;
    public DevExpress.XtraTab.XtraTabControl tcImage;
    public DevExpress.XtraTab.XtraTabPage tbPreview;
    public DevExpress.XtraTab.XtraTabPage tpImage;
    public DevExpress.XtraTab.XtraTabPage tpGlyph;
    private DevExpress.XtraEditors.SplitContainerControl spElements;
    private DevExpress.XtraEditors.SplitContainerControl spMainContainer;
    public System.Windows.Forms.PropertyGrid peImage;
    public System.Windows.Forms.PropertyGrid peGlyph;
    private DevExpress.XtraTab.XtraTabPage tpLoupe;
    private LoupeControl loupe;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Created lazily by the Elements getter. The setter only replaces this field, because the
    /// tree's DataSource is assigned once in the constructor.
    /// </summary>
    private Elements elements = null;
    /// <summary>
    /// When true, treeList1_FocusedNodeChanged returns at once, so rebuilding the tree does not
    /// fire element or product events.
    /// </summary>
    private bool updating = false;
    public ElementsEditor() {
      InitializeComponent();
      // Runs after InitializeComponent because treeList1 is created there. The getter creates an
      // empty collection if none was set.
      treeList1.DataSource = Elements;
      // Must follow InitializeComponent, since it adds a page to tcImage and subscribes to
      // iImageEditor.
      InitializeHelpPage();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if(disposing && components != null) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.treeList1 = new DevExpress.XtraTreeList.TreeList();
      this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.gcElementEditor = new DevExpress.XtraEditors.GroupControl();
      this.spElementsEditor = new DevExpress.XtraEditors.SplitContainerControl();
      this.iImageEditor = new ImageEditor();
      this.tcImage = new DevExpress.XtraTab.XtraTabControl();
      this.tpImage = new DevExpress.XtraTab.XtraTabPage();
      this.peImage = new System.Windows.Forms.PropertyGrid();
      this.tpGlyph = new DevExpress.XtraTab.XtraTabPage();
      this.peGlyph = new System.Windows.Forms.PropertyGrid();
      this.tbPreview = new DevExpress.XtraTab.XtraTabPage();
      this.iElementPreview = new ImagePreview();
      this.tpLoupe = new DevExpress.XtraTab.XtraTabPage();
      this.loupe = new LoupeControl();
      this.gcProductPreview = new DevExpress.XtraEditors.GroupControl();
      this.spElements = new DevExpress.XtraEditors.SplitContainerControl();
      this.spMainContainer = new DevExpress.XtraEditors.SplitContainerControl();
      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcElementEditor)).BeginInit();
      this.gcElementEditor.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spElementsEditor)).BeginInit();
      this.spElementsEditor.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tcImage)).BeginInit();
      this.tcImage.SuspendLayout();
      this.tpImage.SuspendLayout();
      this.tpGlyph.SuspendLayout();
      this.tbPreview.SuspendLayout();
      this.tpLoupe.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gcProductPreview)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spElements)).BeginInit();
      this.spElements.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spMainContainer)).BeginInit();
      this.spMainContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // treeList1
      // 
      this.treeList1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                                                                                             this.treeListColumn1});
      this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeList1.Name = "treeList1";
      this.treeList1.OptionsBehavior.Editable = false;
      this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.treeList1.OptionsView.ShowColumns = false;
      this.treeList1.OptionsView.ShowFocusedFrame = false;
      this.treeList1.OptionsView.ShowHorzLines = false;
      this.treeList1.OptionsView.ShowIndicator = false;
      this.treeList1.OptionsView.ShowVertLines = false;
      this.treeList1.RootValue = "product";
      this.treeList1.Size = new System.Drawing.Size(176, 422);
      this.treeList1.TabIndex = 0;
      this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
      // 
      // treeListColumn1
      // 
      this.treeListColumn1.Caption = "treeListColumn1";
      this.treeListColumn1.FieldName = "Name";
      this.treeListColumn1.Name = "treeListColumn1";
      this.treeListColumn1.VisibleIndex = 0;
      // 
      // gcElementEditor
      // 
      this.gcElementEditor.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.spElementsEditor});
      this.gcElementEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcElementEditor.Name = "gcElementEditor";
      this.gcElementEditor.Size = new System.Drawing.Size(568, 255);
      this.gcElementEditor.TabIndex = 1;
      this.gcElementEditor.Text = "Element Editor";
      // 
      // spElementsEditor
      // 
      this.spElementsEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.spElementsEditor.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
      this.spElementsEditor.Location = new System.Drawing.Point(2, 20);
      this.spElementsEditor.Name = "spElementsEditor";
      // 
      // spElementsEditor.Panel1
      // 
      this.spElementsEditor.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.spElementsEditor.Panel1.Controls.Add(this.iImageEditor);
      this.spElementsEditor.Panel1.Text = "splitContainerControl1_Panel1";
      // 
      // spElementsEditor.Panel2
      // 
      this.spElementsEditor.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.spElementsEditor.Panel2.Controls.Add(this.tcImage);
      this.spElementsEditor.Panel2.Text = "splitContainerControl1_Panel2";
      this.spElementsEditor.Size = new System.Drawing.Size(564, 233);
      this.spElementsEditor.SplitterPosition = 330;
      this.spElementsEditor.TabIndex = 2;
      this.spElementsEditor.Text = "splitContainerControl1";
      // 
      // iImageEditor
      // 
      this.iImageEditor.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.iImageEditor.Appearance.Options.UseBackColor = true;
      this.iImageEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.iImageEditor.Name = "iImageEditor";
      this.iImageEditor.Size = new System.Drawing.Size(330, 233);
      this.iImageEditor.TabIndex = 1;
      this.iImageEditor.ImageChanged += new System.EventHandler(this.iImageEditor_ImageChanged);
      this.iImageEditor.MarginsChanged += new System.EventHandler(this.iImageEditor_MarginsChanged);
      // 
      // tcImage
      // 
      this.tcImage.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.tpImage,
                                                                           this.tpGlyph,
                                                                           this.tbPreview,
                                                                           this.tpLoupe});
      this.tcImage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tcImage.Name = "tcImage";
      this.tcImage.SelectedTabPage = this.tbPreview;
      this.tcImage.Size = new System.Drawing.Size(230, 233);
      this.tcImage.TabIndex = 0;
      this.tcImage.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                                                                            this.tpImage,
                                                                            this.tpGlyph,
                                                                            this.tbPreview,
                                                                            this.tpLoupe});
      this.tcImage.Text = "xtraTabControl1";
      // 
      // tpImage
      // 
      this.tpImage.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.peImage});
      this.tpImage.Name = "tpImage";
      this.tpImage.Size = new System.Drawing.Size(228, 209);
      this.tpImage.Text = "Image";
      // 
      // peImage
      // 
      this.peImage.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(239)), ((System.Byte)(231)));
      this.peImage.CommandsForeColor = System.Drawing.Color.Black;
      this.peImage.CommandsVisibleIfAvailable = true;
      this.peImage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.peImage.HelpVisible = false;
      this.peImage.LargeButtons = false;
      this.peImage.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.peImage.Name = "peImage";
      this.peImage.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
      this.peImage.Size = new System.Drawing.Size(228, 209);
      this.peImage.TabIndex = 2;
      this.peImage.Text = "propertyGrid1";
      this.peImage.ToolbarVisible = false;
      this.peImage.ViewBackColor = System.Drawing.SystemColors.Window;
      this.peImage.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // tpGlyph
      // 
      this.tpGlyph.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.peGlyph});
      this.tpGlyph.Name = "tpGlyph";
      this.tpGlyph.Size = new System.Drawing.Size(228, 209);
      this.tpGlyph.Text = "Glyph";
      // 
      // peGlyph
      // 
      this.peGlyph.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(239)), ((System.Byte)(231)));
      this.peGlyph.CommandsForeColor = System.Drawing.Color.Black;
      this.peGlyph.CommandsVisibleIfAvailable = true;
      this.peGlyph.Dock = System.Windows.Forms.DockStyle.Fill;
      this.peGlyph.HelpVisible = false;
      this.peGlyph.LargeButtons = false;
      this.peGlyph.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.peGlyph.Name = "peGlyph";
      this.peGlyph.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
      this.peGlyph.Size = new System.Drawing.Size(228, 209);
      this.peGlyph.TabIndex = 2;
      this.peGlyph.Text = "propertyGrid1";
      this.peGlyph.ToolbarVisible = false;
      this.peGlyph.ViewBackColor = System.Drawing.SystemColors.Window;
      this.peGlyph.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // tbPreview
      // 
      this.tbPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                            this.iElementPreview});
      this.tbPreview.Name = "tbPreview";
      this.tbPreview.Size = new System.Drawing.Size(228, 209);
      this.tbPreview.Text = "Preview";
      // 
      // iElementPreview
      // 
      this.iElementPreview.Element = null;
      this.iElementPreview.ImageIndex = 0;
      this.iElementPreview.Location = new System.Drawing.Point(8, 8);
      this.iElementPreview.Name = "iElementPreview";
      this.iElementPreview.Size = new System.Drawing.Size(100, 48);
      this.iElementPreview.TabIndex = 0;
      this.iElementPreview.ViewControl = this.iImageEditor;
      // 
      // tpLoupe
      // 
      this.tpLoupe.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.loupe});
      this.tpLoupe.Name = "tpLoupe";
      this.tpLoupe.Size = new System.Drawing.Size(228, 209);
      this.tpLoupe.Text = "Loupe";
      // 
      // loupe
      // 
      this.loupe.Dock = System.Windows.Forms.DockStyle.Fill;
      this.loupe.Name = "loupe";
      this.loupe.Size = new System.Drawing.Size(228, 209);
      this.loupe.TabIndex = 0;
      // 
      // gcProductPreview
      // 
      this.gcProductPreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcProductPreview.DockPadding.All = 4;
      this.gcProductPreview.Name = "gcProductPreview";
      this.gcProductPreview.Size = new System.Drawing.Size(568, 185);
      this.gcProductPreview.TabIndex = 0;
      this.gcProductPreview.Text = "Product Preview";
      // 
      // spElements
      // 
      this.spElements.Dock = System.Windows.Forms.DockStyle.Fill;
      this.spElements.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
      this.spElements.Horizontal = false;
      this.spElements.Name = "spElements";
      // 
      // spElements.Panel1
      // 
      this.spElements.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.spElements.Panel1.Controls.Add(this.gcProductPreview);
      this.spElements.Panel1.Text = "splitContainerControl1_Panel1";
      // 
      // spElements.Panel2
      // 
      this.spElements.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.spElements.Panel2.Controls.Add(this.gcElementEditor);
      this.spElements.Panel2.Text = "splitContainerControl1_Panel2";
      this.spElements.Size = new System.Drawing.Size(568, 444);
      this.spElements.SplitterPosition = 185;
      this.spElements.TabIndex = 5;
      this.spElements.Text = "splitContainerControl1";
      // 
      // spMainContainer
      // 
      this.spMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.spMainContainer.DockPadding.All = 4;
      this.spMainContainer.Name = "spMainContainer";
      // 
      // spMainContainer.Panel1
      // 
      this.spMainContainer.Panel1.Controls.Add(this.treeList1);
      this.spMainContainer.Panel1.ShowCaption = true;
      this.spMainContainer.Panel1.Text = "Elements";
      // 
      // spMainContainer.Panel2
      // 
      this.spMainContainer.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.spMainContainer.Panel2.Controls.Add(this.spElements);
      this.spMainContainer.Panel2.Text = "splitContainerControl2_Panel2";
      this.spMainContainer.Size = new System.Drawing.Size(760, 452);
      this.spMainContainer.SplitterPosition = 180;
      this.spMainContainer.TabIndex = 6;
      this.spMainContainer.Text = "splitContainerControl2";
      // 
      // ElementsEditor
      // 
      this.Controls.Add(this.spMainContainer);
      this.Name = "ElementsEditor";
      this.Size = new System.Drawing.Size(760, 452);
      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcElementEditor)).EndInit();
      this.gcElementEditor.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.spElementsEditor)).EndInit();
      this.spElementsEditor.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tcImage)).EndInit();
      this.tcImage.ResumeLayout(false);
      this.tpImage.ResumeLayout(false);
      this.tpGlyph.ResumeLayout(false);
      this.tbPreview.ResumeLayout(false);
      this.tpLoupe.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gcProductPreview)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spElements)).EndInit();
      this.spElements.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.spMainContainer)).EndInit();
      this.spMainContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    public event EventHandler ActiveElementChanged;
    public event EventHandler ProductChanged;
    public event EventHandler MarginsChanged;
    public event EventHandler ImageChanged;
    public Elements Elements {
      get {
        if(elements == null) {
          elements = new Elements();
        }
        return elements;
      }
      set {
        elements = value;
      }
    }
    public DevExpress.XtraTreeList.TreeList TreeList { get { return treeList1; } }

    public void SetUpdating(bool updating) {
      this.updating = updating;
    }

    public void ClearElements() {
      updating = true;
      // Passes the tree's root value as a string, which InitializeComponent sets to "product".
      Elements.ClearElements(TreeList.RootValue.ToString());
      updating = false;
    }
    public int MainSplitter {
      get { return spMainContainer.SplitterPosition; }
      set { spMainContainer.SplitterPosition = value; }
    }
    public int ElementsSplitter {
      get { return spElements.SplitterPosition; }
      set { spElements.SplitterPosition = value; }
    }
    public int Zoom {
      get { return (int)iImageEditor.ViewControl.View.Zoom; }
      set { 
        iImageEditor.ViewControl.View.Zoom = value;
        // Reads the zoom back from the view instead of using value, so SetZoom gets whatever the
        // view stored.
        iImageEditor.SetZoom((int)iImageEditor.ViewControl.View.Zoom);
      }
    }
    private void treeList1_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {
      if(e.Node == null || updating) return;
      Cursor saveCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try {
        if(e.Node.ParentNode != null) {
          // Records which child was focused on the parent's Tag. For example, focusing the third
          // child stores 2.
          e.Node.ParentNode.Tag = e.Node.ParentNode.Nodes.IndexOf(e.Node);
        }
        OnActiveElementChanged();
        RaiseProductChanged(e.Node);
      } finally {
        // Runs in finally so the panel layout follows the focused node even if an event handler
        // throws.
        ShowElementPanels(e.Node);
        Cursor.Current = saveCursor;
      }
    }
    public void ShowElementPanels(TreeListNode node) {
      // A top-level node shows only the product preview panel. A child node also shows the element
      // editor.
      spElements.PanelVisibility = 
        (node.ParentNode != null) ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;
    }
    public DevExpress.Skins.SkinElement ActiveElement {
      get { 
        if(treeList1.FocusedNode == null) return null;
        // Null when the node's record is not an Element.
        Element record = treeList1.GetDataRecordByNode(treeList1.FocusedNode) as Element;
        if(record == null) return null;
        return record.ElementObject as DevExpress.Skins.SkinElement;
      }
    }
    public void SetElementPreview(DevExpress.Skins.SkinElement element) {
      // Brackets the element switch in a margins update on the editor, and finally guarantees
      // EndMarginsUpdate runs.
      iImageEditor.BeginMarginsUpdate();
      try {
        this.iPreview.Element = element;
        this.iElementPreview.Element = element;
      } finally {
        iImageEditor.EndMarginsUpdate();
      }
    }
    /// <summary>
    /// Last product object reported through ProductChanged, compared by reference.
    /// </summary>
    object oldProduct = null;
    public object OldProduct { get { return oldProduct; } }
    void RaiseProductChanged(TreeListNode node) {
      // Goes up only one level, so a child reports its immediate parent as the product.
      if(node.ParentNode != null) node = node.ParentNode;
      Element record = treeList1.GetDataRecordByNode(node) as Element;
      if(record == null) return;
      if(record.ElementObject != oldProduct) {
        oldProduct = record.ElementObject;
        // The product object is passed as the sender.
        if(ProductChanged != null) 
          ProductChanged(record.ElementObject, EventArgs.Empty);
      }
    }
    void RaiseActiveElementChanged() {
      if(ActiveElementChanged != null)
        ActiveElementChanged(ActiveElement, EventArgs.Empty);
    }
    public void OnActiveElementChanged() {
      SetElementPreview(ActiveElement); 
      RaiseActiveElementChanged();
    }
    private void iImageEditor_MarginsChanged(object sender, EventArgs e) {
      if(MarginsChanged != null)
        MarginsChanged(sender, e);
    }

    private void iImageEditor_ImageChanged(object sender, EventArgs e) {
      if(ImageChanged != null)
        ImageChanged(sender, e);
      // Also re-raises ActiveElementChanged, but does not reset the previews the way
      // OnActiveElementChanged does.
      RaiseActiveElementChanged();
    }
    public ImageView iPreview {
      get {
        return iImageEditor.ImageView;
      }
    }
    public void AddObjectToPreview(Control ctrl) {
      gcProductPreview.Controls.Add(ctrl);
    }
    public void SetElementCaption(string name) {
      // An empty name leaves the bare caption. "Button" gives "Element Editor: Button".
      gcElementEditor.Text = "Element Editor" + (name != "" ? ": " + name : "");
    }
    public void SetProductCaption(string name) {
      gcProductPreview.Text = "Product Preview" + (name != "" ? ": " + name : "");
    }
    #region Help page, glyph zoom and change marks used by the main form
    public DevExpress.XtraTab.XtraTabPage tpHelp;
    System.Windows.Forms.WebBrowser helpBrowser;
    bool isDirty;
    void InitializeHelpPage() {
      tpHelp = new DevExpress.XtraTab.XtraTabPage();
      tpHelp.Text = "Help";
      // Added hidden, so the tab stays out of view until PageVisible is set elsewhere.
      tpHelp.PageVisible = false;
      helpBrowser = new System.Windows.Forms.WebBrowser();
      helpBrowser.Dock = DockStyle.Fill;
      tpHelp.Controls.Add(helpBrowser);
      tcImage.TabPages.Add(tpHelp);
      // These handlers run alongside the designer-wired ones and only mark the control dirty.
      iImageEditor.ImageChanged += (s, e) => isDirty = true;
      iImageEditor.MarginsChanged += (s, e) => isDirty = true;
    }
    /// <summary>Zoom of the glyph view.</summary>
    public int Zoom2 {
      get { return (int)iImageEditor.ViewGlyphControl.View.Zoom; }
      set {
        iImageEditor.ViewGlyphControl.View.Zoom = value;
        // Same read-back pattern as Zoom, applied to the glyph view.
        iImageEditor.SetZoom2((int)iImageEditor.ViewGlyphControl.View.Zoom);
      }
    }
    /// <summary>True after the image or its margins were edited since the last ClearDirty.</summary>
    public bool IsDirty { get { return isDirty; } }
    public void ClearDirty() {
      isDirty = false;
    }
    /// <summary>Shows the help topic HelpInfo prepared for the focused element.</summary>
    public void ShowInfo() {
      // Loads the HTML text held in HelpInfo.helpFileText into the browser.
      helpBrowser.DocumentText = HelpInfo.helpFileText;
    }
    public void ClearInfo() {
      helpBrowser.DocumentText = string.Empty;
    }
    /// <summary>Repaints the element and product previews after the element was edited.</summary>
    public void DoElementChanged() {
      // Marks the control dirty. Then it updates the editor's image view, invalidates the element
      // preview, and repaints the product preview right away.
      isDirty = true;
      iPreview.UpdateElement();
      iElementPreview.Invalidate();
      gcProductPreview.Refresh();
    }
    #endregion
  }
}
