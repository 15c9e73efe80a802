/*
 * Holds a NewSkinPropertyModel that the constructor gets from the virtual CreatePropertyModel, so
 * a subclass can supply its own model; such an override runs before the subclass constructor body.
 */
using System.Windows.Forms;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.Services;
using DevExpress.Mvvm;

namespace SkinEditor.ViewModel {
    public class NewSkinPropertyViewModel  {
        public NewSkinPropertyViewModel() {
            Property = CreatePropertyModel();
        }
        protected virtual NewSkinPropertyModel CreatePropertyModel() {
            return new NewSkinPropertyModel();
        }
        public virtual NewSkinPropertyModel Property { get; set; }

    }
}
