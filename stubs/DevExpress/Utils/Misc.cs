// Stand-in for the DevExpress control library (DevExpress.Utils and sub-namespaces), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils {
	public enum EditorShowMode { Default, MouseUp }
	public enum ColorFormat { ARGB, RGB, Hex, HSB, HSL }

	/// <summary>An appearance a designer stores with an editor button.</summary>
	public partial class SerializableAppearanceObject : AppearanceObject {
		public SerializableAppearanceObject() { }
	}

	/// <summary>The animated "loading" picture; the stand-in draws a plain ring.</summary>
	public static partial class LoadingImages {
		public static Image GetImage(UserLookAndFeel lookAndFeel, bool large) {
			int size = large ? 64 : 32;
			Bitmap bitmap = new Bitmap(size, size);
			using(Graphics g = Graphics.FromImage(bitmap)) {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using(Pen pen = new Pen(SystemColors.Highlight, Math.Max(2, size / 10)))
					g.DrawArc(pen, size / 8, size / 8, size * 3 / 4, size * 3 / 4, -90, 270);
			}
			return bitmap;
		}
	}

	/// <summary>A panel that pops up next to a control.</summary>
	public partial class FlyoutPanel : Panel {
		public FlyoutPanel() { LookAndFeel = new UserLookAndFeel(this); }
		public UserLookAndFeel LookAndFeel { get; private set; }
		/// <summary>Shows the panel at a screen point (over its parent when it has one).</summary>
		public void ShowBeakForm(Point screenPoint) {
			if(Parent != null) {
				Point p = Parent.PointToClient(screenPoint);
				Location = new Point(Math.Max(0, p.X - Width / 2), Math.Max(0, p.Y - Height));
			}
			Visible = true;
			BringToFront();
		}
		protected override void Dispose(bool disposing) {
			if(disposing) LookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.Utils.Helpers {
	public enum IconSizeType { Small }
	/// <summary>File icons.</summary>
	public static partial class FileSystemHelper {
		/// <summary>The icon of a file as an image of the given size, or null when the system gives none.</summary>
		public static Image GetImage(string path, IconSizeType sizeType, Size size) {
			if(string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
			try {
				using(Icon icon = Icon.ExtractAssociatedIcon(path)) {
					if(icon == null) return null;
					using(Bitmap bitmap = icon.ToBitmap())
						return new Bitmap(bitmap, size.IsEmpty ? bitmap.Size : size);
				}
			}
			catch(Exception e) {
				if(e is ArgumentException || e is NotImplementedException || e is NotSupportedException || e is IOException || e is System.Runtime.InteropServices.ExternalException || e is TypeInitializationException || e is DllNotFoundException || e is EntryPointNotFoundException) return null;
				throw;
			}
		}
	}
}

namespace DevExpress.Utils.Drawing {
	public enum ImageLayoutMode { Default, Squeeze }

	public static partial class ObjectStateExtensions {
		/// <summary>True when the state has at least one of the flags.</summary>
		public static bool HasAnyFlag(this ObjectState state, params ObjectState[] flags) {
			if(flags == null) return false;
			foreach(ObjectState flag in flags) if((state & flag) != 0) return true;
			return false;
		}
	}
}

namespace DevExpress.Utils.Drawing.Helpers {
	/// <summary>Which Windows version the program runs on (false elsewhere).</summary>
	public static partial class NativeVista {
		static bool IsWindowsNT { get { return Environment.OSVersion.Platform == PlatformID.Win32NT; } }
		public static bool IsVista { get { return IsWindowsNT && Environment.OSVersion.Version.Major >= 6; } }
		public static bool IsWindows7 { get { return IsWindowsNT && Environment.OSVersion.Version >= new Version(6, 1); } }
	}
}

namespace DevExpress.Utils.Win {
	/// <summary>A form that follows the look-and-feel of a target.</summary>
	public partial interface IStickLookAndFeelForm {
		void OnTargetLookAndFeelStyleChanged();
	}
}

namespace DevExpress.Utils.Design {
	/// <summary>Converts text to colours: names, "#RRGGBB", "#AARRGGBB", and "R,G,B" / "A,R,G,B".</summary>
	public partial class ColorConverter : System.Drawing.ColorConverter {
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			string text = value as string;
			if(text != null) {
				text = text.Trim();
				if(text.StartsWith("#") && (text.Length == 7 || text.Length == 9)) {
					int argb;
					if(int.TryParse(text.Substring(1), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out argb))
						return text.Length == 7 ? Color.FromArgb(255, Color.FromArgb(argb)) : Color.FromArgb(argb);
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}

namespace DevExpress.Utils.Layout {
	/// <summary>A panel that lays out its children in rows and columns; a plain panel here.</summary>
	public partial class TablePanel : Panel, ISupportInitialize {
		public TablePanel() { }
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}

namespace DevExpress.Utils.VisualEffects {
	/// <summary>Draws adorners (badges, hints) over an owner control; keeps its settings only.</summary>
	public partial class AdornerUIManager : Component, ISupportInitialize {
		public AdornerUIManager() { }
		public AdornerUIManager(IContainer container) : this() { if(container != null) container.Add(this); }
		public ContainerControl Owner { get; set; }
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
