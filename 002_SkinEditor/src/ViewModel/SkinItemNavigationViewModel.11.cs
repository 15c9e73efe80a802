using DevExpress.Mvvm;

namespace SkinEditor.ViewModel
{
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel
    {
    }
}
