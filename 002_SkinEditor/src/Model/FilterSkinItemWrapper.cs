/*
 * Pairs a name with a SkinItem and a Selected flag. The flag notifies through BindableBase, so
 * bound filter lists see changes.
 */
using DevExpress.Mvvm;

namespace SkinEditor.Model {
    public class FilterSkinItemWrapper : BindableBase {
        bool selectedCore;
        public FilterSkinItemWrapper(string name, SkinItem skinItem) {
            Name = name;
            SkinItem = skinItem;
        }
        public virtual bool Selected {
            get { return selectedCore; }
            set { SetProperty(ref selectedCore, value, () => Selected); }
        }
        public string Name { get; set; }
        public SkinItem SkinItem { get; set; }
    }
}
