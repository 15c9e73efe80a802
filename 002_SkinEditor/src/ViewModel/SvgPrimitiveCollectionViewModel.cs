/*
 * Loads SVG primitives embedded as assembly resources into two shared lists, one of glyphs and one
 * of images, and exposes them with a per-instance selection. The loading runs once in
 * FillImagesTask. Constructing a view model blocks until that task has completed, after which
 * Glyphs and Images return the same static lists for every instance.
 */
namespace SkinEditor.ViewModel {
    using DevExpress.Mvvm.POCO;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraEditors;
    using SkinEditor.Common;
    using SkinEditor.Model;
    using SkinEditor.Services;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Threading.Tasks;

    public class SvgPrimitiveCollectionViewModel {
        internal static BindingList<SvgPrimitiveGlyph> SvgPrimitiveGlyphCollection { get; set; }
        internal static BindingList<SvgPrimitiveImage> SvgPrimitiveImageCollection { get; set; }
        /// <summary>
        /// new Task creates the task without starting it. It must be started before the first view
        /// model is constructed, or the constructor's Wait does not return.
        /// </summary>
        public static Task FillImagesTask = new Task(() => FillImages());
        static void FillImages() {
            SvgPrimitiveGlyphCollection = new BindingList<SvgPrimitiveGlyph>();
            SvgPrimitiveImageCollection = new BindingList<SvgPrimitiveImage>();
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            var resourceStringArray = thisAssembly.GetManifestResourceNames();
            // Only resources whose names start with the SVGPrimitive prefix are read. Each becomes
            // a glyph or an image by the type SvgPrimitive.Create returns, and one of neither type
            // is dropped.
            foreach (var resourceString in resourceStringArray) {
                if (resourceString.StartsWith("SkinEditor.Resources.SVGPrimitive")) {
                    var primitive = SvgPrimitive.Create(new SvgImage(thisAssembly.GetManifestResourceStream(resourceString)), resourceString);
                    if (primitive is SvgPrimitiveGlyph) SvgPrimitiveGlyphCollection.Add(primitive as SvgPrimitiveGlyph);
                    if (primitive is SvgPrimitiveImage) SvgPrimitiveImageCollection.Add(primitive as SvgPrimitiveImage);
                }
            }
        }
        public SvgPrimitiveCollectionViewModel() {
            if (!FillImagesTask.IsCompleted) {
                FillImagesTask.Wait();
            }
        }
        public virtual SvgPrimitiveGlyph SelectedGlyph { get; set; }
        public BindingList<SvgPrimitiveGlyph> Glyphs => SvgPrimitiveGlyphCollection;
        public virtual SvgPrimitiveImage SelectedImage { get; set; }
        public BindingList<SvgPrimitiveImage> Images => SvgPrimitiveImageCollection;
    }
}
