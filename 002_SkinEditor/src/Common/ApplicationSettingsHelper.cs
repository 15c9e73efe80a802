using System;

namespace SkinEditor.Common {
    /// <summary>
    /// Start-up hook for skin registration, and the command-line prefixes the external preview
    /// passes to the application it starts: the attached skin assembly, the skin name and the SVG
    /// palette name, each written as prefix plus value.
    /// </summary>
    public static class ApplicationSettingsHelper {
        public const string SkinPathStartArgs = "/skinpath:";
        public const string SkinStyleStartArgs = "/skinstyle:";
        public const string SkinPaletteStartArgs = "/skinpalette:";
        /// <summary>
        /// Runs the given registration code once, before the first form is created.
        /// </summary>
        public static void LoadSettings(Action registerSkins) {
            if(registerSkins != null)
                registerSkins();
        }
    }
}
