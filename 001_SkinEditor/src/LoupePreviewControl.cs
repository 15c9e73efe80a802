/*
 * Shows a magnified piece of the screen held in a LoupeCache and reports the colour at its centre.
 * Size changes are rounded and pushed into the cache. ShowCapture captures a rectangle centred on
 * the cursor, updates CenterColor and paints straight away. CenterColorChanged is raised only when
 * that colour actually changes. Changing Zoom, which is clamped to 2..6, triggers a fresh capture.
 */
namespace SkinEditor {
  using System;
/*System*/
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
/*System*/

/*DevExpress*/
using DevExpress.XtraEditors;
/*DevExpress*/

public class LoupePreviewControl : System.Windows.Forms.Control {

  EventHandler centerColorChanged;

  #region fields

  protected LoupeCache Cache { get { return cache; } }

  LoupeCache cache = null;

  int zoom = 2;
  Color centerColor = Color.Empty;
  Bitmap screen = null;

  #endregion fields

  #region initialization
  public LoupePreviewControl() {
    BackColor = Color.Empty;
    // Opaque together with the empty OnPaintBackground means OnPaint must cover the whole client
    // area, which it does with either the cached image or a white fill.
    SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.Opaque, true);
    this.cache = new LoupeCache();
    // CaptureSize is still empty here, so setting ClientSize goes through SetBoundsCore, which
    // raises it to at least 50x50 and passes that size to the cache.
    this.ClientSize = Cache.CaptureSize;
  }

  protected override void Dispose(bool disposing) {
    if(this.cache != null)
      this.cache.Dispose();
    base.Dispose(disposing);
  }

  #endregion initialization

  protected override void OnPaintBackground(PaintEventArgs e) {

  }

  protected override void OnPaint(PaintEventArgs e){
    if(Cache.IsInitialized){
      Cache.Draw(e.Graphics);
    }
    else{
      e.Graphics.FillRectangle(Brushes.White, ClientRectangle);
    }
  }

  /// <summary>
  /// Worked example: 101x30 becomes 100x50, because of the 50-pixel minimum followed by rounding
  /// down to even. The cache size follows every bounds change.
  /// </summary>
  protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified bounds) {
    width = Math.Max(width, 50);
    height = Math.Max(height, 50);
    width = (width / 2) * 2;
    height = (height / 2) * 2;
    this.Cache.UpdateSize(new Size(width, height));

    base.SetBoundsCore(x, y, width, height, bounds);
  }

  /// <summary>
  /// Synchronized accessors lock on this instance while a handler is added or removed.
  /// </summary>
  public event EventHandler CenterColorChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {centerColorChanged+=value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { centerColorChanged-=value; }
  }

  public int Zoom {
    get { return zoom; }
    set {
      // Out-of-range values are clamped, so 1 becomes 2 and 9 becomes 6; only a real change causes
      // a recapture.
      value = Math.Min(Math.Max(2, value), 6);
      if(Zoom == value)
        return;
      zoom = value;
      OnChanged();
    }
  }

  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Color CenterColor {
    get { return centerColor; }
    set {
      if(CenterColor == value)
        return;
      centerColor = value;
      OnColorChanged();
    }
  }


  public void ShowCapture() {
    // Centres the capture on the cursor. For example, a cursor at (500, 300) with a 100x50 capture
    // gives a top-left of (450, 275).
    ShowCapture(new Point(Control.MousePosition.X - Cache.CaptureSize.Width / 2, Control.MousePosition.Y - Cache.CaptureSize.Height / 2));
  }

  public void ShowCapture(Point pos) {
    Cache.CaptureScreen(pos, Zoom);
    CenterColor = GetCenterColor();
    Invalidate();
    // Paints immediately instead of waiting for the message loop, so the image keeps up during a
    // drag.
    Update();
  }

  protected Color GetCenterColor() {
    return Cache.GetCenterColor();
  }

  /// <summary>
  /// Disposes the previous bitmap before storing the new one. The centre colour is still taken from
  /// the cache, not from this bitmap.
  /// </summary>
  protected Bitmap Screen {
    get { return screen; }
    set {
      if(Screen == value)
        return;

      if(this.screen != null){
        this.screen.Dispose();
      }
      screen = value;
      CenterColor = GetCenterColor();
      Refresh();
    }
  }

  protected void OnChanged() {
    ShowCapture();
  }

  protected void OnColorChanged() {
    if(centerColorChanged != null) centerColorChanged(this, EventArgs.Empty);
  }

}


}
