/*
 * A user control that shows a zoomable image view below a header strip holding a zoom radio group
 * and a size label. The constructor builds the designer controls, then creates the view through
 * the overridable CreateView and adds it to the scrolling panel. Picking a zoom item writes its
 * value to the view, and double clicks on the view are raised again as ImagePreviewDoubleClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;


using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UserDesigner;
using System.Drawing.Design;
using DevExpress.XtraBars;
using DevExpress.Skins;
using SkinEditor.Forms;

namespace SkinEditor.Modules {
	public class ImageViewContainer : System.Windows.Forms.UserControl, IImageView {
		
		public event EventHandler ImagePreviewDoubleClick;
		public ImageViewContainer() {
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			
			InitializeComponent();
			// Must follow InitializeComponent, because the view is added to viewPanel, which is
			// created there.
			OnCreateView();
			// The view starts at zoom 6, so this selects the x6 item; the designer default of 5
			// matches no item.
			rgZoom.EditValue = View.Zoom;
		}
		
		void OnCreateView() {
			DevExpress.Skins.SkinPaddingEdges pad;
			view = CreateView();
			view.Glyph = null;
			view.Image = null;
			view.Location = new System.Drawing.Point(4, 0);
			view.Name = "view";
			view.Size = new System.Drawing.Size(50, 50);
			view.SizingMargins = pad = new DevExpress.Skins.SkinPaddingEdges();
			view.TabIndex = 0;
			view.TabStop = false;
			view.Zoom = 6;
			view.DoubleClick += new EventHandler(view_DoubleClick);
			viewPanel.Controls.Add(view);
		}

		/// <summary>
		/// Runs from the base constructor, before any subclass constructor body.
		/// </summary>
		protected virtual ImageView CreateView() { return new ImageView(); }

		public void SetZoom(int zoom) {
			rgZoom.EditValue = zoom;
		}

		public virtual ImageView View { get { return view; }}
    
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
					if(components != null)
						components.Dispose();
      	}
			base.Dispose( disposing );
		}
        #region Designer Stuff
		public DevExpress.XtraEditors.RadioGroup rgZoom;
		public ImageView view;
		private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Panel viewPanel;
		private DevExpress.XtraEditors.LabelControl lbSize;
		private System.ComponentModel.Container components = null;

		private void InitializeComponent() {
			this.rgZoom = new DevExpress.XtraEditors.RadioGroup();
			this.viewPanel = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lbSize = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.rgZoom.Properties)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// rgZoom
			// 
			this.rgZoom.EditValue = 5;
			this.rgZoom.Location = new System.Drawing.Point(0, 5);
			this.rgZoom.Name = "rgZoom";
			this.rgZoom.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rgZoom.Properties.Appearance.Options.UseBackColor = true;
			this.rgZoom.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgZoom.Properties.Columns = 5;
			this.rgZoom.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																										   new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "x2"),
																										   new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "x4"),
																										   new DevExpress.XtraEditors.Controls.RadioGroupItem(6, "x6"),
																										   new DevExpress.XtraEditors.Controls.RadioGroupItem(8, "x8"),
																										   new DevExpress.XtraEditors.Controls.RadioGroupItem(10, "x10")});
			this.rgZoom.Size = new System.Drawing.Size(214, 27);
			this.rgZoom.TabIndex = 1;
			this.rgZoom.SelectedIndexChanged += new System.EventHandler(this.rgZoom_SelectedIndexChanged);
			// 
			// viewPanel
			// 
			this.viewPanel.AutoScroll = true;
			this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewPanel.Location = new System.Drawing.Point(0, 32);
			this.viewPanel.Name = "viewPanel";
			this.viewPanel.Size = new System.Drawing.Size(328, 184);
			this.viewPanel.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lbSize);
			this.panel2.Controls.Add(this.rgZoom);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(328, 32);
			this.panel2.TabIndex = 4;
			// 
			// lbSize
			// 
			this.lbSize.Location = new System.Drawing.Point(225, 11);
			this.lbSize.Name = "lbSize";
			this.lbSize.Size = new System.Drawing.Size(63, 13);
			this.lbSize.TabIndex = 2;
			this.lbSize.Text = "labelControl1";
			// 
			// ImageViewContainer
			// 
			this.Controls.Add(this.viewPanel);
			this.Controls.Add(this.panel2);
			this.Name = "ImageViewContainer";
			this.Size = new System.Drawing.Size(328, 216);
			((System.ComponentModel.ISupportInitialize)(this.rgZoom.Properties)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);

		}

		private void rgZoom_SelectedIndexChanged(object sender, System.EventArgs e) {
			// EditValue holds the boxed int value of the chosen item: 2, 4, 6, 8 or 10.
			View.Zoom = (int)rgZoom.EditValue;
		}

		private void view_DoubleClick(object sender, EventArgs e) {
			if(ImagePreviewDoubleClick != null)
				ImagePreviewDoubleClick(this, e);
		}
        #endregion

		#region IImageView Members

		public void SetSizeLabelText(SkinImage img, string caption) {
			if(img == null || img.Image == null) {
				lbSize.Text = "Empty image";
				return;
			}
			// Stops the division below by zero.
			if(img.ImageCount == 0) {
				lbSize.Text = "Incorrect image count";
				return;
			}
			// For a horizontal strip 60 wide and 20 high holding 3 images, the text shows (20,
			// 20).
			lbSize.Text = string.Format("{0} size : ({1}, {2})", caption, 
				img.Image.Width / (img.Layout == SkinImageLayout.Horizontal? img.ImageCount: 1), 
				img.Image.Height / (img.Layout == SkinImageLayout.Vertical? img.ImageCount: 1));
		}

		#endregion
	}
	/// <summary>
	/// Changes only the view type, to GlyphView.
	/// </summary>
	class GlyphViewContainer : ImageViewContainer {
		protected override ImageView CreateView() { return new GlyphView(); }
	}
}
