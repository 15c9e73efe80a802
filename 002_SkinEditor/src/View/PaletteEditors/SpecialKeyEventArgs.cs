/*
 * Wraps a WinForms KeyEventArgs for palette-editor key handling: key state is read and written
 * through the wrapped event, plus a flag recording whether an active editor existed.
 */
namespace SkinEditor.View.PaletteEditors {
    using System.Windows.Forms;
    public class SpecialKeyEventArgs {
        KeyEventArgs argsCore;
        public SpecialKeyEventArgs(KeyEventArgs args)
            : this(args, false) { }
        /// <summary>
        /// OnColorPickEdit is fixed here; the one-argument constructor passes false.
        /// </summary>
        public SpecialKeyEventArgs(KeyEventArgs args, bool hasActiveEditor) {
            this.argsCore = args;
            this.OnColorPickEdit = hasActiveEditor;
        }
        /// <summary>
        /// Writes go straight to the wrapped args, so whoever raised them sees the change.
        /// </summary>
        public bool Handled {
            get { return argsCore.Handled; }
            set { argsCore.Handled = value; }
        }
        public Keys KeyData {
            get { return argsCore.KeyData; }
        }
        public bool OnColorPickEdit {
            get;
            private set;
        }
        public bool SuppressKeyPress {
            get { return argsCore.SuppressKeyPress; }
            set { argsCore.SuppressKeyPress = value; }
        }
    }
}
