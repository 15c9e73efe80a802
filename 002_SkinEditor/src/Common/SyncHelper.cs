/*
 * Passes synchronization requests and responses between SkinItemViewModel instances through the
 * DevExpress MVVM Messenger, using a view model as the message token. SendResponse keeps the
 * latest navigation or property-grid response in static properties before sending it. The info
 * classes carry navigation and property-grid state either as live objects or as string paths.
 */
using DevExpress.Mvvm;
using SkinEditor.ViewModel;
using System.Collections.Generic;

namespace SkinEditor.Common {
    public static class SyncHelper {
        public static NavigationSyncResponse CurrentNavigationSyncResponse { get; private set; }
        public static PropertyGridSyncResponse CurrentPropertyGridSyncResponse { get; private set; }

        public static void SendRequest<T>(T request) where T : SyncRequest {
            // The request's RequestFromModel is the token, so only recipients registered with that
            // view model receive the request.
            Messenger.Default.Send(request, request.RequestFromModel);
        }

        public static void SendResponse<T>(T response) where T : SyncResponse {
            // Navigation is checked first, and property-grid only when the response is not a
            // navigation response. Other response types update neither cache.
            MayBe.Get<T, NavigationSyncResponse>(response, x => x as NavigationSyncResponse)
                .Do(x => CurrentNavigationSyncResponse = x)
                .Else(() => {
                    MayBe.Get<T, PropertyGridSyncResponse>(response, x => x as PropertyGridSyncResponse)
                    .Do(x => CurrentPropertyGridSyncResponse = x);
                });
            // The cache is set before sending, so handlers that read the current response see this
            // one.
            Messenger.Default.Send(response, response.ResponseToModel);
        }
    }

    public abstract class SyncRequest {
        protected SyncRequest(SkinItemViewModel requestFromModel, SkinItemViewModel responseToModel) {
            RequestFromModel = requestFromModel;
            ResponseToModel = responseToModel;
        }
        public SkinItemViewModel RequestFromModel { get; protected set; }
        public SkinItemViewModel ResponseToModel { get; protected set; }
    }

    public abstract class SyncResponse {
        protected SyncResponse(SkinItemViewModel responseFromModel, SkinItemViewModel responseToModel) {
            ResponseFromModel = responseFromModel;
            ResponseToModel = responseToModel;
        }
        public SkinItemViewModel ResponseFromModel { get; protected set; }
        public SkinItemViewModel ResponseToModel { get; protected set; }
    }
    public class NavigationSyncResponse : SyncResponse {
        /// <summary>
        /// The forwardToModel argument becomes the response's ResponseToModel, which SendResponse
        /// uses as the token.
        /// </summary>
        public NavigationSyncResponse(SkinItemViewModel responseFromModel, SkinItemViewModel forwardToModel, NavigationSyncInfo syncInfo)
            : base(responseFromModel, forwardToModel) {
            SyncInfo = syncInfo;
        }
        public NavigationSyncInfo SyncInfo { get; protected set; }
    }
    public class NavigationSyncInfo {
        /// <summary>
        /// The object form copies the expansion into a new list, so later changes to the passed
        /// sequence do not affect it. The path properties stay null.
        /// </summary>
        public NavigationSyncInfo(Model.ItemNavigationWrapper focusedItem, Selection selection, IEnumerable<Model.ItemNavigationWrapper> expansion) {
            FocusedItem = focusedItem;
            Selection = selection;
            Expansion = new List<Model.ItemNavigationWrapper>(expansion);
        }
        /// <summary>
        /// The path form stores the arrays as given and leaves the object properties null.
        /// </summary>
        public NavigationSyncInfo(string focusedItemPath, string[] selectionPath, string[] expansionPath) {
            FocusedItemPath = focusedItemPath;
            SelectionPath = selectionPath;
            ExpansionPath = expansionPath;
        }
        public Model.ItemNavigationWrapper FocusedItem { get; protected set; }
        public Selection Selection { get; protected set; }
        public List<Model.ItemNavigationWrapper> Expansion { get; protected set; }
        public string FocusedItemPath { get; protected set; }
        public string[] SelectionPath { get; protected set; }
        public string[] ExpansionPath { get; protected set; }
    }

    public class PropertyGridSyncResponse : SyncResponse {
        public PropertyGridSyncResponse(SkinItemViewModel responseFromModel, SkinItemViewModel responseToModel, PropertyGridSyncInfo syncInfo)
            : base(responseFromModel, responseToModel) {
            SyncInfo = syncInfo;
        }
        public PropertyGridSyncInfo SyncInfo { get; protected set; }
    }
    public class PropertyGridSyncInfo {
        public PropertyGridSyncInfo(PropertyGridSelectedInfo selectedInfo, PropertyGridExpandedInfo expandedInfo) {
            SelectedInfo = selectedInfo;
            ExpandedInfo = expandedInfo;
        }
        /// <summary>
        /// Each constructor fills one pair of properties, either the info objects or the string
        /// paths, and leaves the other pair null.
        /// </summary>
        public PropertyGridSyncInfo(string[] selectedInfoPath, string[] expandedInfoPath) {
            SelectedInfoPath = selectedInfoPath;
            ExpandedInfoPath = expandedInfoPath;
        }
        public PropertyGridSelectedInfo SelectedInfo { get; protected set; }
        public PropertyGridExpandedInfo ExpandedInfo { get; protected set; }
        public string[] SelectedInfoPath { get; protected set; }
        public string[] ExpandedInfoPath { get; protected set; }
    }
}
