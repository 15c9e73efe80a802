/*
 * Copies a rectangle of the desktop into a memory device context, magnifies its centre into a
 * second one and marks that centre with a crosshair, all through Win32 GDI and user32 calls
 * declared here. CaptureScreen is the main path: it blacks out the desktop-copy DC, BitBlts the
 * screen rectangle into it, StretchBlts a 1/Zoom-sized centre window across the whole zoomed DC
 * and then draws the cross. Callers own both DCs and must have a bitmap of at least the
 * rectangle's size selected into each. The cross drawing is shared with a Bitmap-based overload
 * that works through a temporary memory DC.
 */
namespace SkinEditor {

  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;
  internal class CaptureScreenEx {
    
    public const int SRCCOPY = 0x00CC0020; /* dest = source*/

    /// <summary>
    /// Sequential layout keeps the field order left, top, right, bottom, so the struct can be
    /// passed by reference where Win32 expects a RECT; right and bottom are the exclusive far
    /// edges.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
      internal struct RECT {
      public int left;
      public int top;
      public int right;
      public int bottom;
      public RECT( int left, int top, int right, int bottom ) {
        this.left = left;
        this.top = top;
        this.right = right;
        this.bottom = bottom;
      }
    }
    [DllImport("kernel32.dll", CharSet=CharSet.Auto)]
    internal static extern int GetLastError();

    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    internal static extern int FillRect(IntPtr hDC, ref RECT rect, IntPtr hbr);

    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr CreateSolidBrush(int crColor);
    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern int GetPixel(IntPtr hdc, int nXPos, int nYPos);
    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern void SetPixel(IntPtr hdc, int nXPos, int nYPos, int color);

    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr GetStockObject(int nIndex);

    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr CreatePen(int nStyle, int nWidth, int crColor);

    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern bool LineTo(IntPtr hdc, int x,int y);
    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern bool MoveToEx(IntPtr hdc, int x,int y, IntPtr pt);

    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern int SetROP2(IntPtr hDC, int nDrawMode);

    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr DeleteDC(IntPtr hDc);

    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr DeleteObject(IntPtr hDc);

    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern bool StretchBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest,
      IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc,
      int dwRop);
    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int wDest,
      int hDest, IntPtr hdcSource, int xSrc, int ySrc, int RasterOp);

    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);
    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr CreateCompatibleDC(IntPtr hdc);
    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr SelectObject(IntPtr hdc, IntPtr bmp);

    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr GetDesktopWindow();
    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr GetDC(IntPtr ptr);
    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr GetWindowDC(Int32 ptr);
    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    internal static extern IntPtr ReleaseDC(IntPtr hWnd,IntPtr hDc);

    /// <summary>
    /// Integer halving, so odd sizes round down: a 101x51 size gives (50, 25).
    /// </summary>
    public static Point GetImageCenter(Size size) {
      return new Point(size.Width / 2, size.Height / 2);
    }



    /// <summary>
    /// Draws on a GDI copy of the bitmap, then disposes the caller's Bitmap and replaces the
    /// reference with a new one built from the drawn handle. Any other reference to the old Bitmap
    /// is left pointing at a disposed object.
    /// </summary>
    public static void DrawCross(ref Bitmap screen, Point center) {
      IntPtr hDC = CreateCompatibleDC(IntPtr.Zero);
      IntPtr hBitmap = screen.GetHbitmap();
      IntPtr hOldBitmap = SelectObject(hDC, hBitmap);
      using(Graphics g = Graphics.FromHdc(hDC)) {
        DrawReversibleLine(g, new Point(center.X, center.Y - 10), new Point(center.X, center.Y - 2));
        DrawReversibleLine(g, new Point(center.X, center.Y + 2), new Point(center.X, center.Y + 10));

        DrawReversibleLine(g, new Point(center.X - 10, center.Y), new Point(center.X - 2, center.Y));
        DrawReversibleLine(g, new Point(center.X + 2, center.Y), new Point(center.X + 10, center.Y));
      }
      // The old bitmap is selected back before conversion and deletion, because GDI will not
      // delete an object that is still selected into a DC.
      SelectObject(hDC, hOldBitmap);
      screen.Dispose();
      screen = System.Drawing.Image.FromHbitmap(hBitmap);
      DeleteObject(hBitmap);
      DeleteDC(hDC);
    }
    /// <summary>
    /// Copies to the destination origin, so the target bitmap must be at least bounds.Width by
    /// bounds.Height.
    /// </summary>
    internal static void DrawDesktopBitmap(IntPtr hDesktopDC, IntPtr hBitmapDC, Rectangle bounds) {
      BitBlt(hBitmapDC, 0, 0, bounds.Width, bounds.Height, hDesktopDC, bounds.X, bounds.Y, SRCCOPY );
    }

    internal static void CaptureScreen(IntPtr desktopBitmapDC, IntPtr zoomedBitmapDC, Rectangle bounds, int Zoom) {

      IntPtr hDC = GetDC(GetDesktopWindow());

      // The black fill comes before the copy, so any pixel the BitBlt does not write reads as
      // black rather than as leftover content from an earlier capture.
      IntPtr hBrush = CreateSolidBrush(ColorTranslator.ToWin32(Color.Black));
      CaptureScreenEx.RECT rect = new CaptureScreenEx.RECT(0,0,bounds.Width, bounds.Height);
      FillRect(desktopBitmapDC, ref rect, hBrush);
      DeleteObject(hBrush); hBrush = IntPtr.Zero;
      DrawDesktopBitmap(hDC, desktopBitmapDC, bounds);

      // Worked example: a 200x100 rectangle at Zoom 4 gives a 50x25 source window at (75, 38),
      // which StretchBlt enlarges to 200x100. Zoom must be positive, and a Zoom larger than a side
      // leaves a zero-sized window.
      int sx = bounds.Width / Zoom;
      int sy = bounds.Height / Zoom;
      int sLeft = (bounds.Width / 2) - (sx / 2);
      int sTop = (bounds.Height / 2) - (sy / 2);
      StretchBlt(zoomedBitmapDC, 0, 0, bounds.Width, bounds.Height, desktopBitmapDC, sLeft, sTop, sx, sy, SRCCOPY);
      // Draws into the zoomed DC itself, so the cross is part of the stored image that
      // LoupeCache.GetCenterColor later reads from.
      DrawCross(zoomedBitmapDC, GetImageCenter(bounds.Size));
      ReleaseDC(GetDesktopWindow(), hDC);

    }

    /// <summary>
    /// LineTo leaves out its end point, so these arms cover Y-10..Y-2 and Y+2..Y+9, and likewise
    /// for X. The three centre pixels on each axis, including the centre itself, stay as captured.
    /// </summary>
    public static void DrawCross(IntPtr hDC, Point center) {
      DrawReversibleLine(hDC, new Point(center.X, center.Y - 10), new Point(center.X, center.Y - 1));
      DrawReversibleLine(hDC, new Point(center.X, center.Y + 2), new Point(center.X, center.Y + 10));

      DrawReversibleLine(hDC, new Point(center.X - 10, center.Y), new Point(center.X - 1, center.Y));
      DrawReversibleLine(hDC, new Point(center.X + 2, center.Y), new Point(center.X + 10, center.Y));

    }
    /// <summary>
    /// Creates a one-pixel pen and sets draw mode 2 with stock object 5, then draws one segment. It
    /// restores the previous mode and selections before deleting the pen, because a pen still
    /// selected into the DC cannot be deleted.
    /// </summary>
    public static void DrawReversibleLine(IntPtr hDC, Point p1, Point p2) {

      Color lineColor = Color.Black;
      int nDrawMode = 2;
      IntPtr pen = CreatePen(0, 1, ColorTranslator.ToWin32(lineColor));
      int nOldDrawMode = SetROP2(hDC, nDrawMode);
      IntPtr hOldBrush = SelectObject(hDC, GetStockObject(5));
      IntPtr hOldPen = SelectObject(hDC, pen);
      MoveToEx(hDC, p1.X, p1.Y, IntPtr.Zero);
      LineTo(hDC, p2.X, p2.Y);
      SetROP2(hDC, nOldDrawMode);
      SelectObject(hDC, hOldBrush);
      SelectObject(hDC, hOldPen);
      DeleteObject(pen);
    }

    /// <summary>
    /// The Graphics object must not be used between GetHdc and ReleaseHdc, so the HDC is returned
    /// as soon as the line is drawn.
    /// </summary>
    public static void DrawReversibleLine(Graphics g, Point p1, Point p2) {
      IntPtr hDC = g.GetHdc();
      DrawReversibleLine(hDC, p1, p2);
      g.ReleaseHdc(hDC);
    }
  }
}
