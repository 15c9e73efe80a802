/*
 * A user control that edits one bound ImageView: it loads or clears an image and a glyph from
 * files, steps through the view's images, toggles its grid and edits its four sizing margins
 * through spin editors. Assigning ViewControl takes that control's View as the ImageView. The
 * ImageView setter moves the Changed subscription to the new view and then calls
 * OnImageView_Changed, which copies the view's state into the editors. Margin edits write back to
 * the view and raise MarginsChanged unless BeginMarginsUpdate has suppressed them. Loading or
 * clearing a file raises ImageChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Controls;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;

namespace SkinEditor.Modules {
    public class ImageEditor : XtraUserControl, IImageView {
        #region IImageView Members
        /// <summary>
        /// Exposes the currently bound view, so this editor can itself serve as an IImageView.
        /// </summary>
        ImageView IImageView.View {
            get { return ImageView; }
        }
        #endregion
        public ImageEditor() {
            InitializeComponent();
            // Runs after InitializeComponent because imageContainer must exist first; this binds
            // the editor to the container's view and fills the editors from it.
            this.ViewControl = imageContainer;
        }
        #region Component Designer generated code
        private DevExpress.XtraEditors.SimpleButton btLoadGlyph;
        private DevExpress.XtraEditors.SpinEdit nmRight;
        private DevExpress.XtraEditors.SpinEdit nmBottom;
        private DevExpress.XtraEditors.SpinEdit nmTop;
        private DevExpress.XtraEditors.SpinEdit nmLeft;
        private DevExpress.XtraEditors.SimpleButton btClearImage;
        private DevExpress.XtraEditors.SimpleButton btClearGlyph;
        private DevExpress.XtraEditors.SimpleButton btLoadImage;
        private DevExpress.XtraEditors.TextEdit tbImageFile;
        private DevExpress.XtraEditors.TextEdit tbGlyphFile;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing )
                if(components != null) components.Dispose();
            base.Dispose( disposing );
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btLoadGlyph = new DevExpress.XtraEditors.SimpleButton();
            this.nmRight = new DevExpress.XtraEditors.SpinEdit();
            this.nmBottom = new DevExpress.XtraEditors.SpinEdit();
            this.nmTop = new DevExpress.XtraEditors.SpinEdit();
            this.nmLeft = new DevExpress.XtraEditors.SpinEdit();
            this.btLoadImage = new DevExpress.XtraEditors.SimpleButton();
            this.btClearImage = new DevExpress.XtraEditors.SimpleButton();
            this.btClearGlyph = new DevExpress.XtraEditors.SimpleButton();
            this.tbImageFile = new DevExpress.XtraEditors.TextEdit();
            this.tbGlyphFile = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.beImages = new DevExpress.XtraEditors.ButtonEdit();
            this.imageContainer = new SkinEditor.Modules.ImageViewContainer();
            this.lbMargins = new System.Windows.Forms.Label();
            this.cbShowGrid = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.nmRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmBottom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGlyphFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beImages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowGrid.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btLoadGlyph
            // 
            this.btLoadGlyph.Location = new System.Drawing.Point(4, 40);
            this.btLoadGlyph.Name = "btLoadGlyph";
            this.btLoadGlyph.TabIndex = 9;
            this.btLoadGlyph.Text = "Load glyph";
            this.btLoadGlyph.Click += new System.EventHandler(this.btLoadGlyph_Click);
            // 
            // nmRight
            // 
            this.nmRight.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmRight.Location = new System.Drawing.Point(64, 56);
            this.nmRight.Name = "nmRight";
            this.nmRight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.nmRight.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.nmRight.Properties.IsFloatValue = false;
            this.nmRight.Properties.Mask.EditMask = "N00";
            this.nmRight.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.nmRight.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nmRight.Properties.UseCtrlIncrement = false;
            this.nmRight.Properties.ValidateOnEnterKey = true;
            this.nmRight.Size = new System.Drawing.Size(52, 20);
            this.nmRight.TabIndex = 3;
            this.nmRight.EditValueChanged += new System.EventHandler(this.nm_EditValueChanged);
            // 
            // nmBottom
            // 
            this.nmBottom.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmBottom.Location = new System.Drawing.Point(32, 80);
            this.nmBottom.Name = "nmBottom";
            this.nmBottom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.nmBottom.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.nmBottom.Properties.IsFloatValue = false;
            this.nmBottom.Properties.Mask.EditMask = "N00";
            this.nmBottom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.nmBottom.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nmBottom.Properties.UseCtrlIncrement = false;
            this.nmBottom.Properties.ValidateOnEnterKey = true;
            this.nmBottom.Size = new System.Drawing.Size(52, 20);
            this.nmBottom.TabIndex = 4;
            this.nmBottom.EditValueChanged += new System.EventHandler(this.nm_EditValueChanged);
            // 
            // nmTop
            // 
            this.nmTop.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTop.Location = new System.Drawing.Point(28, 32);
            this.nmTop.Name = "nmTop";
            this.nmTop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.nmTop.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.nmTop.Properties.IsFloatValue = false;
            this.nmTop.Properties.Mask.EditMask = "N00";
            this.nmTop.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.nmTop.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nmTop.Properties.UseCtrlIncrement = false;
            this.nmTop.Properties.ValidateOnEnterKey = true;
            this.nmTop.Size = new System.Drawing.Size(56, 20);
            this.nmTop.TabIndex = 1;
            this.nmTop.EditValueChanged += new System.EventHandler(this.nm_EditValueChanged);
            // 
            // nmLeft
            // 
            this.nmLeft.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmLeft.Location = new System.Drawing.Point(4, 56);
            this.nmLeft.Name = "nmLeft";
            this.nmLeft.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.nmLeft.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.nmLeft.Properties.IsFloatValue = false;
            this.nmLeft.Properties.Mask.EditMask = "N00";
            this.nmLeft.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.nmLeft.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nmLeft.Properties.UseCtrlIncrement = false;
            this.nmLeft.Properties.ValidateOnEnterKey = true;
            this.nmLeft.Size = new System.Drawing.Size(56, 20);
            this.nmLeft.TabIndex = 2;
            this.nmLeft.EditValueChanged += new System.EventHandler(this.nm_EditValueChanged);
            // 
            // btLoadImage
            // 
            this.btLoadImage.Location = new System.Drawing.Point(4, 8);
            this.btLoadImage.Name = "btLoadImage";
            this.btLoadImage.TabIndex = 6;
            this.btLoadImage.Text = "Load image";
            this.btLoadImage.Click += new System.EventHandler(this.btLoadImage_Click);
            // 
            // btClearImage
            // 
            this.btClearImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClearImage.Location = new System.Drawing.Point(300, 8);
            this.btClearImage.Name = "btClearImage";
            this.btClearImage.TabIndex = 8;
            this.btClearImage.Text = "Clear";
            this.btClearImage.Click += new System.EventHandler(this.btClearImage_Click);
            // 
            // btClearGlyph
            // 
            this.btClearGlyph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClearGlyph.Location = new System.Drawing.Point(300, 40);
            this.btClearGlyph.Name = "btClearGlyph";
            this.btClearGlyph.TabIndex = 11;
            this.btClearGlyph.Text = "Clear";
            this.btClearGlyph.Click += new System.EventHandler(this.btClearGlyph_Click);
            // 
            // tbImageFile
            // 
            this.tbImageFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbImageFile.EditValue = "";
            this.tbImageFile.Location = new System.Drawing.Point(84, 10);
            this.tbImageFile.Name = "tbImageFile";
            this.tbImageFile.Properties.ReadOnly = true;
            this.tbImageFile.Size = new System.Drawing.Size(212, 20);
            this.tbImageFile.TabIndex = 7;
            // 
            // tbGlyphFile
            // 
            this.tbGlyphFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGlyphFile.EditValue = "";
            this.tbGlyphFile.Location = new System.Drawing.Point(84, 42);
            this.tbGlyphFile.Name = "tbGlyphFile";
            this.tbGlyphFile.Properties.ReadOnly = true;
            this.tbGlyphFile.Size = new System.Drawing.Size(212, 20);
            this.tbGlyphFile.TabIndex = 10;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.btLoadImage,
                                                                                        this.btLoadGlyph,
                                                                                        this.btClearImage,
                                                                                        this.btClearGlyph,
                                                                                        this.tbGlyphFile,
                                                                                        this.tbImageFile});
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 176);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(380, 72);
            this.panelControl1.TabIndex = 10;
            this.panelControl1.Text = "panelControl1";
            // 
            // beImages
            // 
            this.beImages.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.beImages.EditValue = "";
            this.beImages.Location = new System.Drawing.Point(4, 152);
            this.beImages.Name = "beImages";
            this.beImages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                             new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left, "", -1, true, true, true, DevExpress.Utils.HorzAlignment.Center, null),
                                                                                                             new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
            this.beImages.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beImages.Size = new System.Drawing.Size(112, 20);
            this.beImages.TabIndex = 5;
            this.beImages.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beImages_ButtonClick);
            this.beImages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.beImages_KeyDown);
            // 
            // imageContainer
            // 
            this.imageContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.imageContainer.BackColor = System.Drawing.Color.Transparent;
            this.imageContainer.Location = new System.Drawing.Point(128, 0);
            this.imageContainer.Name = "imageContainer";
            this.imageContainer.Size = new System.Drawing.Size(248, 176);
            this.imageContainer.TabIndex = 11;
            // 
            // lbMargins
            // 
            this.lbMargins.AutoSize = true;
            this.lbMargins.Location = new System.Drawing.Point(8, 10);
            this.lbMargins.Name = "lbMargins";
            this.lbMargins.Size = new System.Drawing.Size(48, 13);
            this.lbMargins.TabIndex = 12;
            this.lbMargins.Text = "Margins:";
            // 
            // cbShowGrid
            // 
            this.cbShowGrid.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.cbShowGrid.EditValue = true;
            this.cbShowGrid.Location = new System.Drawing.Point(24, 128);
            this.cbShowGrid.Name = "cbShowGrid";
            this.cbShowGrid.Properties.Caption = "Show Grid";
            this.cbShowGrid.Size = new System.Drawing.Size(72, 18);
            this.cbShowGrid.TabIndex = 13;
            this.cbShowGrid.CheckedChanged += new System.EventHandler(this.cbShowGrid_CheckedChanged);
            // 
            // ImageEditor
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.cbShowGrid,
                                                                          this.lbMargins,
                                                                          this.imageContainer,
                                                                          this.panelControl1,
                                                                          this.nmRight,
                                                                          this.nmBottom,
                                                                          this.nmTop,
                                                                          this.nmLeft,
                                                                          this.beImages});
            this.Name = "ImageEditor";
            this.Size = new System.Drawing.Size(380, 248);
            ((System.ComponentModel.ISupportInitialize)(this.nmRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmBottom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGlyphFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beImages.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowGrid.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ImageView ImageView {
            get { return imageView; }
            set {
                // The handler is detached from the old view before the field is replaced, so an
                // old view no longer refreshes this editor. If the new value is null, the refresh
                // below returns at once and the editors keep their last values.
                if(ImageView != null) 
                    ImageView.Changed -= new EventHandler(OnImageView_Changed);
                this.imageView = value;
                if(ImageView != null) 
                    ImageView.Changed += new EventHandler(OnImageView_Changed);
                OnImageView_Changed(this, EventArgs.Empty);
            }
        }
        [Browsable(true)]
        public IImageView ViewControl {
            get { return viewControl; }
            set { 
                viewControl = value;
                // A null control also clears ImageView, which detaches the Changed handler.
                ImageView = value == null ? null : value.View;
            }
        }
        public void SetZoom(int zoom) {
            imageContainer.SetZoom(zoom);
        }
        public event EventHandler MarginsChanged;
        public event EventHandler ImageChanged;
        private DevExpress.XtraEditors.ButtonEdit beImages;
        /// <summary>
        /// Nesting counter for BeginMarginsUpdate and EndMarginsUpdate. While it is above zero,
        /// margin edits still reach the view, but MarginsChanged is not raised.
        /// </summary>
        private int marginsUpdateCount = 0;
        /// <summary>
        /// Shared by all four margin spin editors. Setting their values in OnImageView_Changed can
        /// also reach this handler.
        /// </summary>
        private void nm_EditValueChanged(object sender, EventArgs e) {
            UpdateMargins(sender);
            if(this.marginsUpdateCount != 0) return;
            if(this.MarginsChanged != null) 
                this.MarginsChanged(this, EventArgs.Empty);
        }
        private ImageView imageView;
        private IImageView viewControl;
        public ImageViewContainer imageContainer;
        private System.Windows.Forms.Label lbMargins;
        public DevExpress.XtraEditors.CheckEdit cbShowGrid;
        private void UpdateMargins(object sender) {
            if(ImageView == null) return;
            // The sender must be one of the SpinEdits, and the switch maps it by control Name, so
            // renaming an editor stops its value from being applied.
            SpinEdit edit = (SpinEdit)sender;
            // Edits a clone and assigns it back whole, so the view's SizingMargins setter runs
            // instead of the shared object being mutated in place.
            SkinPaddingEdges margins = (SkinPaddingEdges)ImageView.SizingMargins.Clone();
            switch(edit.Name) {
                case "nmBottom": margins.Bottom = (int)edit.Value; break;
                case "nmTop": margins.Top = (int)edit.Value; break;
                case "nmLeft": margins.Left = (int)edit.Value; break;
                case "nmRight": margins.Right = (int)edit.Value; break;
            }
            ImageView.SizingMargins = margins;
        }
        /// <summary>
        /// Calls must be paired with EndMarginsUpdate; the counter allows nesting.
        /// </summary>
        internal void BeginMarginsUpdate() {
            this.marginsUpdateCount++;
        }
        internal void EndMarginsUpdate() {
            this.marginsUpdateCount--;
        }
        protected void OnImageView_Changed(object sender, EventArgs e) {
            if(ImageView == null) return;
            // One flag, whether the view has an image, both shows the view and enables the margin
            // editors and the image navigator.
            ImageView.Visible = nmTop.Enabled = nmBottom.Enabled = nmLeft.Enabled = nmRight.Enabled = beImages.Enabled = 
                (ImageView.Image != null);
            ImageScrollingAdjust();
            // The spin editors take the view's margins; the designer caps each editor at 200.
            nmTop.Value = ImageView.SizingMargins.Top;
            nmBottom.Value = ImageView.SizingMargins.Bottom;
            nmLeft.Value = ImageView.SizingMargins.Left;
            nmRight.Value = ImageView.SizingMargins.Right;
            this.tbImageFile.Text = ImageView.ImageName;
            this.tbGlyphFile.Text = ImageView.GlyphName;
        }
        private void ImageScrollingAdjust() {
            if(ImageView.Image != null) 
                this.beImages.Text = string.Format("Image: {0} of {1}", ImageView.ImageIndex + 1, ImageView.ImageCount);
            else this.beImages.Text = "No images";
            // The left button is disabled at the first index and the right button at the last. For
            // example, index 0 of 3 shows "Image: 1 of 3" with left disabled and right enabled;
            // with a count of 1, both are disabled.
            this.beImages.Properties.Buttons[0].Enabled = ImageView.ImageIndex == 0 ? false : true;
            this.beImages.Properties.Buttons[1].Enabled = ImageView.ImageIndex == ImageView.ImageCount - 1 ? false : true;
        }
        string GetImage() {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Title = "Select image file";
            dialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.PNG;*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
            // Returns null when the dialog is cancelled, and callers treat null as nothing to do.
            if(dialog.ShowDialog(this) == DialogResult.OK) return dialog.FileName;
            return null;
        }
        void RaiseImageChanged() {
            if(ImageChanged != null)
                ImageChanged(this, EventArgs.Empty);
        }
        private void btLoadGlyph_Click(object sender, EventArgs e) {
            string fileName = GetImage();
            if(fileName == null) return;
            LoadGlyph(fileName);
            // ImageChanged is raised for any chosen file, including when LoadGlyph reported an
            // error or the file did not load as a Bitmap.
            RaiseImageChanged();
        }
        private void btLoadImage_Click(object sender, EventArgs e) {
            string fileName = GetImage();
            if(fileName == null) return;
            LoadImage(fileName);
            RaiseImageChanged();
        }
        protected virtual void LoadImage(string fileName) {
            if(ImageView == null) return;
            try {
                // A file that loads as a non-Bitmap image is ignored without a message. Exceptions
                // are shown in a message box and are not rethrown.
                Bitmap bitmap = ImageHelper.LoadImageFromFileEx(fileName) as Bitmap;
                if(bitmap != null) {
                    ImageView.SetImage(bitmap, fileName);
                    this.tbImageFile.Text = fileName;
                    return;
                }
            } catch(Exception e) {MessageBox.Show(e.Message, "Can't load file");}
        }


        protected virtual void LoadGlyph(string fileName) {
            if(ImageView == null) return;
            try {
                // Same flow as LoadImage, but it goes to SetGlyph and the glyph file box.
                Bitmap bitmap = ImageHelper.LoadImageFromFileEx(fileName) as Bitmap;
                if(bitmap != null) {
                    ImageView.SetGlyph(bitmap, fileName);
                    this.tbGlyphFile.Text = fileName;
                    return;
                }
            } catch(Exception e) { MessageBox.Show(e.Message, "Can't load file"); }
        }

        SkinProject GetProject() {
            // Falls back to SkinProject.EmptyProject when the control is not hosted on a frmMain.
            frmMain form = FindForm() as frmMain;
            if(form != null) return form.Project;
            return SkinProject.EmptyProject;
        }
        string GetCurrentSkin() {
            frmMain form = FindForm() as frmMain;
            // Returns null when the control is not hosted on a frmMain.
            if(form == null) return null;
            return form.GetCurrentSkin();
        }
        public void RefreshImages() {
            if(this.ImageView != null) {
                bool changed = false;
                if(this.ImageView.ElementImage != null) 
                    changed |= this.ImageView.ElementImage.CheckReload();
                if(this.ImageView.ElementGlyph != null) 
                    changed |= this.ImageView.ElementGlyph.CheckReload();
                if(changed) this.ImageView.OnImageChanged();
            }
        }

        private void btClearImage_Click(object sender, System.EventArgs e) {
            if(ImageView == null) return;
            this.tbImageFile.Text = "";
            // Clearing sets the view's name to an empty string; the text box is cleared directly
            // as well.
            ImageView.ImageName = "";
            RaiseImageChanged();
        }

        private void btClearGlyph_Click(object sender, System.EventArgs e) {
            if(ImageView == null) return;
            this.tbGlyphFile.Text = "";
            ImageView.GlyphName = "";
            RaiseImageChanged();
        }

        void IncImage(int i) {
            if(ImageView == null) return;
            // Only a forward step is bounded here. For example, at index 2 of 3, a step of +1
            // returns without change. A negative step is passed to ImageIndex as is.
            if(i > 0 && ImageView.ImageIndex >= ImageView.ImageCount - 1) return;
            ImageView.ImageIndex += i;
        }

        private void beImages_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // The left predefined button steps back one image and any other button steps forward.
            IncImage(e.Button.IsLeft ? -1 : 1);
        }

        private void beImages_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // The Left and Right arrow keys step the same way as the buttons.
            if(e.KeyCode == Keys.Left) IncImage(-1);
            if(e.KeyCode == Keys.Right) IncImage(1);
        }

        private void cbShowGrid_CheckedChanged(object sender, System.EventArgs e) {
            // Writes the check state to the bound view each time the box changes.
            ImageView.ShowGrid = cbShowGrid.Checked;
        }
    }
}
