/*
 * Holds a skin item's editable settings (colorization mode, touch scale, selected DPI factors,
 * skin name and template skin name) as plain virtual properties with no logic.
 */
using SkinEditor.Common;
using System.Collections.Generic;
using DevExpress.Skins;

namespace SkinEditor.ViewModel {
    public class SkinItemSettingPageViewModel {
        #region Skin Item Settings
        public virtual SkinColorizationMode SkinColorizationMode { get; set; }
        public virtual float TouchScale { get; set; }
        public virtual List<DpiInfo> SelectedFactors { get; set; }

        public virtual string SkinName { get; set; }
        public virtual string TemplateSkinName { get; set; }
        #endregion
    }
}
