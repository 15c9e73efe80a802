/*
 * Supplies a shared DPI scale factor and describes the editor's DPI levels. DpiInfo maps the
 * scales 100, 125, 150 and 200 percent to target font pixel heights 14, 16, 20 and 26. EmSize
 * gives the font size that reaches the current height; the sizes for all four heights are computed
 * together on first use.
 */
using DevExpress.Skins;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Drawing;

namespace SkinEditor.Common {
    /// <summary>
    /// Created on the first read of Default; every later read returns the same instance.
    /// </summary>
    public class SkinEditorDpiProvider : IDpiProvider {
        public static SkinEditorDpiProvider Default { 
            get {
                if(defaultProvider == null) {
                    defaultProvider = new SkinEditorDpiProvider();
                }
                return defaultProvider;
            }
        }
        static SkinEditorDpiProvider defaultProvider;
        
        public float DpiScaleFactor { get; set; }
    }
    public class DpiInfo : System.IComparable {
        static Dictionary<int, float> sizes;
        static Dictionary<int, float> Sizes {
            get {
                if(sizes == null) {
                    sizes = InitializeSizes();
                }
                return sizes;
            }            
        }
        static Dictionary<int, float> InitializeSizes() {
            Dictionary<int, float> result = new Dictionary<int, float>(); 
            result.Add(14, GetSize(14)); 
            result.Add(16, GetSize(16)); 
            result.Add(20, GetSize(20)); 
            result.Add(26, GetSize(26)); 
            return result;
        }
        /// <summary>
        /// Height 14 is fixed at 8.25. Other heights step up from the default font's size by 0.01
        /// until a trial font's Height reaches the target, disposing each trial font. If no size
        /// below 20 reaches it, the default font's pixel height is returned.
        /// </summary>
        static float GetSize(int height) {
            if(height == 14)
                return 8.25f;
            Font f = DevExpress.Utils.AppearanceObject.DefaultFont;            
            for(float i = f.Size; i<20; i+=0.01f) {
                Font ff = new Font(f.FontFamily, i);
                if(ff.Height >= height) {
                    ff.Dispose();
                    return i;                    
                }
                ff.Dispose();
            }
            return f.Height;
        }
        public void UpdateFontHeight() {
            // Any other scale leaves FontHeight unchanged. EmSize needs a FontHeight that is a key
            // in Sizes.
            if(DpiScale == 1) FontHeight = 14;
            if(DpiScale == 1.25f) FontHeight = 16;
            if(DpiScale == 1.5f) FontHeight = 20;
            if(DpiScale == 2) FontHeight = 26;
        }
        public float DpiScale {
            get { return dpiScale; }
            set { 
                // Returning early on an equal value avoids recomputing FontHeight.
                if(DpiScale == value) return;
                dpiScale = value;
                UpdateFontHeight();
            }
        }
        float dpiScale;

        public int FontHeight { get; private set; }
        public float EmSize { get { 
                return Sizes[FontHeight];
            } 
        }
        public override string ToString() {
            // A scale of 1.25 gives 125%.
            return (int)(DpiScale * 100) + "%";
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override bool Equals(object obj) {
            if(!(obj is DpiInfo)) return false;
            DpiInfo dpi = (DpiInfo)obj;
            // Two instances are equal only when both the scale and the font height match.
            return DpiScale == dpi.DpiScale && FontHeight == dpi.FontHeight;
        }

        public int CompareTo(object obj) {
            if(!(obj is DpiInfo)) return 1;            
            DpiInfo info = (DpiInfo)obj;
            // A non-DpiInfo argument ranks below this instance; otherwise the order follows
            // DpiScale alone.
            if(this.DpiScale == info.DpiScale) return 0;
            return DpiScale > info.DpiScale ? 1 : -1;
        }
    }
}
