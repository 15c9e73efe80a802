using System.Drawing;

namespace SkinEditor.Common {
    /// <summary>
    /// Sizes the dialog host gives its forms: fixed dialogs (start form, settings, project manager,
    /// new skin, search) and resizable editors (the lightness editor, whose content needs 900x600).
    /// </summary>
    public static class DefaultDialogParameters {
        public static Size DefaultNotSizableFormSize { get { return new Size(880, 640); } }
        public static Size DefaultSizableFormSize { get { return new Size(1000, 700); } }
    }
}
