/*
 * Finds a parent view model of type T by following ISupportParentViewModel.ParentViewModel links.
 * With fromHierarchy false, only the direct parent is checked. With it true, the walk climbs until
 * it finds a match, or until a parent does not support parent links, and then returns null.
 */
using DevExpress.Mvvm;

namespace DevExpress.Mvvm.POCO {
    public static class GetParentViewModelExtensions {
        public static T GetParentViewModel<T>(this object viewModel, bool fromHierarchy = false) where T : class {
            var supportParentViewModelViewModel = viewModel as ISupportParentViewModel;
            while(supportParentViewModelViewModel != null) {
                var result = supportParentViewModelViewModel.ParentViewModel as T;
                // Without fromHierarchy this returns on the first step, so a parent of the wrong
                // type gives null.
                if(result != null || !fromHierarchy)
                    return result;

                supportParentViewModelViewModel = supportParentViewModelViewModel.ParentViewModel as ISupportParentViewModel;
            }
            return null;
        }
    }
}
