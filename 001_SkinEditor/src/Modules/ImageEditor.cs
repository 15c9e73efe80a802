/*
 * Edits one skin element's image and glyph: two tabbed previews, buttons to load or clear each
 * file, a frame stepper, a grid toggle and four sizing-margin spin edits. All state lives in the
 * ImageView reached through ViewControl. Whenever that view raises Changed, OnImageView_Changed
 * pulls its image, margins and file names back into the controls and copies element, frame index
 * and grid flag onto the glyph preview. Edits flow the other way: spin edits write a cloned margin
 * set to the view, and load or clear buttons update the view, refresh tab visibility and then
 * raise ImageChanged. Double-clicking a preview opens the element's file in an external editor,
 * offering to save the project first when no file name can be found.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.XtraTab;
using DevExpress.Utils.Controls;
using System.Runtime;
using System.Diagnostics;
using DevExpress.Utils;
#endregion


namespace SkinEditor.Modules {
	public class ImageEditor : DevExpress.XtraEditors.XtraUserControl, IImageView {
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
		private DevExpress.XtraEditors.ButtonEdit beImages;
		private ImageView imageView;
		private IImageView viewControl;
		public ImageViewContainer imageContainer;
		private System.Windows.Forms.Label lbMargins;
		public DevExpress.XtraEditors.CheckEdit cbShowGrid;
		private DevExpress.XtraTab.XtraTabControl xtcImages;
		private DevExpress.XtraTab.XtraTabPage xtpImage;
		private DevExpress.XtraTab.XtraTabPage xtpGlyph;
		private SkinEditor.Modules.GlyphViewContainer glyphContainer;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Nesting counter for BeginMarginsUpdate/EndMarginsUpdate. While it is nonzero, spin edits
		/// still write margins to the view but MarginsChanged is not raised, so the two calls must
		/// be paired.
		/// </summary>
		private int marginsUpdateCount = 0;
		public ImageEditor() {
			InitializeComponent();
			// Setting ViewControl binds ImageView to the image container's view, which subscribes
			// to it and runs the first refresh.
			this.ViewControl = imageContainer;
		}

		ImageView IImageView.View {
			get { return this.ImageView; }
		}

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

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
			this.imageContainer = new ImageViewContainer();
			this.lbMargins = new System.Windows.Forms.Label();
			this.cbShowGrid = new DevExpress.XtraEditors.CheckEdit();
			this.xtcImages = new DevExpress.XtraTab.XtraTabControl();
			this.xtpImage = new DevExpress.XtraTab.XtraTabPage();
			this.xtpGlyph = new DevExpress.XtraTab.XtraTabPage();
			this.glyphContainer = new SkinEditor.Modules.GlyphViewContainer();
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
			((System.ComponentModel.ISupportInitialize)(this.xtcImages)).BeginInit();
			this.xtcImages.SuspendLayout();
			this.xtpImage.SuspendLayout();
			this.xtpGlyph.SuspendLayout();
			this.SuspendLayout();
			// 
			// btLoadGlyph
			// 
			this.btLoadGlyph.Location = new System.Drawing.Point(4, 40);
			this.btLoadGlyph.Name = "btLoadGlyph";
			this.btLoadGlyph.Size = new System.Drawing.Size(75, 23);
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
			this.nmRight.Properties.MaxValue = new decimal(new int[] {
																		 200,
																		 0,
																		 0,
																		 0});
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
			this.nmBottom.Properties.MaxValue = new decimal(new int[] {
																		  200,
																		  0,
																		  0,
																		  0});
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
			this.nmTop.Properties.MaxValue = new decimal(new int[] {
																	   200,
																	   0,
																	   0,
																	   0});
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
			this.nmLeft.Properties.MaxValue = new decimal(new int[] {
																		200,
																		0,
																		0,
																		0});
			this.nmLeft.Properties.ValidateOnEnterKey = true;
			this.nmLeft.Size = new System.Drawing.Size(56, 20);
			this.nmLeft.TabIndex = 2;
			this.nmLeft.EditValueChanged += new System.EventHandler(this.nm_EditValueChanged);
			// 
			// btLoadImage
			// 
			this.btLoadImage.Location = new System.Drawing.Point(4, 8);
			this.btLoadImage.Name = "btLoadImage";
			this.btLoadImage.Size = new System.Drawing.Size(75, 23);
			this.btLoadImage.TabIndex = 6;
			this.btLoadImage.Text = "Load image";
			this.btLoadImage.Click += new System.EventHandler(this.btLoadImage_Click);
			// 
			// btClearImage
			// 
			this.btClearImage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btClearImage.Location = new System.Drawing.Point(300, 8);
			this.btClearImage.Name = "btClearImage";
			this.btClearImage.Size = new System.Drawing.Size(75, 23);
			this.btClearImage.TabIndex = 8;
			this.btClearImage.Text = "Clear";
			this.btClearImage.Click += new System.EventHandler(this.btClearImage_Click);
			// 
			// btClearGlyph
			// 
			this.btClearGlyph.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btClearGlyph.Location = new System.Drawing.Point(300, 40);
			this.btClearGlyph.Name = "btClearGlyph";
			this.btClearGlyph.Size = new System.Drawing.Size(75, 23);
			this.btClearGlyph.TabIndex = 11;
			this.btClearGlyph.Text = "Clear";
			this.btClearGlyph.Click += new System.EventHandler(this.btClearGlyph_Click);
			// 
			// tbImageFile
			// 
			this.tbImageFile.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.tbImageFile.EditValue = "";
			this.tbImageFile.Location = new System.Drawing.Point(84, 10);
			this.tbImageFile.Name = "tbImageFile";
			this.tbImageFile.Properties.ReadOnly = true;
			this.tbImageFile.Size = new System.Drawing.Size(212, 20);
			this.tbImageFile.TabIndex = 7;
			// 
			// tbGlyphFile
			// 
			this.tbGlyphFile.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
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
			this.panelControl1.Controls.Add(this.btLoadImage);
			this.panelControl1.Controls.Add(this.btLoadGlyph);
			this.panelControl1.Controls.Add(this.btClearImage);
			this.panelControl1.Controls.Add(this.btClearGlyph);
			this.panelControl1.Controls.Add(this.tbGlyphFile);
			this.panelControl1.Controls.Add(this.tbImageFile);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.Location = new System.Drawing.Point(0, 176);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(380, 72);
			this.panelControl1.TabIndex = 10;
			this.panelControl1.Text = "panelControl1";
			// 
			// beImages
			// 
			this.beImages.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.beImages.EditValue = "";
			this.beImages.Location = new System.Drawing.Point(4, 152);
			this.beImages.Name = "beImages";
			this.beImages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left, "", -1, true, true, true, DevExpress.Utils.HorzAlignment.Center, null),
																											 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
			this.beImages.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.beImages.Size = new System.Drawing.Size(112, 20);
			this.beImages.TabIndex = 5;
			this.beImages.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beImages_ButtonClick);
			this.beImages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.beImages_KeyDown);
			// 
			// imageContainer
			// 
			this.imageContainer.BackColor = System.Drawing.Color.Transparent;
			this.imageContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageContainer.Location = new System.Drawing.Point(4, 0);
			this.imageContainer.Name = "imageContainer";
			this.imageContainer.Size = new System.Drawing.Size(238, 148);
			this.imageContainer.TabIndex = 11;
			this.imageContainer.ImagePreviewDoubleClick += new System.EventHandler(this.imageContainer_ImagePreviewDoubleClick);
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
			this.cbShowGrid.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cbShowGrid.EditValue = true;
			this.cbShowGrid.Location = new System.Drawing.Point(24, 128);
			this.cbShowGrid.Name = "cbShowGrid";
			this.cbShowGrid.Properties.Caption = "Show Grid";
			this.cbShowGrid.Size = new System.Drawing.Size(72, 18);
			this.cbShowGrid.TabIndex = 13;
			this.cbShowGrid.CheckedChanged += new System.EventHandler(this.cbShowGrid_CheckedChanged);
			// 
			// xtcImages
			// 
			this.xtcImages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.xtcImages.Location = new System.Drawing.Point(128, 0);
			this.xtcImages.Name = "xtcImages";
			this.xtcImages.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.xtcImages.SelectedTabPage = this.xtpImage;
			this.xtcImages.Size = new System.Drawing.Size(248, 176);
			this.xtcImages.TabIndex = 14;
			this.xtcImages.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
																					  this.xtpImage,
																					  this.xtpGlyph});
			this.xtcImages.Text = "xtraTabControl1";
			// 
			// xtpImage
			// 
			this.xtpImage.Controls.Add(this.imageContainer);
			this.xtpImage.Name = "xtpImage";
			this.xtpImage.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.xtpImage.Size = new System.Drawing.Size(246, 152);
			this.xtpImage.Text = "Image";
			// 
			// xtpGlyph
			// 
			this.xtpGlyph.Controls.Add(this.glyphContainer);
			this.xtpGlyph.Name = "xtpGlyph";
			this.xtpGlyph.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.xtpGlyph.Size = new System.Drawing.Size(246, 152);
			this.xtpGlyph.Text = "Glyph";
			// 
			// glyphContainer
			// 
			this.glyphContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glyphContainer.Location = new System.Drawing.Point(4, 0);
			this.glyphContainer.Name = "glyphContainer";
			this.glyphContainer.Size = new System.Drawing.Size(238, 148);
			this.glyphContainer.TabIndex = 0;
			this.glyphContainer.ImagePreviewDoubleClick += new System.EventHandler(this.glyphContainer_ImagePreviewDoubleClick);
			// 
			// ImageEditor
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.Controls.Add(this.xtcImages);
			this.Controls.Add(this.cbShowGrid);
			this.Controls.Add(this.lbMargins);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.nmRight);
			this.Controls.Add(this.nmBottom);
			this.Controls.Add(this.nmTop);
			this.Controls.Add(this.nmLeft);
			this.Controls.Add(this.beImages);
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
			((System.ComponentModel.ISupportInitialize)(this.xtcImages)).EndInit();
			this.xtcImages.ResumeLayout(false);
			this.xtpImage.ResumeLayout(false);
			this.xtpGlyph.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ImageView ImageView {
			get { return imageView; }
			// Unhooks the old view before swapping so it no longer drives this control, then
			// refreshes at once; a null view makes the refresh return early and leaves the
			// controls as they were.
			set {
				if(ImageView != null) ImageView.Changed -= new EventHandler(OnImageView_Changed);
				imageView = value;
				if(ImageView != null) ImageView.Changed +=new EventHandler(OnImageView_Changed);
				OnImageView_Changed(this, EventArgs.Empty);
			}
		}
		[Browsable(true)]
		public IImageView ViewControl {
			get { return viewControl;}
			set { 
				viewControl = value;
				// A null view control also clears ImageView.
				ImageView = value == null? null: value.View;
			}
		}
		public IImageView ViewGlyphControl{
			get { return glyphContainer; }
		}

		public void SetZoom(int zoom) {
			this.imageContainer.SetZoom(zoom);
		}
		/// <summary>
		/// Same as SetZoom but for the glyph preview.
		/// </summary>
		public void SetZoom2(int zoom) {
			this.glyphContainer.SetZoom(zoom);
		}
		event EventHandler marginsChanged;
		public event EventHandler MarginsChanged {
			add { marginsChanged += value; } 
			remove { marginsChanged -= value; }
		}
		event EventHandler imageChanged;
		public event EventHandler ImageChanged {
			add { imageChanged += value; } 
			remove { imageChanged -= value; }
		}

		/// <summary>
		/// Values assigned by OnImageView_Changed also arrive here, so a refresh raises
		/// MarginsChanged unless the update counter is nonzero.
		/// </summary>
		private void nm_EditValueChanged(object sender, EventArgs e) {
			UpdateMargins(sender);
			if(marginsUpdateCount != 0) return;
			if(marginsChanged != null) marginsChanged(this, EventArgs.Empty);
		}
		private void UpdateMargins(object sender) {
			if(ImageView == null) return;
			SpinEdit nm = (SpinEdit)sender;
			// Cloning and then changing one edge keeps the other three as they were: with margins
			// Left 1, Top 2, Right 3, Bottom 4, setting nmLeft to 5 writes Left 5 and keeps 2, 3
			// and 4.
			SkinPaddingEdges sp = (SkinPaddingEdges)(ImageView.SizingMargins.Clone());
			// Dispatch uses the control's Name, so a renamed spin edit matches no case and the
			// margins are written back unchanged.
			switch(nm.Name) {
				case "nmBottom": sp.Bottom = (int)nm.Value; break;
				case "nmTop": sp.Top = (int)nm.Value; break;
				case "nmLeft": sp.Left = (int)nm.Value; break;
				case "nmRight": sp.Right = (int)nm.Value; break;
			}
			ImageView.SizingMargins = sp;
		}
		internal void BeginMarginsUpdate() {
			marginsUpdateCount++;
		}
		internal void EndMarginsUpdate() {
			marginsUpdateCount--;
		}

		protected void OnImageView_Changed(object sender, EventArgs e) {
			if(ImageView == null) return; 
			// One flag, whether the view has an image, drives both the view's visibility and the
			// enabled state of every margin spin and the frame stepper.
			ImageView.Visible = nmTop.Enabled = nmBottom.Enabled = nmLeft.Enabled = nmRight.Enabled = beImages.Enabled = (ImageView.Image != null);
			ImageScrollingAdjust();
			nmTop.Value = ImageView.SizingMargins.Top;
			nmBottom.Value = ImageView.SizingMargins.Bottom;
			nmLeft.Value = ImageView.SizingMargins.Left;
			nmRight.Value = ImageView.SizingMargins.Right;
			tbImageFile.Text = ImageView.ImageName;
			tbGlyphFile.Text = ImageView.GlyphName;
			GlyphInvalidate();
			UpdateSizeLabel();
		}

		private void UpdateSizeLabel() {
			imageContainer.SetSizeLabelText(imageContainer.View.ElementImage, "Image");
			glyphContainer.SetSizeLabelText(glyphContainer.View.ElementImage, "Glyph");
		}

		private void GlyphInvalidate() {
			// The glyph preview mirrors the image preview's element, frame and grid so both tabs
			// show the same frame.
			glyphContainer.View.Element = imageContainer.View.Element;
			glyphContainer.View.ImageIndex = imageContainer.View.ImageIndex;
			glyphContainer.View.ShowGrid = imageContainer.View.ShowGrid;
		}

		private void ImageScrollingAdjust() {
			if(ImageView.Image != null)
				beImages.Text = string.Format("Image: {0} of {1}", ImageView.ImageIndex + 1, ImageView.ImageCount);
			else
				beImages.Text = "No images";
			// The back button is disabled at the first frame and the forward button at the last;
			// with a single frame both are disabled.
			beImages.Properties.Buttons[0].Enabled = (ImageView.ImageIndex != 0);
			beImages.Properties.Buttons[1].Enabled = (ImageView.ImageIndex != ImageView.ImageCount - 1);
		}

		private string GetImage() {
			OpenFileDialog oDlg = new OpenFileDialog();
			// Reopens the dialog in the last folder a file was picked from.
			if(StaticFolders.ImageFolder != string.Empty)
				oDlg.InitialDirectory = StaticFolders.ImageFolder;
			oDlg.Multiselect = false;
			oDlg.Title = "Select image file";
			oDlg.Filter= "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.PNG;*.BMP;*.JPG;*.GIF|All files (*.*)|*.*" ;
			if(oDlg.ShowDialog(this) == DialogResult.OK) {
				// The chosen file's folder is remembered for the next dialog; a cancelled dialog
				// returns null.
				StaticFolders.ImageFolder = (new FileInfo(oDlg.FileName)).DirectoryName;
				return oDlg.FileName;
			}
			else return null;
		}
		private void RaiseImageChanged(){
			// Tab visibility is updated before ImageChanged handlers run.
			UpdateTabs();
			if(imageChanged != null) imageChanged(this, EventArgs.Empty);
		}
		public void UpdateTabs() {
			// A tab is hidden when the view has no image or glyph for it.
			xtpImage.PageVisible = (ImageView.Image != null);
			xtpGlyph.PageVisible = (ImageView.Glyph != null);
		}
		private void btLoadGlyph_Click(object sender, System.EventArgs e) {
			string fileName = GetImage();
			if(fileName == null) return;
			LoadGlyph(fileName);
			RaiseImageChanged();
		}
		private void btLoadImage_Click(object sender, System.EventArgs e) {
			string fileName = GetImage();
			if(fileName == null) return;
			LoadImage(fileName);
			RaiseImageChanged();
		}

		protected virtual void LoadImage(string fileName) {
			if(ImageView == null) return;
			try {
				// A result that is not a Bitmap is ignored and nothing changes; a load exception
				// is shown in a message box and also leaves the view untouched.
				Bitmap theBmp = ImageHelper.LoadImageFromFileEx(fileName) as Bitmap;
				if(theBmp != null) {
					ImageView.SetImage(theBmp, fileName);
					tbImageFile.Text = fileName;
					return;
				}
			} 
			catch (Exception e) {
				MessageBox.Show(e.Message, "Can't load file");
			}
		}
		protected virtual void LoadGlyph(string fileName) {
			if(ImageView == null) return;
			try {
				Bitmap theBmp = ImageHelper.LoadImageFromFileEx(fileName) as Bitmap;
				if(theBmp != null) {
					ImageView.SetGlyph(theBmp, fileName);
					tbGlyphFile.Text = fileName;
					return;
				}
			} 
			catch (Exception e) {
				MessageBox.Show(e.Message, "Can't load file");
			}
		}
	
		/// <summary>
		/// Both lookups fall back (empty project, null skin) when the control is not hosted in a
		/// frmMain.
		/// </summary>
		SkinProject GetProject() {
			frmMain form = FindForm() as frmMain;
			return form != null? form.Project: SkinProject.EmptyProject;
		}
		string GetCurrentSkin() {
			frmMain form = FindForm() as frmMain;
			return form != null? form.GetCurrentSkin(): null;
		}
		public void RefreshImages() {
			if(ImageView == null) return;
			// Both CheckReload calls always run; the view is notified once if either reports a
			// reload.
			bool needRefresh = (ImageView.ElementImage != null ? ImageView.ElementImage.CheckReload() : false);
			needRefresh |= (ImageView.ElementGlyph != null ? ImageView.ElementGlyph.CheckReload() : false);
			if(needRefresh) ImageView.OnImageChanged();
		}

		private void btClearImage_Click(object sender, System.EventArgs e) {
			if(ImageView == null) return;
			tbImageFile.Text = "";
			// Clearing is done by emptying the name on the view.
			ImageView.ImageName = "";
			RaiseImageChanged();
		}

		private void btClearGlyph_Click(object sender, System.EventArgs e) {
			if(ImageView == null) return;
			tbGlyphFile.Text = "";
			ImageView.GlyphName = "";
			RaiseImageChanged();
		}
		void IncImage(int i) {
			if(ImageView == null) return;
			// Stepping forward stops at the last frame.
			if(i > 0 && ImageView.ImageIndex >= ImageView.ImageCount -1) return;
			ImageView.ImageIndex += i;
			GlyphInvalidate();
		}

		private void beImages_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			// The left button steps back one frame; any other button steps forward.
			IncImage(e.Button.IsLeft? -1: 1);
		}

		private void beImages_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode == Keys.Left) IncImage(-1);
			if(e.KeyCode == Keys.Right) IncImage(1);
		}

		private void cbShowGrid_CheckedChanged(object sender, System.EventArgs e) {
			ImageView.ShowGrid = cbShowGrid.Checked;
			GlyphInvalidate();
		}
		/// <summary>
		/// Prefers the image's own name when that file exists on disk, then the provider's data
		/// file name; returns empty when there is no element, no image or no SkinImageProvider.
		/// </summary>
		public static string GetImageFileNameBySkinElement(SkinElement element) {
			if(element == null || element.Image == null) return string.Empty;
			if(File.Exists(element.Image.ImageName)) return element.Image.ImageName;
			SkinImageProvider provider = element.Image.ImageProvider as SkinImageProvider;
			if(provider == null) return string.Empty;
			return provider.DataInfo.FileName;
		}
		public static string GetGlyphFileNameBySkinElement(SkinElement element) {
			if(element == null || element.Glyph == null) return string.Empty;
			if(File.Exists(element.Glyph.ImageName)) return element.Glyph.ImageName;
			SkinImageProvider provider = element.Glyph.ImageProvider as SkinImageProvider;
			if(provider == null) return string.Empty;
			return provider.DataInfo.FileName;
		}
		/// <summary>
		/// When no file name is found, the user is asked to save the project and the lookup is
		/// retried; if it is still empty nothing opens.
		/// </summary>
		void OpenImage(bool imageElement) {
			string fileName = (imageElement ? 
				GetImageFileNameBySkinElement(ImageView.Element) : GetGlyphFileNameBySkinElement(ImageView.Element));
			if (fileName == string.Empty) {
				if(!CheckImage()) return;
				fileName = (imageElement ? 
					GetImageFileNameBySkinElement(ImageView.Element) : GetGlyphFileNameBySkinElement(ImageView.Element));
			}
			if (fileName != string.Empty)OpenEditor(fileName);
		}

		private void imageContainer_ImagePreviewDoubleClick(object sender, EventArgs e) {
			OpenImage(true);
		}

		/// <summary>
		/// With no editor path set, the options dialog is shown and the path checked again; the
		/// file name is quoted so paths with spaces reach the editor as one argument.
		/// </summary>
		private void OpenEditor(string fileName) {
			if(Data.ImageEditorPath == string.Empty)
				frmMain.ShowOptionsDialog();
			if(Data.ImageEditorPath == string.Empty) return;
			ProcessStartInfo pInfo = new ProcessStartInfo(Data.ImageEditorPath);
			pInfo.Arguments = string.Format("\"{0}\"", fileName);
			Process.Start(pInfo);
		}

		/// <summary>
		/// Outside a frmMain it only warns and returns false; it returns true only after the user
		/// answers Yes and the project has been saved.
		/// </summary>
		private bool CheckImage() {
			string message = "Skin images are stored in memory and haven't been saved to disk.\r\n" +
				"You need to save the images to disk before they can be opened in the graphics editor.";
			if(GetParentForm() == null) {
				XtraMessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if(XtraMessageBox.Show(message + "\r\nDo you want to save the images?", "Warning", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
				GetParentForm().SaveProject();
				return true;
			}
			return false;
		}

		private frmMain GetParentForm() {
			return FindForm() as frmMain;
		}

		/// <summary>
		/// Opens the glyph file rather than the image file.
		/// </summary>
		private void glyphContainer_ImagePreviewDoubleClick(object sender, EventArgs e) {
			OpenImage(false);
		}
	}
}
