// Stand-in for the DevExpress control library (DevExpress.Utils, .Utils.Drawing, .Utils.Drawing.Helpers, .Utils.Paint), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DevExpress.Utils {
	/// <summary>Screen scale factors (1 at 96 dpi).</summary>
	public static partial class ScaleHelper {
		static SizeF? factor;
		static SizeF Factor {
			get {
				if(factor == null) {
					try {
						using(Graphics g = Graphics.FromHwnd(IntPtr.Zero)) factor = new SizeF(g.DpiX / 96f, g.DpiY / 96f);
					}
					catch(Exception e) {
						if(!(e is ExternalException || e is ArgumentException || e is NotImplementedException)) throw;
						factor = new SizeF(1f, 1f);
					}
				}
				return factor.Value;
			}
		}
		public static float ScaleFactorHorz { get { return Factor.Width; } }
		public static float ScaleFactorVert { get { return Factor.Height; } }
	}

	/// <summary>Places a rectangle of a size inside bounds by an alignment.</summary>
	public static partial class PlacementHelper {
		public static Rectangle Arrange(Size size, Rectangle bounds, ContentAlignment alignment) {
			int x, y;
			switch(alignment) {
				case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
					x = bounds.X + (bounds.Width - size.Width) / 2; break;
				case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
					x = bounds.Right - size.Width; break;
				default: x = bounds.X; break;
			}
			switch(alignment) {
				case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
					y = bounds.Y + (bounds.Height - size.Height) / 2; break;
				case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
					y = bounds.Bottom - size.Height; break;
				default: y = bounds.Y; break;
			}
			return new Rectangle(new Point(x, y), size);
		}
	}

	/// <summary>Display text of enum values: the [Display(Name)] or [Description] of each set member, else its name.</summary>
	public static partial class EnumDisplayTextHelper {
		public static string GetDisplayText(object value) {
			if(value == null) return string.Empty;
			Type type = value.GetType();
			if(!type.IsEnum) return value.ToString();
			string name = Enum.GetName(type, value);
			if(name != null) return GetMemberText(type, name);
			if(Attribute.IsDefined(type, typeof(FlagsAttribute))) {
				ulong bits = Convert.ToUInt64(value);
				System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
				foreach(object member in Enum.GetValues(type)) {
					ulong m = Convert.ToUInt64(member);
					if(m != 0 && (bits & m) == m) parts.Add(GetMemberText(type, Enum.GetName(type, member)));
				}
				if(parts.Count > 0) return string.Join(", ", parts);
			}
			return value.ToString();
		}
		static string GetMemberText(Type type, string name) {
			FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Static);
			if(field == null) return name;
			foreach(Attribute attribute in Attribute.GetCustomAttributes(field)) {
				// [Display(Name = ...)] is read by name so that no reference to its assembly is needed.
				if(attribute.GetType().Name != "DisplayAttribute") continue;
				MethodInfo getName = attribute.GetType().GetMethod("GetName", Type.EmptyTypes);
				string text = getName == null ? null : getName.Invoke(attribute, null) as string;
				if(!string.IsNullOrEmpty(text)) return text;
			}
			DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
			if(description != null && !string.IsNullOrEmpty(description.Description)) return description.Description;
			return name;
		}
	}
}

namespace DevExpress.Utils.Drawing.Helpers {
	/// <summary>A few window calls. On Windows they go to user32; elsewhere they are done with the WinForms controls.</summary>
	public static partial class NativeMethods {
		const int WM_SETREDRAW = 0x000B;
		static bool IsWindows { get { return Environment.OSVersion.Platform == PlatformID.Win32NT; } }
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		static extern IntPtr SendMessageCore(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
		static extern IntPtr WindowFromPointCore(POINT point);
		[StructLayout(LayoutKind.Sequential)]
		struct POINT { public int X, Y; }

		public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam) {
			if(IsWindows) return SendMessageCore(hWnd, msg, new IntPtr(wParam), lParam);
			Control control = Control.FromHandle(hWnd);
			if(control != null && msg == WM_SETREDRAW && wParam != 0) control.Invalidate(true);
			return IntPtr.Zero;
		}
		public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam) { return SendMessage(hWnd, msg, wParam.ToInt32(), lParam); }
		/// <summary>The handle of the innermost visible control at a screen point, or zero.</summary>
		public static IntPtr WindowFromPoint(Point screenPoint) {
			if(IsWindows) return WindowFromPointCore(new POINT() { X = screenPoint.X, Y = screenPoint.Y });
			for(int i = Application.OpenForms.Count - 1; i >= 0; i--) {
				Form form = Application.OpenForms[i];
				if(!form.Visible || !form.Bounds.Contains(screenPoint)) continue;
				Control current = form;
				while(true) {
					Control child = current.GetChildAtPoint(current.PointToClient(screenPoint), GetChildAtPointSkip.Invisible);
					if(child == null) break;
					current = child;
				}
				return current.Handle;
			}
			return IntPtr.Zero;
		}
	}
}

namespace DevExpress.Utils.Drawing {
	/// <summary>Stops and restarts the painting of a control.</summary>
	public static partial class ControlDrawingHelper {
		const int WM_SETREDRAW = 0x000B;
		public static void LockDrawing(Control control) {
			if(control == null || !control.IsHandleCreated) return;
			DevExpress.Utils.Drawing.Helpers.NativeMethods.SendMessage(control.Handle, WM_SETREDRAW, 0, IntPtr.Zero);
		}
		public static void UnlockDrawing(Control control) {
			if(control == null || !control.IsHandleCreated) return;
			DevExpress.Utils.Drawing.Helpers.NativeMethods.SendMessage(control.Handle, WM_SETREDRAW, 1, IntPtr.Zero);
			control.Invalidate(true);
		}
	}
}

namespace DevExpress.Utils.Paint {
	/// <summary>Switch for the painting optimizer; the stand-in keeps the value only.</summary>
	public static partial class GraphicsOptimizerEx {
		public static bool AllowOptimization { get; set; } = true;
	}

	/// <summary>Painting calls.</summary>
	public partial class XPaint {
		static XPaint graphics;
		public static XPaint Graphics { get { return graphics ?? (graphics = new XPaint()); } }
		public virtual void DrawImage(System.Drawing.Graphics g, Image image, Rectangle destRect, Rectangle srcRect, bool enabled) {
			if(g == null || image == null) return;
			if(enabled) g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
			else ControlPaint.DrawImageDisabled(g, image, destRect.X, destRect.Y, Color.Transparent);
		}
	}
}
