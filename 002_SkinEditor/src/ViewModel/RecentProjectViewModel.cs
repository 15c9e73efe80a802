/*
 * Holds a project path for a recent-project entry, with its parent resolvable as the main view
 * model.
 */
namespace SkinEditor.ViewModel {
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.POCO;

    public class RecentProjectViewModel : ISupportParentViewModel {
        public virtual object ParentViewModel { get; set; }
        MainViewModel ParentViewModelCasted => this.GetParentViewModel<MainViewModel>();
        public virtual string PathToBigProject { get; set; }
    }
}
