/*
 * Navigation-specific sync request type that adds no members to its base class.
 */
namespace SkinEditor.Common
{
    public class NavigationSyncRequest : SyncRequest
    {
        /// <summary>
        /// Passes both view models unchanged to the base constructor.
        /// </summary>
        public NavigationSyncRequest(SkinEditor.ViewModel.SkinItemViewModel requestFromModel, SkinEditor.ViewModel.SkinItemViewModel responseToModel)
               : base(requestFromModel, responseToModel)
        {
        }
    }
}
