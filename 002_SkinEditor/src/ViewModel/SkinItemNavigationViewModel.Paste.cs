/*
 * Handles copying skin elements to the Windows clipboard and pasting them back: as a new element
 * in a skin, or as graphics, style or an SVG palette onto elements in several chosen skin items.
 * Copying stores a ClipboardSkinElement under "CF_SkinElementData", plus string marker formats
 * whose presence the CanPaste methods test to enable each paste command. The paste-to-skins
 * methods show a skin item chooser unless a filter model is passed in. They then resolve the
 * target elements per skin item view model, read the clipboard element and hand the work to
 * PasteHelper along with UndoManagerService. A new-element paste updates the navigation tree,
 * settings and undo stack, then messages the parent SkinItemViewModel to refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Model;
using SkinEditor.Services;
using PasteItemGraphicsToSkinsMethod = System.Action<DevExpress.Skins.SkinElement, System.Collections.Generic.Dictionary<SkinEditor.ViewModel.SkinItemViewModel, System.Collections.Generic.List<DevExpress.Skins.SkinElement>>, SkinEditor.Services.IUndoManager, bool>;
using static SkinEditor.Localization.SkinEditorStringId;

namespace SkinEditor.ViewModel
{
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel
    {
        #region Paste Handlers
        /// <summary>
        /// When Replace is set, ReplaceSkinElement runs first, before the deep copy named
        /// NewElementName is added to the target skin.
        /// </summary>
        void OnPasteNewSkinElement(SkinElementPasteInfo info)
        {
            object skinProductId = info.TargetProductID;
            Skin pasteTargetSkin = Item.Container.GetSkin(skinProductId);
            //Replace
            if (info.Replace)
                ReplaceSkinElement(info, pasteTargetSkin);
            SkinElement newElement = info.SourceElement.DeepCopy(pasteTargetSkin, info.NewElementName, true);
            pasteTargetSkin.AddElement(newElement);
            UpdateSkinElementImageNames(newElement);
            //For new skin element paste from hidden list
            ItemNavigationWrapper hiddenElementWrapper = GetHiddenElementForSkinElement(info.NewElementName, skinProductId);
            string parentGroupName = info.GroupName;
            if (hiddenElementWrapper != null)
            {
                // Walks up the parent chain, prepending each group name with "→" until a Skin node
                // or no parent is reached. Example: hidden element under B, B under A, A under the
                // skin gives "B", then "A→B", then stops at the skin.
                ItemNavigationWrapper tempGroup = Items.Where(x => x.ID == hiddenElementWrapper.ParentID).FirstOrDefault();
                parentGroupName = tempGroup.Item is Skin ? null : tempGroup.Name;
                tempGroup = Items.Where(x => x.ID == tempGroup.ParentID).FirstOrDefault();
                while (tempGroup != null && tempGroup.Item is Skin == false)
                {
                    parentGroupName = tempGroup.Name + "→" + parentGroupName;
                    tempGroup = Items.Where(x => x.ID == tempGroup.ParentID).FirstOrDefault();
                }
                Items.Remove(hiddenElementWrapper);
            }
            //Remove ExtendedProperties for Replace element
            RemoveCustomProperties(info, newElement);

            //add display names
            if (info.SourceElement.GetPropertyKey() != newElement.GetPropertyKey())
            {
                SettingService.GetProperty(info.SourceElement.GetPropertyKey(), SkinEditorSettingType.SkinImageDisplayNames).Do(x => SettingService.AddProperty(newElement.GetPropertyKey(), SkinEditorSettingType.SkinImageDisplayNames, x.Value));
            }
            //Update settings
            UpdateSkinElementSettings(info.SourceElement, newElement);
            // CreateSkinElementItemWrapper adds any missing group wrappers and the element
            // wrapper, and focus moves to the new element.
            FocusedItemWrapper = CreateSkinElementItemWrapper(pasteTargetSkin, newElement, parentGroupName);
            // Scaled info is recomputed on the copy after it is in the skin, so the preview
            // reflects the target skin.
            newElement.UpdateScaledInfoTotal();
            this.RaisePropertyChanged(x => x.Selection);
            //Undo
            UndoManagerService.AddToUndoStack(Item, "Add new element");
            //Sync
            if (info.ShouldSync)
                Messenger.Default.Send(GetSyncItemNavigationWrapper(FocusedItemWrapper), "SyncCreateNewElement");
            // The parent item view model is told to refresh undo/redo state and its dependent
            // views, now that the undo entry exists.
            Messenger.Default.Send("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            Messenger.Default.Send("UpdateAfterUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        /// <summary>
        /// When both Image and Glyph exist, only the combined CF_GraphicsFormat marker is set, not
        /// the two single ones. The style marker is always added, so a graphics copy also enables
        /// style paste.
        /// </summary>
        void CopyFocusedItemGraphicsCore(SkinElement skinElement)
        {
            var clipboard = new ClipboardSkinElement(skinElement, Item.Project);
            System.Windows.Forms.Clipboard.Clear();
            var data = new DataObject();
            data.SetData("CF_SkinElementData", clipboard);
            if (skinElement.Image != null && skinElement.Glyph != null)
                data.SetData("CF_GraphicsFormat", "CF_GraphicsFormat");
            else
            {
                if (skinElement.Image != null)
                    data.SetData("CF_ElementImageFormat", "CF_ElementImageFormat");
                if (skinElement.Glyph != null)
                    data.SetData("CF_ElementGlyphFormat", "CF_ElementGlyphFormat");
            }
            data.SetData("CF_SkinElementStyle", "CF_SkinElementStyle");
            System.Windows.Forms.Clipboard.SetDataObject(data);
            // The clipboard contents changed, so paste command availability is raised again.
            RaisePasteCanExecute();
        }
        /// <summary>
        /// Only the style marker is set, so CanPasteItemGraphics stays false for this clipboard
        /// content while CanPasteItemStyle becomes true.
        /// </summary>
        void CopyFocusedItemStyleCore(SkinElement skinElement)
        {
            ClipboardSkinElement clipboard;
            System.Windows.Forms.Clipboard.Clear();
            clipboard = new ClipboardSkinElement(skinElement, Item.Project);
            var data = new DataObject();
            data.SetData("CF_SkinElementData", clipboard);
            data.SetData("CF_SkinElementStyle", "CF_SkinElementStyle");
            System.Windows.Forms.Clipboard.SetDataObject(data);
            RaisePasteCanExecute();
        }
        /// <summary>
        /// Passing null makes the overload below show the skin item chooser.
        /// </summary>
        void PasteIconSvgPaletteToSkins() => PasteIconSvgPaletteToSkins(null);
        void PasteIconSvgPaletteToSkins(DuplicateElementSkinItemCollectionViewModel filterModel = null)
        {
            // A supplied filterModel skips the dialog; cancelling the dialog ends the paste with
            // no change.
            if (filterModel == null && !ShowSkinItemColletionDialog(SkinEditorLocalizer.GetString(DialogPastePalette), false, out filterModel))
                return;
            // Without palette data in the "CF_SvgPaletteDictionary" format nothing is pasted.
            ClipboardSvgPaletteDictionary clipBord = System.Windows.Forms.Clipboard.GetData("CF_SvgPaletteDictionary") as ClipboardSvgPaletteDictionary;
            if (clipBord == null)
                return;
            // If any selected node is a Skin whose ProductId is "Common" (case-insensitive), the
            // user must confirm; any answer but Yes aborts the whole paste.
            if (SelectedItems.Any(x => x.Item is Skin && string.Compare("Common", ((Skin)x.Item).ProductId.ToString(), true) == 0))
                if (MessageBoxService.Show(SkinEditorLocalizer.GetString(MessageBoxPasteToCommonPalette), null, SkinEditorLocalizer.GetString(Yes), SkinEditorLocalizer.GetString(No), string.Empty, false, true) != DialogResult.Yes)
                    return;
            var svgGararyDict = clipBord.ToSvgPaletteDictionary();
            var documentManagerService = this.GetService<IDocumentManagerService>();
            // For each chosen skin item its view model is created if needed, then taken from the
            // document manager by matching the document Id to the skin item.
            foreach (var item in filterModel.Result)
            {
                CreateSkinItemViewModelIfNeed(item.SkinItem, true);
                SkinItemViewModel skinItemVM = documentManagerService.Documents.FirstOrDefault(doc => doc.Id == (object)item.SkinItem).Content as SkinItemViewModel;
                foreach (ItemNavigationWrapper wrapper in SelectedItems)
                {
                    // The wrapper's ProductID string is parsed into SkinProductId to pick the same
                    // product skin inside the chosen skin item.
                    Skin pasteTarget = item.SkinItem.Container.GetSkin(Enum.Parse(typeof(SkinProductId), wrapper.ProductID));
                    // Skin nodes receive the palette at skin level; element nodes receive it on
                    // the same-named element in the target skin, and targets without such an
                    // element are skipped.
                    if (wrapper.Item is Skin)
                    {
                        PasteIconSvgPaletteCore(svgGararyDict, item.SkinItem, null, pasteTarget, skinItemVM);
                        continue;
                    }
                    SkinElement skinElement = wrapper.Item as SkinElement;
                    if (skinElement != null)
                    {
                        SkinElement pasteTargetElement = pasteTarget.Elements[skinElement.ElementName];
                        if (pasteTargetElement != null)
                        {
                            PasteIconSvgPaletteCore(svgGararyDict, item.SkinItem, pasteTargetElement, null, skinItemVM);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The clipboard marker picks both the dialog header and the PasteHelper method: combined
        /// graphics, image only or glyph only.
        /// </summary>
        void PasteItemGraphicsToSkins(DuplicateElementSkinItemCollectionViewModel filterModel = null)
        {
            string format = GetClipboardGraphicsFormat();
            string windowHeader = string.Empty;
            PasteItemGraphicsToSkinsMethod execMethod = null;
            switch (format)
            {
                case "CF_GraphicsFormat":
                    windowHeader = SkinEditorLocalizer.GetString(DialogPasteGraphics);
                    execMethod = PasteHelper.PasteImageAndGlyphToSkins;
                    break;
                case "CF_ElementImageFormat":
                    windowHeader = SkinEditorLocalizer.GetString(DialogPasteImage);
                    execMethod = PasteHelper.PasteImageToSkins;
                    break;
                case "CF_ElementGlyphFormat":
                    windowHeader = SkinEditorLocalizer.GetString(DialogPasteGlyph);
                    execMethod = PasteHelper.PasteGlyphToSkins;
                    break;
            }
            if (filterModel == null && !ShowSkinItemColletionDialog(windowHeader, true, out filterModel))
                return;
            // Targets are grouped per skin item view model; an empty result ends the paste before
            // the clipboard element is read.
            Dictionary<SkinItemViewModel, List<SkinElement>> pasteTargets = GetPasteTargets(filterModel.Result);
            if (pasteTargets.Count == 0)
                return;
            SkinElement clipElement = GetClipboardElement("CF_SkinElementData");
            if (clipElement == null)
                return;
            // UseTargetAsSource from the chooser is passed through to the helper unchanged.
            execMethod(clipElement, pasteTargets, UndoManagerService, filterModel.UseTargetAsSource);
            //Update Image Preview
            Messenger.Default.Send("UpdateAfterUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        /// <summary>
        /// Pastes the clipboard element's style onto matching elements in each chosen skin item,
        /// letting the user pick which properties missing on the targets should be added.
        /// </summary>
        void PasteItemStyleToSkins(DuplicateElementSkinItemCollectionViewModel filterModel = null)
        {
            if (filterModel == null && !ShowSkinItemColletionDialog(SkinEditorLocalizer.GetString(DialogPasteStyle), true, out filterModel))
                return;
            Dictionary<SkinItemViewModel, List<SkinElement>> pasteTargets = GetPasteTargets(filterModel.Result);
            if (pasteTargets.Count == 0)
                return;
            SkinElement clipElement = GetClipboardElement("CF_SkinElementData");
            if (clipElement == null)
                return;
            // Builds the union of per-target differences. Example: source has A, B, C; item1's
            // elements have A, B and item2's have A, C; item1 gives {C}, item2 gives {B}, union
            // {B, C}.
            IEnumerable<Tuple<string, string>> difference = new List<Tuple<string, string>>();
            foreach (var item in pasteTargets.Values)
            {
                difference = difference.Union(GetPropertiesDifference(clipElement, item));
            }
            // Null when there is no difference or the property dialog is not confirmed with OK;
            // that null is passed to PasteItemStyle as-is.
            IEnumerable<string> selectedProperties = GetPropertiesToPaste(difference);
            foreach (var item in pasteTargets)
            {
                PasteHelper.PasteItemStyle(clipElement, item.Value, item.Key, UndoManagerService, SettingService, selectedProperties, filterModel.UseTargetAsSource);
            }
            // The property grid is refreshed once after all skin items are processed.
            Messenger.Default.Send("RefreshPropertyGrid", this.GetParentViewModel<SkinItemViewModel>());
        }
        #endregion

        #region Paste
        /// <summary>
        /// Repeats a rename dialog until the name is unused in every target skin or the user
        /// chooses Replace. Returns false when the dialog returns None or the conflict box returns
        /// Cancel.
        /// </summary>
        bool GetPastingElementName(SkinElement sourceElement, IEnumerable<Skin> targetSkins, out bool replace, out string newElementName)
        {
            string elementName;
            elementName = sourceElement.ElementName;
            newElementName = elementName;
            bool repeat = true;
            replace = false;
            do
            {
                object[] param = RenameViewModel.GetDialogParameters(elementName.ToString(), SkinEditorLocalizer.GetString(DialogElementNameNullValueText), SkinEditorLocalizer.GetString(DialogElementName), true, SkinEditorLocalizer.GetString(OK));
                var result = DialogService.ShowDialog(MessageButton.OK, SkinEditorLocalizer.GetString(DialogElementNameNew), "RenameEditor", param, this);
                if (result == MessageResult.None)
                    return false;
                // The rename dialog writes the edited name back into the first parameter slot.
                elementName = param[0] as string;
                //Check Exist
                string existingElementSkinName = string.Empty;
                // Name matching is case-insensitive, and the first skin holding the name is
                // reported in the warning.
                if (targetSkins.Any(skin => skin.GetElements().Get(elements =>
                       {
                           foreach (SkinElement element in elements)
                           {
                               if (string.Compare(elementName, element.ElementName, true) == 0)
                               {
                                   existingElementSkinName = skin.Name;
                                   return true;
                               }
                           }
                           return false;
                       }, false)))
                {
                    DialogResult dResult = MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(MessageBoxElementExistWarning), elementName, existingElementSkinName), null, SkinEditorLocalizer.GetString(Replace), SkinEditorLocalizer.GetString(Rename));
                    // Yes means Replace and ends the loop; any other result except Cancel keeps
                    // repeat true and reopens the dialog with the typed name.
                    switch (dResult)
                    {
                        case DialogResult.Cancel:
                            return false;
                        case DialogResult.Yes:
                            replace = true;
                            repeat = false;
                            break;
                    }
                }
                else
                    repeat = false;
            } while (repeat);
            newElementName = elementName;
            return true;
        }
        /// <summary>
        /// Finds the skin's node, then follows the "→"-separated group path one segment at a time,
        /// matching children by ParentID and Name and creating missing group wrappers. Example:
        /// "A→B" finds or creates A under the skin, then B under A, and the element is parented to
        /// B.
        /// </summary>
        ItemNavigationWrapper CreateSkinElementItemWrapper(Skin skin, SkinElement skinElement, string groupName)
        {
            ItemNavigationWrapper targetGroup = Items.Where(x => x.Item == skin).FirstOrDefault();
            ItemNavigationWrapper currTargetGroup = targetGroup;
            if (!string.IsNullOrEmpty(groupName))
            {
                string[] splitGroupName = groupName.Split('→');
                for (int i = 0; i < splitGroupName.Length; i++)
                {
                    Guid tempParentID = currTargetGroup.ID;
                    currTargetGroup = Items.Where(x => x.ParentID == tempParentID).Where(x => x.Name == splitGroupName[i]).FirstOrDefault();
                    if (currTargetGroup == null)
                    {
                        currTargetGroup = new ItemNavigationWrapper(Item, null, splitGroupName[i], skin.ProductId.ToString(), Items) { ParentID = tempParentID };
                        Items.Add(currTargetGroup);
                    }
                }
            }
            var wrapper = new ItemNavigationWrapper(Item, skinElement, skinElement.GetElementDisplayName(SettingService), skin.ProductId.ToString(), Items) { ParentID = currTargetGroup.ID };
            Items.Add(wrapper);
            // The group name is stored in settings only if no group name is recorded for this key
            // yet, so an existing value is kept.
            if (!string.IsNullOrWhiteSpace(groupName))
            {
                if (!SettingService.ContainsProperty((wrapper.Item as SkinElement).GetPropertyKey(), SkinEditorSettingType.SkinElementGroupName))
                {
                    SettingService.AddProperty((wrapper.Item as SkinElement).GetPropertyKey(), SkinEditorSettingType.SkinElementGroupName, groupName);
                }
            }
            // ResetItem is called on the new wrapper's index after its ParentID and settings are
            // in place.
            Items.ResetItem(Items.IndexOf(wrapper));
            return wrapper;
        }
        /// <summary>
        /// Returns (property name, display text) pairs for the element's properties, skipping those
        /// VirtualObjectCreator marks to skip.
        /// </summary>
        IEnumerable<Tuple<string, string>> GetSkinElementPropertiesInfo(SkinElement element)
        {
            List<Tuple<string, string>> list = new List<Tuple<string, string>>();
            String[] names = element.Properties.GetHash().Keys.Cast<string>().ToArray();
            String seitherCtegory = VirtualObjectPropertyDescriptorBase.GetNameKey(null, element);
            for (int i = 0; i < names.Length; i++)
            {
                if (VirtualObjectCreator.SkipProperty(null, element, names[i], SettingService))
                    continue;
                // The settings key appends the name-key suffix once, and twice for Color values,
                // matching how those property descriptors are keyed.
                string propKey = names[i] + seitherCtegory;
                if (element.Properties[names[i]] is Color)
                    propKey += seitherCtegory;
                string key = element.GetPropertyKey(propKey);
                var displayName = SettingService.GetProperty(key, SkinEditorSettingType.PropertyDisplayNameAttribute).Get(x => x.Value);
                var propertyCategory = SettingService.GetProperty(key, SkinEditorSettingType.PropertyCategoryAttribute).Get(x => x.Value);
                // Display text falls back to the raw property name, and a set category is prefixed
                // as "Category→Name".
                var displayInfo = (displayName == null) ? names[i] : displayName;
                if (propertyCategory != null)
                    displayInfo = $"{propertyCategory}{'→'}{displayInfo}";
                list.Add(Tuple.Create(names[i], displayInfo));
            }
            return list;
        }
        /// <summary>
        /// Except compares whole tuples, so a property with the same name but different display
        /// text on a target still counts as missing. The result is what copyFrom has that none of
        /// copyTo's elements have.
        /// </summary>
        IEnumerable<Tuple<string, string>> GetPropertiesDifference(SkinElement copyFrom, IEnumerable<SkinElement> copyTo)
        {
            IEnumerable<Tuple<string, string>> difference = GetSkinElementPropertiesInfo(copyFrom);
            foreach (var element in copyTo)
            {
                difference = difference.Except(GetSkinElementPropertiesInfo(element));
            }
            return difference;
        }
        /// <summary>
        /// Shows the property filter dialog only when the difference is non-empty and returns the
        /// original names the user kept.
        /// </summary>
        IEnumerable<string> GetPropertiesToPaste(IEnumerable<Tuple<string, string>> difference)
        {
            IEnumerable<string> selectedProperties = null;
            if (difference.Count() > 0)
            {
                FilterPropertiesCollectionViewModel filterModel = ViewModelSource.Create<FilterPropertiesCollectionViewModel>().Do(x =>
                {
                    x.SetPropertyNames(difference.Select(entry => entry.Item1).ToArray(), difference.Select(entry => entry.Item2).ToArray());
                    // The filter view model is parented to the project view model found above this
                    // one.
                    x.SetParentViewModel(ParentViewModel.GetParentViewModel<SkinProjectViewModel>());
                });
                if (DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(DialogNewProperties), "FilterPropertiesCollectionView", filterModel) == MessageResult.OK)
                    selectedProperties = filterModel.Result.Select(x => x.OriginalName);
            }
            return selectedProperties;
        }
        #endregion
        #region commands
        /// <summary>
        /// Sets a three-state menu visibility: False with no focused item, True with element data,
        /// "CF_SkinElement" and exactly one selected item, otherwise Default. The command is
        /// enabled only for True.
        /// </summary>
        protected bool CanPasteItem()
        {
            if (FocusedItemWrapper == null)
            {
                PasteMenuItemVisible = DefaultBoolean.False;
                this.RaisePropertyChanged(x => x.PasteMenuItemVisible);
                return false;
            }
            if (System.Windows.Forms.Clipboard.ContainsData("CF_SkinElementData") && System.Windows.Forms.Clipboard.ContainsData("CF_SkinElement") && SelectedItems.Count == 1)
                PasteMenuItemVisible = DefaultBoolean.True;
            else
                PasteMenuItemVisible = DefaultBoolean.Default;
            this.RaisePropertyChanged(x => x.PasteMenuItemVisible);
            return PasteMenuItemVisible == DefaultBoolean.True;
        }
        /// <summary>
        /// The to-skins variants reuse the single-target checks unchanged.
        /// </summary>
        protected bool CanPasteItemToSkins()
        {
            return CanPasteItem();
        }
        protected bool CanPasteItemGraphics()
        {
            if (FocusedItemWrapper == null || !(FocusedItemWrapper.Item is SkinElement))
                return false;
            // With no clipboard data object an empty format list is used, so the check returns
            // false.
            string[] formats = System.Windows.Forms.Clipboard.GetDataObject().Get(x => x.GetFormats(), new string[0]);
            string[] graphFormats = new[] { "CF_GraphicsFormat", "CF_ElementImageFormat", "CF_ElementGlyphFormat" };
            // Needs the element data plus at least one of the three graphics markers written by
            // CopyFocusedItemGraphicsCore.
            return formats.Contains("CF_SkinElementData") && graphFormats.Intersect(formats).Count() > 0;
        }
        protected bool CanPasteItemGraphicsToSkins()
        {
            return CanPasteItemGraphics();
        }
        protected bool CanPasteItemStyle()
        {
            if (FocusedItemWrapper == null || !(FocusedItemWrapper.Item is SkinElement))
                return false;
            string[] formats = System.Windows.Forms.Clipboard.GetDataObject().Get(x => x.GetFormats(), new string[0]);
            // Both copy methods set the style marker, so either copy enables this.
            return formats.Contains("CF_SkinElementData") && formats.Contains("CF_SkinElementStyle");
        }
        protected bool CanPasteItemStyleToSkins()
        {
            return CanPasteItemStyle();
        }
        protected bool CanPasteIconSvgPalette()
        {
            // Availability depends only on palette data, not on focus or selection.
            return System.Windows.Forms.Clipboard.ContainsData("CF_SvgPaletteDictionary");
        }
        protected bool CanPasteItemGraphicsAndStyle()
        {
            // True only when the clipboard holds a graphics marker and the style marker, which
            // CopyFocusedItemGraphicsCore writes for an element with an image or glyph.
            return CanPasteItemGraphics() && CanPasteItemStyle();
        }
        protected bool CanPasteItemGraphicsAndStyleToSkins()
        {
            return CanPasteItemGraphicsAndStyle();
        }
        #endregion
    }
}
