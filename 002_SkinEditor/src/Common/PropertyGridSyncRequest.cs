/*
 * Property-grid-specific sync request type, differing from its base only by its type.
 */
namespace SkinEditor.Common
{
    public class PropertyGridSyncRequest : SyncRequest
    {
        /// <summary>
        /// Both view models go straight to the base constructor in the same order.
        /// </summary>
        public PropertyGridSyncRequest(SkinEditor.ViewModel.SkinItemViewModel requestFromModel, SkinEditor.ViewModel.SkinItemViewModel responseToModel)
               : base(requestFromModel, responseToModel)
        {
        }
    }
}
