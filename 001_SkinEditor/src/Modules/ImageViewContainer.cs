/*
 * Pairs an ImageView inside an auto-scrolling panel with a radio group offering zoom factors 2, 4,
 * 6, 8 and 10. A change of selected item writes the chosen value into the view's Zoom, and SetZoom
 * drives the view by moving the radio selection.
 */
namespace SkinEditor.Modules {
  using System;
/*System*/
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
/*System*/

/*DevExpress*/
using DevExpress.XtraEditors;
/*DevExpress*/

/// <summary>
/// Summary description for ImageViewContainer.
/// </summary>
public class ImageViewContainer : System.Windows.Forms.UserControl, IImageView {
  public DevExpress.XtraEditors.RadioGroup rgZoom;
  private System.Windows.Forms.Panel panel2;
  public System.Windows.Forms.Panel viewPanel;
  public ImageView view;
  private System.ComponentModel.Container components = null;
  public ImageViewContainer() {
    SetStyle(ControlStyles.SupportsTransparentBackColor, true);
    // This call is required by the Windows.Forms Designer.
    InitializeComponent();
    // Replaces the designer's default of 5 with the view's own zoom, so the selection and the view
    // agree from the start.
    rgZoom.EditValue = View.Zoom;
  }
  /// <summary>
  /// Goes through the radio group instead of setting View.Zoom directly, so the selection and the
  /// view stay in step through rgZoom_SelectedIndexChanged.
  /// </summary>
  public void SetZoom(int zoom){
    rgZoom.EditValue = zoom;
  }
  public virtual ImageView View { get { return view; } }
  protected override void Dispose( bool disposing ) {
    if( disposing )
      if(components != null)
        components.Dispose();
    base.Dispose( disposing );
  }
  #region Component Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent() {
      this.view = new SkinEditor.Modules.ImageView();
      this.rgZoom = new DevExpress.XtraEditors.RadioGroup();
      this.viewPanel = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.rgZoom.Properties.BeginInit();
      this.viewPanel.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // view
      // 
      this.view.Glyph = null;
      this.view.Image = null;
      this.view.Location = new System.Drawing.Point(4, 0);
      this.view.Name = "view";
      this.view.Size = new System.Drawing.Size(50, 50);
      this.view.TabIndex = 0;
      this.view.TabStop = false;
      // 
      // rgZoom
      // 
      this.rgZoom.EditValue = 5;
      this.rgZoom.Location = new System.Drawing.Point(0, 5);
      this.rgZoom.Name = "rgZoom";
      this.rgZoom.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.rgZoom.Properties.Appearance.Options.UseBackColor = true;
      this.rgZoom.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.rgZoom.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                                                                                                   new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "x2"),
                                                                                                   new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "x4"),
                                                                                                   new DevExpress.XtraEditors.Controls.RadioGroupItem(6, "x6"),
                                                                                                   new DevExpress.XtraEditors.Controls.RadioGroupItem(8, "x8"),
                                                                                                   new DevExpress.XtraEditors.Controls.RadioGroupItem(10, "x10")});
      this.rgZoom.Size = new System.Drawing.Size(192, 27);
      this.rgZoom.TabIndex = 1;
      this.rgZoom.SelectedIndexChanged += new System.EventHandler(this.rgZoom_SelectedIndexChanged);
      // 
      // viewPanel
      // 
      this.viewPanel.AutoScroll = true;
      this.viewPanel.Controls.Add(this.view);
      this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.viewPanel.Location = new System.Drawing.Point(0, 32);
      this.viewPanel.Name = "viewPanel";
      this.viewPanel.Size = new System.Drawing.Size(328, 184);
      this.viewPanel.TabIndex = 3;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.rgZoom);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(328, 32);
      this.panel2.TabIndex = 4;
      // 
      // ImageViewContainer
      // 
      this.Controls.Add(this.viewPanel);
      this.Controls.Add(this.panel2);
      this.Name = "ImageViewContainer";
      this.Size = new System.Drawing.Size(328, 216);
      this.rgZoom.Properties.EndInit();
      this.viewPanel.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);

    }

  #endregion

  private void rgZoom_SelectedIndexChanged(object sender, System.EventArgs e) {
    // The cast expects EditValue to hold a boxed int, which is what the item values and SetZoom
    // supply.
    View.Zoom = (int)rgZoom.EditValue;
  }
}

}
