/*
 * Maps image names to embedded resources in this assembly and turns them into DevExpress SVG
 * images, GDI+ bitmaps or icons. Each named property calls one of three typed getters. Each getter
 * builds the resource name from a fixed prefix, the name and its own extension, then checks one
 * shared cache before loading anything. A missing resource gives a generated blank of the right
 * type rather than null. Cache entries are never removed, so each name is loaded once and the same
 * object is returned to every later caller.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using DevExpress.Utils.Svg;

namespace SkinEditor.Properties {
    /// <summary>
    /// The editor's icons and pictures, by name. Each one is read from the embedded resource
    /// "SkinEditor.Resources.Images.&lt;name&gt;.svg" (or ".png", ".ico"); where the program carries
    /// no such art, a blank placeholder of the same kind is returned, so every caller gets a usable
    /// object. Loaded objects are cached.
    /// </summary>
    internal static class Resources {
        /// <summary>
        /// Joined as prefix + name + extension, so "Save" with ".svg" looks up the manifest
        /// resource "SkinEditor.Resources.Images.Save.svg"; the prefix must match the namespace and
        /// folder the images are embedded under.
        /// </summary>
        const string ImageResourcePrefix = "SkinEditor.Resources.Images.";
        /// <summary>
        /// An empty 32 by 32 SVG document, parsed exactly like a real resource when no .svg is
        /// embedded under the requested name.
        /// </summary>
        const string BlankSvg = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" viewBox=\"0 0 32 32\"></svg>";
        /// <summary>
        /// Keyed by the bare name without extension and shared by all three getters; values are
        /// stored as object and cast back by the getter that reads them.
        /// </summary>
        static readonly Dictionary<string, object> cache = new Dictionary<string, object>();

        /// <summary>
        /// GetManifestResourceStream gives null when no resource has that exact name, and each
        /// getter relies on that null to choose its placeholder.
        /// </summary>
        static Stream GetResourceStream(string name, string extension) {
            return typeof(Resources).Assembly.GetManifestResourceStream(ImageResourcePrefix + name + extension);
        }
        /// <summary>
        /// On a cache miss, builds the SvgImage from the embedded stream or from the blank
        /// document, caches it, and returns the cached instance on every later call.
        /// </summary>
        static SvgImage GetSvgImage(string name) {
            object result;
            if(!cache.TryGetValue(name, out result)) {
                // The ?? swaps a missing resource for the UTF-8 bytes of BlankSvg; the using
                // disposes whichever stream was chosen once the SvgImage constructor has read it.
                using(Stream stream = GetResourceStream(name, ".svg") ?? new MemoryStream(Encoding.UTF8.GetBytes(BlankSvg)))
                    result = new SvgImage(stream);
                cache[name] = result;
            }
            return (SvgImage)result;
        }
        /// <summary>
        /// On a cache miss, loads the .png resource as a Bitmap, or creates an empty 32 by 32
        /// bitmap when none exists, and caches the result.
        /// </summary>
        static Image GetImage(string name) {
            object result;
            if(!cache.TryGetValue(name, out result)) {
                // Not wrapped in using: a GDI+ Bitmap built from a stream needs that stream to
                // stay open for as long as the bitmap is used.
                Stream stream = GetResourceStream(name, ".png");
                if(stream != null)
                    result = new Bitmap(stream);
                else
                    result = new Bitmap(32, 32);
                cache[name] = result;
            }
            return (Image)result;
        }
        /// <summary>
        /// On a cache miss, reads the .ico resource, or falls back to a copy of the standard
        /// application icon, and caches it.
        /// </summary>
        static Icon GetIcon(string name) {
            object result;
            if(!cache.TryGetValue(name, out result)) {
                // A using over a null reference is legal in C# and simply skips the dispose, so a
                // missing resource needs no separate branch here.
                using(Stream stream = GetResourceStream(name, ".ico"))
                    result = stream != null ? new Icon(stream) : (Icon)SystemIcons.Application.Clone();
                cache[name] = result;
            }
            return (Icon)result;
        }
        /// <summary>
        /// Every property below goes through the cache, so only the first read of a name touches
        /// the assembly; the string passed is the resource file name without extension.
        /// </summary>
        internal static SvgImage Activate { get { return GetSvgImage("Activate"); } }
        internal static SvgImage ActivateProperty { get { return GetSvgImage("ActivateProperty"); } }
        internal static SvgImage AddColor { get { return GetSvgImage("AddColor"); } }
        internal static SvgImage AddProperty { get { return GetSvgImage("AddProperty"); } }
        internal static SvgImage AllowCompact { get { return GetSvgImage("AllowCompact"); } }
        internal static SvgImage AllowTouch { get { return GetSvgImage("AllowTouch"); } }
        internal static SvgImage Clear { get { return GetSvgImage("Clear"); } }
        internal static SvgImage ClearFilter { get { return GetSvgImage("ClearFilter"); } }
        internal static SvgImage Color1 { get { return GetSvgImage("Color1"); } }
        internal static SvgImage Color2 { get { return GetSvgImage("Color2"); } }
        internal static SvgImage ColorEditDropDown { get { return GetSvgImage("ColorEditDropDown"); } }
        internal static SvgImage ColorWheel { get { return GetSvgImage("ColorWheel"); } }
        internal static SvgImage CompactMode { get { return GetSvgImage("CompactMode"); } }
        internal static SvgImage ContextColorPreview { get { return GetSvgImage("ContextColorPreview"); } }
        internal static SvgImage ContextEmptyColorPreview { get { return GetSvgImage("ContextEmptyColorPreview"); } }
        internal static SvgImage Copy { get { return GetSvgImage("Copy"); } }
        internal static SvgImage CopyGraphics { get { return GetSvgImage("CopyGraphics"); } }
        internal static SvgImage CopyOriginalName { get { return GetSvgImage("CopyOriginalName"); } }
        internal static SvgImage CopyStyles { get { return GetSvgImage("CopyStyles"); } }
        internal static SvgImage CopyValue { get { return GetSvgImage("CopyValue"); } }
        internal static SvgImage Create { get { return GetSvgImage("Create"); } }
        internal static SvgImage CreateElement { get { return GetSvgImage("CreateElement"); } }
        internal static SvgImage Deactivate { get { return GetSvgImage("Deactivate"); } }
        internal static SvgImage Delete { get { return GetSvgImage("Delete"); } }
        internal static SvgImage DeleteProperty { get { return GetSvgImage("DeleteProperty"); } }
        internal static SvgImage Edit { get { return GetSvgImage("Edit"); } }
        internal static SvgImage Element { get { return GetSvgImage("Element"); } }
        internal static SvgImage ElementAccessCode { get { return GetSvgImage("ElementAccessCode"); } }
        internal static SvgImage ExternalPreview { get { return GetSvgImage("ExternalPreview"); } }
        internal static SvgImage GlyphContextMenu { get { return GetSvgImage("GlyphContextMenu"); } }
        internal static SvgImage GlyphImagePreview { get { return GetSvgImage("GlyphImagePreview"); } }
        internal static SvgImage GraphicsPopup { get { return GetSvgImage("GraphicsPopup"); } }
        internal static SvgImage Grid { get { return GetSvgImage("Grid"); } }
        internal static SvgImage HiDPIMode { get { return GetSvgImage("HiDPIMode"); } }
        internal static SvgImage Highlighting { get { return GetSvgImage("Highlighting"); } }
        internal static SvgImage IconColors { get { return GetSvgImage("IconColors"); } }
        internal static SvgImage IconSvgColors { get { return GetSvgImage("IconSvgColors"); } }
        internal static SvgImage ImageContextMenu { get { return GetSvgImage("ImageContextMenu"); } }
        internal static SvgImage ImageImagePreview { get { return GetSvgImage("ImageImagePreview"); } }
        internal static SvgImage InvertBackground { get { return GetSvgImage("InvertBackground"); } }
        internal static SvgImage LinkSmall { get { return GetSvgImage("LinkSmall"); } }
        internal static SvgImage Magnifier { get { return GetSvgImage("Magnifier"); } }
        internal static SvgImage MarginBottom { get { return GetSvgImage("MarginBottom"); } }
        internal static SvgImage MarginLeft { get { return GetSvgImage("MarginLeft"); } }
        internal static SvgImage MarginRight { get { return GetSvgImage("MarginRight"); } }
        internal static SvgImage MarginTop { get { return GetSvgImage("MarginTop"); } }
        internal static SvgImage Margins { get { return GetSvgImage("Margins"); } }
        internal static SvgImage NoColor { get { return GetSvgImage("NoColor"); } }
        internal static SvgImage Paint { get { return GetSvgImage("Paint"); } }
        internal static SvgImage Palette { get { return GetSvgImage("Palette"); } }
        internal static SvgImage PaletteColorDelete { get { return GetSvgImage("PaletteColorDelete"); } }
        internal static SvgImage PaletteColorDown { get { return GetSvgImage("PaletteColorDown"); } }
        internal static SvgImage PaletteColorUp { get { return GetSvgImage("PaletteColorUp"); } }
        internal static SvgImage PasteValue { get { return GetSvgImage("PasteValue"); } }
        internal static SvgImage Preview { get { return GetSvgImage("Preview"); } }
        internal static SvgImage Property { get { return GetSvgImage("Property"); } }
        internal static SvgImage PropertyGrid { get { return GetSvgImage("PropertyGrid"); } }
        internal static SvgImage Redo { get { return GetSvgImage("Redo"); } }
        internal static SvgImage Refresh { get { return GetSvgImage("Refresh"); } }
        internal static SvgImage Rename { get { return GetSvgImage("Rename"); } }
        internal static SvgImage Rename1 { get { return GetSvgImage("Rename1"); } }
        internal static SvgImage RenameSmall { get { return GetSvgImage("RenameSmall"); } }
        internal static SvgImage ResetToDefault { get { return GetSvgImage("ResetToDefault"); } }
        internal static SvgImage Save { get { return GetSvgImage("Save"); } }
        internal static SvgImage Search { get { return GetSvgImage("Search"); } }
        internal static SvgImage Settings { get { return GetSvgImage("Settings"); } }
        internal static SvgImage SkinnedColors { get { return GetSvgImage("SkinnedColors"); } }
        internal static SvgImage StylePopup { get { return GetSvgImage("StylePopup"); } }
        internal static SvgImage SvgWorkshop { get { return GetSvgImage("SvgWorkshop"); } }
        internal static SvgImage TouchMode { get { return GetSvgImage("TouchMode"); } }
        internal static SvgImage TouchScrolling { get { return GetSvgImage("TouchScrolling"); } }
        internal static SvgImage Undo { get { return GetSvgImage("Undo"); } }
        /// <summary>
        /// These names are loaded from .png resources, not .svg.
        /// </summary>
        internal static Image NugetPackageIcon { get { return GetImage("NugetPackageIcon"); } }
        internal static Image ProjectManager { get { return GetImage("ProjectManager"); } }
        internal static Image SkinEditorSettings { get { return GetImage("SkinEditorSettings"); } }
        internal static Image SkinEditorTite { get { return GetImage("SkinEditorTite"); } }
        internal static Image SvgWorkshopTitle { get { return GetImage("SvgWorkshopTitle"); } }
        /// <summary>
        /// The only icon, loaded from an .ico resource.
        /// </summary>
        internal static Icon SkinEditorIcon { get { return GetIcon("SkinEditorIcon"); } }
    }
}
