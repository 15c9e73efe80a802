// Stand-in for the DevExpress control library (DevExpress.Utils, DevExpress.Utils.Controls), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

namespace DevExpress.Utils {
	/// <summary>The images of an image collection.</summary>
	public partial class ImageCollectionImages : CollectionBase, IEnumerable<Image> {
		readonly ImageCollection owner;
		public ImageCollectionImages(ImageCollection owner) { this.owner = owner; }
		public Image this[int index] { get { return (Image)List[index]; } set { List[index] = value; } }
		public List<string> Keys { get; } = new List<string>();
		public int Add(Image image) { Keys.Add(string.Empty); return List.Add(image); }
		protected override void OnRemoveComplete(int index, object value) { if(index < Keys.Count) Keys.RemoveAt(index); }
		protected override void OnClearComplete() { Keys.Clear(); }
		IEnumerator<Image> IEnumerable<Image>.GetEnumerator() {
			foreach(Image image in List) yield return image;
		}
	}

	/// <summary>A list of images of one size.</summary>
	public partial class ImageCollection : Component {
		public ImageCollection() { Images = new ImageCollectionImages(this); ImageSize = new Size(16, 16); }
		public ImageCollectionImages Images { get; private set; }
		public Size ImageSize { get; set; }
		public Color TransparentColor { get; set; }
		/// <summary>Cuts a strip into pieces of ImageSize, left to right, and adds them.</summary>
		public void AddImageStrip(Image strip) {
			if(strip == null || ImageSize.Width <= 0 || ImageSize.Height <= 0) return;
			int count = strip.Width / ImageSize.Width;
			for(int i = 0; i < count; i++) {
				Bitmap piece = new Bitmap(ImageSize.Width, ImageSize.Height, PixelFormat.Format32bppArgb);
				using(Graphics g = Graphics.FromImage(piece))
					g.DrawImage(strip, new Rectangle(Point.Empty, ImageSize), new Rectangle(i * ImageSize.Width, 0, ImageSize.Width, Math.Min(ImageSize.Height, strip.Height)), GraphicsUnit.Pixel);
				if(!TransparentColor.IsEmpty) piece.MakeTransparent(TransparentColor);
				Images.Add(piece);
			}
		}
	}
	/// <summary>Stored images of a designer-made collection; the stand-in keeps none.</summary>

	/// <summary>Size helpers for high-DPI images.</summary>
	public static partial class ScaleUtils {
		/// <summary>Scales a size by a factor, rounding to whole pixels (zero stays zero).</summary>
		public static Size ScaleSize(Size size, bool allowZero, float scaleFactor, double maxScaleFactor) {
			if(scaleFactor <= 0) return size;
			return new Size(ScaleValue(size.Width, scaleFactor, allowZero), ScaleValue(size.Height, scaleFactor, allowZero));
		}
		static int ScaleValue(int value, float scaleFactor, bool allowZero) {
			if(value == 0) return 0;
			int result = (int)Math.Round(value * (double)scaleFactor, MidpointRounding.AwayFromZero);
			return result == 0 && !allowZero ? Math.Sign(value) : result;
		}
	}
}

namespace DevExpress.Utils.Controls {
	/// <summary>Image loading helpers.</summary>
	public static partial class ImageHelper {
		/// <summary>
		/// Reads an image file into memory and returns a bitmap that does not keep the file open,
		/// so the file can be overwritten or deleted afterwards. Icons are read as bitmaps too.
		/// </summary>
		public static Image LoadImageFromFileEx(string fileName) {
			byte[] bytes = File.ReadAllBytes(fileName);
			return LoadImageFromBytes(bytes, fileName);
		}
		static Image LoadImageFromBytes(byte[] bytes, string fileName) {
			using(MemoryStream stream = new MemoryStream(bytes)) {
				if(fileName != null && string.Equals(Path.GetExtension(fileName), ".ico", StringComparison.OrdinalIgnoreCase)) {
					using(Icon icon = new Icon(stream)) return icon.ToBitmap();
				}
				using(Image image = Image.FromStream(stream, true, true)) {
					Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
					result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
					using(Graphics g = Graphics.FromImage(result)) {
						g.Clear(Color.Transparent);
						g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
					}
					return result;
				}
			}
		}
		public static Image LoadImageFromStream(Stream stream) {
			if(stream == null) return null;
			using(MemoryStream copy = new MemoryStream()) {
				stream.CopyTo(copy);
				return LoadImageFromBytes(copy.ToArray(), null);
			}
		}
		public static Image CreateImageFromResources(string name, Assembly assembly) {
			if(assembly == null || string.IsNullOrEmpty(name)) return null;
			using(Stream stream = assembly.GetManifestResourceStream(name))
				return stream == null ? null : LoadImageFromStream(stream);
		}
		/// <summary>Cuts the embedded image strip into images of the given size; an absent resource gives an empty collection.</summary>
		public static ImageCollection CreateImageCollectionFromResources(string name, Assembly assembly, Size size) {
			return CreateImageCollectionFromResources(name, assembly, size, Color.Empty);
		}
		public static ImageCollection CreateImageCollectionFromResources(string name, Assembly assembly, Size size, Color transparent) {
			ImageCollection collection = new ImageCollection() { ImageSize = size, TransparentColor = transparent };
			Image strip = CreateImageFromResources(name, assembly);
			if(strip != null) {
				collection.AddImageStrip(strip);
				strip.Dispose();
			}
			return collection;
		}
	}
}
