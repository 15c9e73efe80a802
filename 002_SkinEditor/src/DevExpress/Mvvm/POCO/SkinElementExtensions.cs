/*
 * Adds an overload of SkinElement.DeepCopy that can also clear cached rendering on the copy's
 * Image and Glyph. Only SVG-backed images are reset, and null images are skipped.
 */
using DevExpress.Skins;

namespace DevExpress.Mvvm.POCO {
    public static class SkinElementExtensions {
        public static SkinElement DeepCopy(this SkinElement skinElement, Skin newSkin, string newName,
            bool resetRenderedImage = false) {
            // This two-argument call binds to SkinElement's own DeepCopy, not back to this
            // extension. C# prefers an applicable instance method over an extension method.
            var skinElementNew = skinElement.DeepCopy(newSkin, newName);
            if(resetRenderedImage) {
                ResetRenderedImage(skinElementNew.Image);
                ResetRenderedImage(skinElementNew.Glyph);
            }
            return skinElementNew;
        }

        private static void ResetRenderedImage(SkinImage image) {
            if(image != null && image.HasSvgImage) {
                image.ResetRenderedImage();
                // The palette is reset together with the rendered image, so the copy is drawn
                // again from its SVG source.
                image.ResetPaletteCommonSkin();
            }
        }
    }
}
