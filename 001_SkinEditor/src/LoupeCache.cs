/*
 * Owns the GDI objects behind the loupe: a desktop-copy bitmap and a zoomed bitmap, each with its
 * own memory DC, all sized to the requested capture size. UpdateSize records a new size and frees
 * the old objects when it differs. Initialize rebuilds them lazily on the next CaptureScreen, and
 * bitmapSize being non-empty is what marks them as live. Every operation selects a bitmap in,
 * works on it and selects the previous object back. Between calls the bitmaps are therefore
 * unselected, and Destroy can delete them.
 */
namespace SkinEditor {
  /*System*/
  using System;
  using System.Drawing;
  /*System*/
  
  /*DevExpress*/
  using DevExpress.XtraEditors;
  using DevExpress.Utils;
  /*DevExpress*/

  public class LoupeCache : IDisposable {
    private  IntPtr desktopBitmap;
    private  IntPtr zoomedBitmap;
    private  IntPtr desktopBitmapDC;
    private  IntPtr zoomedBitmapDC;
    /// <summary>
    /// Size the current GDI objects were created with; Size.Empty means none exist.
    /// </summary>
    private Size bitmapSize;
    /// <summary>
    /// Size requested through UpdateSize, applied at the next Initialize.
    /// </summary>
    private Size captureSize;

    public void Initialize() {
      if(IsInitialized)
        return ;

      this.bitmapSize = this.captureSize;

      IntPtr hDC;

      hDC = CaptureScreenEx.GetDC(CaptureScreenEx.GetDesktopWindow());

      // Both bitmaps are made compatible with the screen DC rather than with the memory DCs,
      // because a bitmap made compatible with a fresh memory DC would be monochrome.
      this.desktopBitmapDC = CaptureScreenEx.CreateCompatibleDC(hDC);
      this.desktopBitmap = CaptureScreenEx.CreateCompatibleBitmap(hDC, this.bitmapSize.Width, this.bitmapSize.Height);

      this.zoomedBitmapDC = CaptureScreenEx.CreateCompatibleDC(hDC);
      this.zoomedBitmap = CaptureScreenEx.CreateCompatibleBitmap(hDC, this.bitmapSize.Width, this.bitmapSize.Height);

      CaptureScreenEx.ReleaseDC(CaptureScreenEx.GetDesktopWindow(), hDC);

    }

    public Size CaptureSize { get { return this.captureSize; } }

    /// <summary>
    /// Frees the objects only when the size really changes. For example, 100x50 followed by another
    /// 100x50 keeps them, while 100x52 destroys them so that the next capture rebuilds them at the
    /// new size.
    /// </summary>
    public void UpdateSize(Size newSize){
      if(newSize != captureSize)
        Destroy();
      this.captureSize = newSize;
    }

    /// <summary>
    /// Reads the centre of the zoomed image. The crosshair leaves that pixel untouched, so it holds
    /// captured screen content. Returns Color.Empty before the first capture or after Destroy.
    /// </summary>
    public Color GetCenterColor() {
      if(!IsInitialized)
        return Color.Empty;
      IntPtr victim = CaptureScreenEx.SelectObject(this.zoomedBitmapDC, this.zoomedBitmap);

      Point p = CaptureScreenEx.GetImageCenter(this.bitmapSize);

      Color result = ColorTranslator.FromWin32(CaptureScreenEx.GetPixel(this.zoomedBitmapDC, p.X, p.Y));

      CaptureScreenEx.SelectObject(this.zoomedBitmapDC, victim);
      
      return result;

    }

    public bool IsInitialized {get {return this.bitmapSize !=Size.Empty;}}

    protected virtual void Destroy() {
      if(!IsInitialized)
        return ;

      // Bitmaps and DCs are deleted and the handles zeroed; resetting bitmapSize makes
      // IsInitialized false so Initialize will run again.
      CaptureScreenEx.DeleteObject(this.zoomedBitmap); 

      CaptureScreenEx.DeleteObject(this.desktopBitmap); 
      CaptureScreenEx.DeleteDC(this.zoomedBitmapDC); 
      CaptureScreenEx.DeleteDC(this.desktopBitmapDC); 
      

      this.bitmapSize = Size.Empty;
      this.zoomedBitmap = this.desktopBitmap = this.zoomedBitmapDC = this.desktopBitmapDC = IntPtr.Zero;
    }
  
    public virtual void Dispose() {
      Destroy();

    }

    public void CaptureScreen(Point pos, int Zoom) {
      Initialize();

      IntPtr victim = CaptureScreenEx.SelectObject(this.desktopBitmapDC, this.desktopBitmap);
      IntPtr victim2 = CaptureScreenEx.SelectObject(this.zoomedBitmapDC, this.zoomedBitmap);
      // pos is the screen position of the capture rectangle's top-left corner, not its centre.
      CaptureScreenEx.CaptureScreen(this.desktopBitmapDC, this.zoomedBitmapDC, new Rectangle(pos, this.bitmapSize), Zoom);

      CaptureScreenEx.SelectObject(this.desktopBitmapDC, victim);
      CaptureScreenEx.SelectObject(this.zoomedBitmapDC, victim2);

    }

    /// <summary>
    /// Unlike the Graphics overload, this one does not check IsInitialized.
    /// </summary>
    public void Draw(IntPtr hdc) {
      IntPtr victim = CaptureScreenEx.SelectObject(this.zoomedBitmapDC, this.zoomedBitmap);
      CaptureScreenEx.BitBlt(hdc, 0, 0, this.bitmapSize.Width, this.bitmapSize.Height, this.zoomedBitmapDC, 0, 0, CaptureScreenEx.SRCCOPY);
      CaptureScreenEx.SelectObject(this.zoomedBitmapDC, victim);
    }
    public void Draw(Graphics g) {
      if(this.bitmapSize == Size.Empty)
        return ;
      IntPtr hdc = g.GetHdc();
      Draw(hdc);
      g.ReleaseHdc(hdc);

    }

  }
}
