/*
 * Holds the name chosen for a copy of an SVG palette color and reports whether that name can be
 * used. The name starts as the source color's name, so if that color sits in one of the skin's
 * custom palettes, IsValidName starts out false. A name is valid when it is non-empty and matches,
 * ignoring case, no color in any custom palette of the skin.
 */
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using System;
using System.Linq;

namespace SkinEditor.ViewModel {
    public class DuplicatePaletteColorViewModel {
        Skin paletteSkin;
        SvgColor sourceColor;
        public DuplicatePaletteColorViewModel(Skin skin, SvgColor sourceColor) {
            this.sourceColor = sourceColor;
            paletteSkin = skin;
            ColorName = sourceColor.Name;
        }
        bool ColorNameExists() {
            return paletteSkin.CustomSvgPalettes.Any(palette => {
                return palette.Value.Colors.Any(color => { return string.Equals(color.Name, ColorName, StringComparison.InvariantCultureIgnoreCase); });
            });
        }
        #region Properties
        public virtual string ColorName { get; set; }
        public virtual bool IsValidName {
            get {
                if(string.IsNullOrEmpty(ColorName) || ColorNameExists())
                    return false;
                return true;
            }
        }
        public virtual bool UseTargetAsSource { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// DevExpress POCO change hook for ColorName; it raises IsValidName because that value is
        /// computed from ColorName and has no setter of its own.
        /// </summary>
        protected void OnColorNameChanged() {
            this.RaisePropertyChanged(x => x.IsValidName);
        }
        #endregion
    }
}
