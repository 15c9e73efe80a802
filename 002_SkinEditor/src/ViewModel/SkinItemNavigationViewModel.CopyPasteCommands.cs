/*
 * Copy and paste commands for skin elements in the navigation tree. Each copy command clears the
 * Windows Forms clipboard and stores a ClipboardSkinElement under "CF_SkinElementData", plus
 * marker entries that record what was copied: a whole element, an image, a glyph, both graphics, a
 * style or an SVG palette. Most copy commands then call RaisePasteCanExecute so the paste commands
 * re-evaluate against the new clipboard contents. Paste commands read those markers and either
 * apply the data to the selected elements or, when Shift is held or a "ToSkins" variant is used,
 * to skins the user picks in a dialog. Results are delivered to SkinItemViewModel instances by
 * Messenger, or through helpers that receive UndoManagerService.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Model;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SkinEditor.Services;
using System.Windows.Forms;
using DevExpress.Mvvm.DataAnnotations;

namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel {
        #region Commands

        /// <summary>
        /// Raises CanExecuteChanged for all nine paste commands so menu and toolbar state follows
        /// the clipboard; the copy commands call it right after writing the clipboard.
        /// </summary>
        protected void RaisePasteCanExecute()  {
            this.RaiseCanExecuteChanged(x => x.PasteItem());
            this.RaiseCanExecuteChanged(x => x.PasteItemToSkins());
            this.RaiseCanExecuteChanged(x => x.PasteItemStyle());
            this.RaiseCanExecuteChanged(x => x.PasteItemStyleToSkins());
            this.RaiseCanExecuteChanged(x => x.PasteItemGraphics());
            this.RaiseCanExecuteChanged(x => x.PasteItemGraphicsToSkins());
            this.RaiseCanExecuteChanged(x => x.PasteIconSvgPalette());
            this.RaiseCanExecuteChanged(x => x.PasteItemGraphicsAndStyle());
            this.RaiseCanExecuteChanged(x => x.PasteItemGraphicsAndStyleToSkins());
        }

        public void CopyElementName() {
            CopyElementNameCore(FocusedItemWrapper);
            RaisePasteCanExecute();
        }
        /// <summary>
        /// The "CF_SkinElement" marker flags a whole-element copy, as opposed to a graphics or
        /// style copy. Clear runs first so markers from an earlier copy cannot linger, and passing
        /// false to SetDataObject means the data is not kept on the clipboard after the application
        /// exits.
        /// </summary>
        public void CopyFocusedItem() {
            var clipboardElement = new ClipboardSkinElement(FocusedItemWrapper.Item as SkinElement, Item.Project);

            Clipboard.Clear();
            var dataObj = new DataObject();
            dataObj.SetData("CF_SkinElementData", clipboardElement);
            dataObj.SetData("CF_SkinElement", "CF_SkinElement");
            Clipboard.SetDataObject(dataObj, false);
            RaisePasteCanExecute();
        }
        /// <summary>
        /// Writes both the glyph marker and the style marker, so either the glyph paste or the
        /// style paste can consume this copy.
        /// </summary>
        public void CopyFocusedItemGlyph() {
            var clipboardElement = new ClipboardSkinElement(FocusedItemWrapper.Item as SkinElement, Item.Project);

            Clipboard.Clear();
            var dataObj = new DataObject();
            dataObj.SetData("CF_SkinElementData", clipboardElement);
            dataObj.SetData("CF_ElementGlyphFormat", "CF_ElementGlyphFormat");
            dataObj.SetData("CF_SkinElementStyle", "CF_SkinElementStyle");
            Clipboard.SetDataObject(dataObj, false);
            RaisePasteCanExecute();
        }
        public void CopyFocusedItemImage() {
            var clipboardElement = new ClipboardSkinElement(FocusedItemWrapper.Item as SkinElement, Item.Project);

            Clipboard.Clear();
            var dataObj = new DataObject();
            dataObj.SetData("CF_SkinElementData", clipboardElement);
            dataObj.SetData("CF_ElementImageFormat", "CF_ElementImageFormat");
            dataObj.SetData("CF_SkinElementStyle", "CF_SkinElementStyle");
            Clipboard.SetDataObject(dataObj, false);
            RaisePasteCanExecute();
        }
        /// <summary>
        /// Returns without touching the clipboard when the focused node is not a SkinElement, so
        /// the previous clipboard contents stay intact.
        /// </summary>
        public void CopyFocusedItemGraphicsAndStyle() {
            var element = FocusedItemWrapper.Item as SkinElement;
            if(element == null) return;
            var clipboardElement = new ClipboardSkinElement(element, Item.Project);

            Clipboard.Clear();
            var dataObj = new DataObject();
            dataObj.SetData("CF_SkinElementData", clipboardElement);
            // When an element has both an image and a glyph, one combined "CF_GraphicsFormat"
            // marker replaces the two separate ones. With an image only, just
            // "CF_ElementImageFormat" is written; with neither, no graphics marker is written at
            // all.
            if(element.Image != null && element.Glyph != null) {
                dataObj.SetData("CF_GraphicsFormat", "CF_GraphicsFormat");
            } else {
                if(element.Image != null)
                    dataObj.SetData("CF_ElementImageFormat", "CF_ElementImageFormat");
                if(element.Glyph != null)
                    dataObj.SetData("CF_ElementGlyphFormat", "CF_ElementGlyphFormat");
            }
            dataObj.SetData("CF_SkinElementStyle", "CF_SkinElementStyle");

            // The SVG palette rides along in the same data object only when CanCopyIconSvgPalette
            // allows it, so a single copy can also feed PasteIconSvgPalette.
            if(CanCopyIconSvgPalette()) {
                var paletteDictionary = GetIconSVGPaletteFromFocusedElement();
                var clipboardPaletteDictionary = new ClipboardSvgPaletteDictionary(paletteDictionary);
                dataObj.SetData("CF_SvgPaletteDictionary", clipboardPaletteDictionary);
            }

            Clipboard.SetDataObject(dataObj, false);
            RaisePasteCanExecute();
        }
        public void CopyFocusedItemGraphics() {
            CopyFocusedItemGraphicsCore(FocusedItemWrapper.Item as SkinElement);
            RaisePasteCanExecute();
        }
        /// <summary>
        /// Unlike the other copy commands, this one does not call RaisePasteCanExecute.
        /// </summary>
        public void CopyFocusedItemStyle() {
            CopyFocusedItemStyleCore(FocusedItemWrapper.Item as SkinElement);
        }
        /// <summary>
        /// The wrapper's ProductID string is parsed into SkinProductId to select the skin. Slot 1
        /// of the parameters array is read back after the dialog closes as the new element; if it
        /// is still null, nothing is created.
        /// </summary>
        public void CreateNewElement() {
            var skin = FocusedItemWrapper.SkinItem.Container.GetSkin(Enum.Parse(typeof(SkinProductId), FocusedItemWrapper.ProductID));
            object[] parameters = new object[] { skin, null };
            if(DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogElementNameNew), "NewSkinElementView", parameters, this) == MessageResult.Cancel)
                return;
            var element = parameters[1] as SkinElement;
            if(element == null) return;

            // Builds the group path for the new element. For an element wrapper the last segment
            // is cut off, then the first segment is dropped. For example, "A→B→Button" becomes
            // "A→B", then "B". A path with no arrow left yields an empty string.
            var path = MayBe.Get(FocusedItemWrapper.GetItemPath(), x => FocusedItemWrapper.IsSkinElementWrapper ? x.Substring(0, x.LastIndexOf('→')) : x, null);
            int position = path.IndexOf('→');
            path = position > 0 ? path.Substring(position + 1) : string.Empty;
            FocusedItemWrapper = CreateSkinElementItemWrapper(skin, element, path);

            this.RaisePropertyChanged(x => x.Selection);

            // Records an undo entry with no payloads, then notifies other views and refreshes the
            // undo and redo state before broadcasting the new focus.
            UndoManagerService.AddToUndoStack(Item, "Create new element", null, null, null);

            Messenger.Default.Send(GetSyncItemNavigationWrapper(FocusedItemWrapper), "SyncCreateNewElement");
            Messenger.Default.Send("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            Messenger.Default.Send("UpdateAfterUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            
            Messenger.Default.Send(FocusedItemWrapper, ParentViewModel);
            Messenger.Default.Send(FocusedItemWrapper, (object)null);
        }
        public void PasteItem() {
            this.PasteItemCore(false);
        }
        public void PasteItemToSkins() {
            this.PasteItemCore(true);
        }
        /// <summary>
        /// Shift held at call time turns a plain paste into a multi-skin paste, the same as
        /// forceMultiple.
        /// </summary>
        void PasteItemCore(bool forceMultiple = false) {
            bool multiple = ModifierKeys.HasFlag(Keys.Shift) || forceMultiple;

            var targetSkin = GetItemSkin(FocusedItemWrapper);
            var pastedSkinElement = GetClipboardElement("CF_SkinElementData");
            if(targetSkin == null || pastedSkinElement == null) return;

            bool overwrite;
            string pastingElementName = null;

            ItemNavigationWrapper targetGroup = FocusedItemWrapper;
            // Climbs from the focused node past element nodes until it reaches a group or skin
            // node, so pasting onto an element targets that element's group.
            while(targetGroup.Item is SkinElement || targetGroup.Item is HiddenSkinElement)
                targetGroup = Items.Where(x => x.ID == targetGroup.ParentID).FirstOrDefault();
            // A null group means the paste goes to the skin's top level. Otherwise ancestor group
            // names are prepended with "→" until the Skin node is reached. For example, group
            // Buttons under group Common gives "Common→Buttons".
            string pastingElementGroup = (targetGroup.Item is Skin) ? null : targetGroup.Name;
            targetGroup = Items.Where(x => x.ID == targetGroup.ParentID).FirstOrDefault();
            while(targetGroup != null && !(targetGroup.Item is Skin)) {
                pastingElementGroup = targetGroup.Name + "→" + pastingElementGroup;
                targetGroup = Items.Where(x => x.ID == targetGroup.ParentID).FirstOrDefault();
            }

            // The custom-properties dialog runs before the single or multiple branch, so both
            // branches share the same bagOptions.
            var bagOptions = ShowRemoveCustomPropertiesDialog(pastedSkinElement);

            if(multiple) {
                DuplicateElementSkinItemCollectionViewModel viewModel;
                if(!ShowSkinItemColletionDialog(SkinEditorLocalizer.GetString(SkinEditorStringId.DialogPasteElement), true, out viewModel))
                    return;

                // Each chosen skin item is mapped to its skin of the source element's product. A
                // skin item without one yields null in the sequence that is passed to the name
                // check.
                object productID = pastedSkinElement.Owner.ProductId;
                var skins = viewModel.Result.Select(wrapper => MayBe.Get(wrapper.SkinItem, skinItem => skinItem.Container.GetSkin(productID), null));
                // The name check runs once against every target skin; cancelling it aborts the
                // whole paste.
                if(!GetPastingElementName(pastedSkinElement, skins, out overwrite, out pastingElementName)) return;
                var pasteInfo = new SkinElementPasteInfo(pastingElementName, pastedSkinElement, pastingElementGroup, overwrite, bagOptions, FocusedItemWrapper.ProductID, true);

                var mainViewModel = this.GetParentViewModel<MainViewModel>(true);
                // Makes sure each target skin item has a document view model, because the loop
                // below looks up a document for every target and sends the paste info to its view
                // model.
                CreateSkinItemViewModelIfNeed(viewModel.Result.Select(x => x.SkinItem), true);
                foreach(var wrapper in viewModel.Result) {
                    var skinItemViewModel = MayBe.Get(mainViewModel.DocumentManagerService.Documents.FirstOrDefault(x => (x.Content as SkinItemViewModel).Item == wrapper.SkinItem), x => x.Content as SkinItemViewModel, null);
                    // With UseTargetAsSource, each target skin's own element of the same name
                    // becomes the source. Skins lacking that element are skipped.
                    if(viewModel.UseTargetAsSource) {
                        var element = MayBe.Get(skinItemViewModel.Item.Container.GetSkin(pastedSkinElement.Owner.ProductId), x => x.Elements[pastedSkinElement.ElementName], null);
                        if(element == null) continue;
                        pasteInfo = new SkinElementPasteInfo(pastingElementName, element, pastingElementGroup, overwrite, bagOptions, FocusedItemWrapper.ProductID, true);
                    }
                    Messenger.Default.Send(pasteInfo, skinItemViewModel);
                }
            } else {
                // Single paste checks the name only against the focused item's skin and hands the
                // paste info to the parent view model.
                if(!GetPastingElementName(pastedSkinElement, new[] { targetSkin }, out overwrite, out pastingElementName)) return;
                var pasteInfo = new SkinElementPasteInfo(pastingElementName, pastedSkinElement, pastingElementGroup, overwrite, bagOptions, FocusedItemWrapper.ProductID, true);
                Messenger.Default.Send(pasteInfo, ParentViewModel);
            }
        }
        public void PasteItemGraphics() {
            // Shift diverts to the multi-skin variant with no preselected view model.
            if(ModifierKeys.HasFlag(Keys.Shift)) {
                this.PasteItemGraphicsToSkins(null);
                return;
            }

            var graphicsFormat = GetClipboardGraphicsFormat();
            var element = Clipboard.GetData("CF_SkinElementData") as ClipboardSkinElement;

            // The graphics are taken from the element found in the loaded project, located by file
            // name, case-sensitive skin name and product id string. The method returns silently if
            // any of these lookups fails.
            var skinProject = GetSkinProject(element.FileName);
            if(skinProject == null) return;
            var skinItem = skinProject.Items.Where(x => string.Compare(x.SkinItemName, element.SkinName, false) == 0).FirstOrDefault();
            if(skinItem == null) return;
            var skin = skinItem.Container.GetSkins().Where(x => string.Compare(x.ProductId.ToString(), element.ProductId.ToString()) == 0).FirstOrDefault();
            if(skin == null) return;
            var clipboardElement = skin.Elements[element.ElementName];

            // Only SkinElement selections are changed. Each target gets its own container from
            // GetDataImageContainer, which is renamed for that target before being applied.
            foreach(var item in SelectedItems.Where(x => x.Item is SkinElement)) {
                var targetElement = item.Item as SkinElement;
                switch(graphicsFormat) {
                    // The combined format sets image and glyph in one call. Any other format value
                    // changes nothing for that target.
                    case "CF_GraphicsFormat":
                        var imageContainer = ImageAndGlyphHelper.GetDataImageContainer(clipboardElement, element.ScaleFactor, false);
                        var glyphContainer = ImageAndGlyphHelper.GetDataImageContainer(clipboardElement, element.ScaleFactor, true);
                        UpdateDataImageContainer(imageContainer, clipboardElement, targetElement);
                        UpdateDataImageContainer(glyphContainer, clipboardElement, targetElement);
                        var dataContainer = new DataGraphicsContainer(imageContainer, glyphContainer);
                        ImageAndGlyphHelper.SetGraphicsForceCreate(targetElement, dataContainer, ParentViewModel as SkinItemViewModel, UndoManagerService);
                        break;
                    case "CF_ElementImageFormat":
                        imageContainer = ImageAndGlyphHelper.GetDataImageContainer(clipboardElement, element.ScaleFactor, false);
                        UpdateDataImageContainer(imageContainer, clipboardElement, targetElement);
                        ImageAndGlyphHelper.SetImageForceCreate(targetElement, imageContainer, ParentViewModel as SkinItemViewModel, UndoManagerService);
                        break;
                    case "CF_ElementGlyphFormat":
                        glyphContainer = ImageAndGlyphHelper.GetDataImageContainer(clipboardElement, element.ScaleFactor, true);
                        UpdateDataImageContainer(glyphContainer, clipboardElement, targetElement);
                        ImageAndGlyphHelper.SetGlyphForceCreate(targetElement, glyphContainer, ParentViewModel as SkinItemViewModel, UndoManagerService);
                        break;
                }
            }
            // Refreshes selection-dependent state and tells the owning SkinItemViewModel to update
            // after the change.
            OnSelectionChanged();
            Messenger.Default.Send("UpdateAfterUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }

        void UpdateDataImageContainer(DataImageContainer container, SkinElement sourceElement, SkinElement targetElement) {
            string sourceName = sourceElement.ElementName.ToLowerInvariant();
            string targetName = targetElement.ElementName.ToLowerInvariant();
            // Every occurrence of the source name is replaced with the lowercased target name,
            // ignoring case. For example, "button" to "checkbutton" turns
            // "button_glyph" into "checkbutton_glyph". A substring match elsewhere in the name is
            // renamed too.
            container.Name = ReplaceIgnoreCase(container.Name, sourceName, targetName);
            if(container.IsSVG) {
                // Keys and values are copied into arrays before Clear because the dictionary
                // cannot be changed while it is enumerated. The two arrays rely on Keys and Values
                // listing entries in the same order, and each rebuilt key keeps its original
                // Index.
                SvgImageNameKey[] keys = new SvgImageNameKey[container.SvgImages.Keys.Count];
                object[] items = new object[container.SvgImages.Keys.Count];
                container.SvgImages.Keys.CopyTo(keys, 0);
                container.SvgImages.Values.CopyTo(items, 0);

                container.SvgImages.Clear();
                for(int i = 0; i < keys.Length; i++)
                    container.SvgImages.Add(new SvgImageNameKey(ReplaceIgnoreCase(keys[i].Name, sourceName, targetName), keys[i].Index), items[i]);
            }
        }

        /// <summary>
        /// Regex.Escape makes characters such as '.' in the element name match literally. Returning
        /// newValue from a match evaluator keeps any '$' in it from being read as a substitution.
        /// </summary>
        static string ReplaceIgnoreCase(string text, string oldValue, string newValue) {
            return Regex.Replace(text, Regex.Escape(oldValue), m => newValue, RegexOptions.IgnoreCase);
        }

        public void PasteItemGraphicsToSkins() {
            this.PasteItemGraphicsToSkins(null);
        }
        /// <summary>
        /// Shift diverts to the multi-skin variant. Otherwise, only the properties that differ
        /// between the source and the selected elements are offered, the user's choice is applied
        /// through PasteHelper with the undo service, and the property grid is refreshed.
        /// </summary>
        public void PasteItemStyle() {
            if(ModifierKeys.HasFlag(Keys.Shift)) {
                this.PasteItemStyleToSkins(null);
                return;
            }
            var pastingElement = GetClipboardElement("CF_SkinElementData");
            if(pastingElement == null) return;
            var differenceProperties = GetPropertiesDifference(pastingElement, SelectedItems.Where(x => x.Item is SkinElement).Select(x => x.Item as SkinElement));
            var properties = GetPropertiesToPaste(differenceProperties);
            PasteHelper.PasteItemStyle(pastingElement, SelectedItems.Where(x => x.Item is SkinElement).Select(x => x.Item as SkinElement), this.GetParentViewModel<SkinItemViewModel>(), UndoManagerService, SettingService, properties, false);

            Messenger.Default.Send("RefreshPropertyGrid", this.GetParentViewModel<SkinItemViewModel>());
        }
        public void PasteItemStyleToSkins() {
            this.PasteItemStyleToSkins(null);
        }

        /// <summary>
        /// Clearing first drops any element data on the clipboard, so afterwards only the palette
        /// paste has something to use; that is the one command re-evaluated here.
        /// </summary>
        public void CopyIconSvgPalette() {
            var paletteDictionary = GetIconSVGPaletteFromFocusedElement();
            var clipboardPaletteDictionary = new ClipboardSvgPaletteDictionary(paletteDictionary);
            Clipboard.Clear();
            Clipboard.SetData("CF_SvgPaletteDictionary", clipboardPaletteDictionary);
            this.RaiseCanExecuteChanged(x => x.PasteIconSvgPalette());
        }

        /// <summary>
        /// Runs the three pastes in sequence against the same clipboard. Graphics and style each
        /// check Shift on their own and may divert to their multi-skin variants.
        /// </summary>
        public void PasteItemGraphicsAndStyle() {
            this.PasteItemGraphics();
            this.PasteItemStyle();
            this.PasteIconSvgPalette();
        }
        /// <summary>
        /// One dialog collects the target skins, and its view model is reused for both the graphics
        /// and the style paste, so the user picks the targets only once.
        /// </summary>
        public void PasteItemGraphicsAndStyleToSkins() {
            DuplicateElementSkinItemCollectionViewModel viewModel;
            if(!ShowSkinItemColletionDialog(SkinEditorLocalizer.GetString(SkinEditorStringId.DialogPasteGraphicsAndStyle), true, out viewModel))
                return;
            this.PasteItemGraphicsToSkins(viewModel);
            this.PasteItemStyleToSkins(viewModel);
        }
        #endregion
    }
}
