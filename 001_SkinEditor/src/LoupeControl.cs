/*
 * Combines a press-and-hold capture button, a magnifying preview and two colour fields. While the
 * left button is held, the button keeps the mouse captured, so movement anywhere on screen keeps
 * raising MouseMove. Each move shows the screen coordinates and asks the preview to capture around
 * the cursor. When the preview reports a new centre colour it goes into colorEdit, and colorEdit's
 * value changes are written out as text in teColor.
 */
namespace SkinEditor {
  using System;
/*System*/
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
/*System*/

/*DevExpress*/
using DevExpress.XtraEditors;
/*DevExpress*/

/// <summary>
/// Summary description for LoupeControl.
/// </summary>
public class LoupeControl : System.Windows.Forms.UserControl {
  private DevExpress.XtraEditors.CalculatorButton btCapture;
  private LoupePreviewControl previewControl;
  private DevExpress.XtraEditors.ColorEdit colorEdit;
  private DevExpress.XtraEditors.TextEdit teColor;
  private System.Windows.Forms.Panel panel1;
  /// <summary>
  /// True only between a left-button press and release on btCapture; MouseMove ignores moves at
  /// other times.
  /// </summary>
  bool capturing = false;
  private System.ComponentModel.Container components = null;

  public LoupeControl() {
    InitializeComponent();

  }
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
  private void InitializeComponent()
  {
      this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
      this.btCapture = new DevExpress.XtraEditors.CalculatorButton();
      this.previewControl = new SkinEditor.LoupePreviewControl();
      this.teColor = new DevExpress.XtraEditors.TextEdit();
      this.panel1 = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.teColor.Properties)).BeginInit();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // colorEdit
      // 
      this.colorEdit.EditValue = System.Drawing.Color.Empty;
      this.colorEdit.Location = new System.Drawing.Point(16, 16);
      this.colorEdit.Name = "colorEdit";
      this.colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                       new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.colorEdit.Properties.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.colorEdit.Size = new System.Drawing.Size(64, 20);
      this.colorEdit.TabIndex = 0;
      this.colorEdit.EditValueChanged += new System.EventHandler(this.colorEdit_EditValueChanged);
      // 
      // btCapture
      // 
      this.btCapture.AllowFocus = false;
      this.btCapture.Location = new System.Drawing.Point(16, 40);
      this.btCapture.Name = "btCapture";
      this.btCapture.Pushed = false;
      this.btCapture.Size = new System.Drawing.Size(168, 23);
      this.btCapture.TabIndex = 2;
      this.btCapture.TabStop = false;
      this.btCapture.Text = "Press and hold to capture";
      this.btCapture.Click += new System.EventHandler(this.btCapture_Click);
      this.btCapture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btCapture_MouseMove);
      this.btCapture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btCapture_MouseDown);
      this.btCapture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btCapture_MouseUp);
      // 
      // previewControl
      // 
      this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.previewControl.Name = "previewControl";
      this.previewControl.Size = new System.Drawing.Size(368, 328);
      this.previewControl.TabIndex = 3;
      this.previewControl.TabStop = false;
      this.previewControl.Zoom = 3;
      this.previewControl.CenterColorChanged += new System.EventHandler(this.previewControl_CenterColorChanged);
      // 
      // teColor
      // 
      this.teColor.EditValue = "";
      this.teColor.Location = new System.Drawing.Point(88, 16);
      this.teColor.Name = "teColor";
      this.teColor.Properties.ReadOnly = true;
      this.teColor.Size = new System.Drawing.Size(96, 20);
      this.teColor.TabIndex = 1;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.teColor);
      this.panel1.Controls.Add(this.colorEdit);
      this.panel1.Controls.Add(this.btCapture);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(368, 72);
      this.panel1.TabIndex = 4;
      // 
      // LoupeControl
      // 
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.previewControl);
      this.Name = "LoupeControl";
      this.Size = new System.Drawing.Size(368, 328);
      ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.teColor.Properties)).EndInit();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

  }
  #endregion
  private void btCapture_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
    if(e.Button == MouseButtons.Left) {
      Cursor.Current = Cursors.Cross;
      // Mouse capture keeps MouseMove events arriving after the cursor leaves the button.
      btCapture.Capture = true;
      btCapture.Pushed = true;
      capturing = true;
      // Runs one capture at the moment of the press, without waiting for the mouse to move.
      btCapture_MouseMove(sender,e);
    }
  }
  private void btCapture_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
    if(e.Button == MouseButtons.Left) {
      Cursor.Current = Cursors.Default;
      btCapture.Text = "Press and hold to capture";
      btCapture.Pushed = false;
      capturing = false;
    }
  }
  private void btCapture_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
    if(capturing) {
      // Uses Control.MousePosition in screen coordinates, because e.X and e.Y are relative to the
      // button.
      btCapture.Text = ( string.Format("x = {0}, y = {1}",
        Control.MousePosition.X, Control.MousePosition.Y));
      // Repaints at once so the coordinates keep up while capture events arrive in quick
      // succession.
      btCapture.Refresh();
      previewControl.ShowCapture();
    }
  }
  private void previewControl_CenterColorChanged(object sender, System.EventArgs e) {
    colorEdit.Color = previewControl.CenterColor;
    colorEdit.Refresh();
  }
  private void colorEdit_EditValueChanged(object sender, System.EventArgs e) {
    // ColorConverter writes a colour that has no known name as its components, so an opaque pixel
    // read from the screen appears like "10, 20, 30".
    teColor.Text = new System.Drawing.ColorConverter().ConvertToString(colorEdit.Color);
    teColor.Refresh();
  }
  private void btCapture_Click(object sender, System.EventArgs e) {
  }
}

}
