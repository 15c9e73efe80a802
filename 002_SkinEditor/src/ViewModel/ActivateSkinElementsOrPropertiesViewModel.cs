/*
 * View model for the ACTIVATE document. It lists skin elements, properties and colours that a
 * template skin has and the user's own skin lacks, and copies the checked ones across. Setting the
 * parent fills both skin lists and picks the active document's skin as OwnSkin; changes to OwnSkin
 * or TemplateSkin rebuild ActivateList. Activate sends checked elements to the own skin's document
 * and checked properties and colours to the matching project item through the messenger, then
 * drops them from the list. Navigate sends a find request for the focused entry to the active
 * document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using SkinEditor.Model;
using SkinEditor.Services;
using System.Collections.Generic;
using System.Linq;
using SkinEditor.Common;

namespace SkinEditor.ViewModel
{
	public class ActivateSkinElementsOrPropertiesViewModel : ISupportParentViewModel, IDocumentContent
	{
		#region Own Parent ViewModel
		/// <summary>
		/// The parent is looked up on every access rather than cached.
		/// </summary>
		MainViewModel ParentViewModelCasted
		{
			get { return this.GetParentViewModel<MainViewModel>(); }
		}
		#endregion

		#region SettingService
		ISkinEditorSettingService SettingService
		{
			get { return this.GetService<ISkinEditorSettingService>(); }
		}
		#endregion

		#region ISupportParentViewModel Members
		public virtual object ParentViewModel { get; set; }
		#endregion

		#region IDocumentContent Members
		public IDocumentOwner DocumentOwner { get; set; }
		public object Title
		{
			get { return "ACTIVATE"; }
		}
		void IDocumentContent.OnClose(System.ComponentModel.CancelEventArgs e) { }
		void IDocumentContent.OnDestroy() { }
		#endregion

		#region Properties
		public virtual BindingList<ActivateSkinElementOrPropertiesModel> ActivateList { get; set; }
		public virtual ActivateSkinElementOrPropertiesModel FocusedActiveElement { get; set; }
		public virtual bool InvalidateSelectionTrigger { get; set; }
		public virtual DevExpress.Skins.SkinContainer OwnSkin { get; set; }
		public virtual List<DevExpress.Skins.SkinContainer> OwnSkinList { get; set; }
		public virtual DevExpress.Skins.SkinContainer TemplateSkin { get; set; }
		public virtual List<DevExpress.Skins.SkinContainer> TemplateSkinList { get; set; }
		#endregion

		#region - - - Refresh - - -
		private void RebuildActivateList()
		{
			// The list is cleared before the null check, so a missing template or own skin leaves
			// ActivateList null, which Activate tests for.
			ActivateList = null;
			if(this.TemplateSkin == null || this.OwnSkin == null)
			{
				return;
			}
			var result = new List<ActivateSkinElementOrPropertiesModel>();
			// Each product skin of the template is compared with the own skin's skin for the same
			// ProductId.
			foreach(var skin in this.TemplateSkin.GetSkins())
			{
				RebuildElements(result, skin);
				// Colours are tagged SkinColor, so ActivateSkinColorsAndProperties adds them to the
				// skin's colours rather than to its properties.
				RebuildProperties(result, skin, SkinEditorHelper.GetHash(skin.Properties), SkinEditorHelper.GetHash(this.OwnSkin.GetSkin(skin.ProductId).Properties), ActivateType.SkinProperty);
				RebuildProperties(result, skin, SkinEditorHelper.GetHash(skin.Colors), SkinEditorHelper.GetHash(this.OwnSkin.GetSkin(skin.ProductId).Colors), ActivateType.SkinColor);
			}
			ActivateList = new BindingList<ActivateSkinElementOrPropertiesModel>(result);
		}

		private void RebuildElements(List<ActivateSkinElementOrPropertiesModel> res, Skin templateSkin)
		{
			foreach(System.Collections.DictionaryEntry elem in templateSkin.Elements)
			{
				// An element is listed when the own skin has no element under that key, or when it
				// holds the very same object as the template (a reference comparison), meaning the
				// own skin shares the template's instance.
				var ownSkinElement = this.OwnSkin.GetSkin(templateSkin.ProductId)[(string)elem.Key];
				if(ownSkinElement == null || (object)ownSkinElement == elem.Value)
				{
					// Elements that the setting service marks with HideSkinElement are left out of
					// the list.
					if(!SettingService.ContainsProperty(((DevExpress.Skins.SkinElement)elem.Value).GetPropertyKey(), SkinEditorSettingType.HideSkinElement))
					{
						res.Add(new ActivateSkinElementOrPropertiesModel(templateSkin.GetProductId(), (string)elem.Key, NavigationHelper.GetElementDisplayName((DevExpress.Skins.SkinElement)elem.Value, this.SettingService), NavigationHelper.GetElementGroupName((DevExpress.Skins.SkinElement)elem.Value, this.SettingService), elem.Value, ActivateType.Element));
					}
				}
			}
		}

		private void RebuildProperties(List<ActivateSkinElementOrPropertiesModel> res, Skin templateSkin, System.Collections.Hashtable templateProp, System.Collections.Hashtable ownProp, ActivateType activateType)
		{
			foreach(System.Collections.DictionaryEntry prop in templateProp)
			{
				// Only keys the own hashtable lacks are listed; a key that is present but has a
				// different value is not.
				if(!ownProp.ContainsKey(prop.Key))
				{
					// The display name and category are looked up with a flag saying whether the
					// value is a Color.
					res.Add(new ActivateSkinElementOrPropertiesModel(templateSkin.GetProductId(), (string)prop.Key, VirtualObjectCreator.GetOtherPropertyDisplayName(templateSkin, null, this.SettingService, (string)prop.Key, prop.Value is Color), VirtualObjectCreator.GetOtherPropertyCategory(templateSkin, null, this.SettingService, (string)prop.Key, prop.Value is Color), prop.Value, activateType));
				}
			}
		}
		#endregion

		#region ICommand Execute methods
		public virtual void Refresh()
		{
			this.RebuildActivateList();
		}

		public virtual void Activate()
		{
			// The flag is flipped rather than set, so its value differs from the previous one on
			// every call, even when nothing is checked.
			this.InvalidateSelectionTrigger = !InvalidateSelectionTrigger;
			// The list is null while either skin is missing; then there is nothing to activate.
			if(ActivateList == null)
				return;
			// The query is lazy, so each helper below evaluates it again against the list. The
			// removal loop copies it with ToArray first, because removing from ActivateList while
			// enumerating a query over it would throw.
			IEnumerable<ActivateSkinElementOrPropertiesModel> elements = ActivateList.Where(X => X.ShouldActivate);
			//check all checkbox elements are activated and then activate
			ActivateSkinElements(elements);
			ActivateSkinColorsAndProperties(elements);
			//after activate remove them from list
			foreach(var element in elements.ToArray())
			{
				ActivateList.Remove(element);
			}
		}
		public virtual void Navigate()
		{
			if(this.FocusedActiveElement == null)
				return;
			// The wrapper carries the product name plus either an element name or a property name,
			// with the other left empty. An Element entry named Button gives (product, Button,
			// empty); a property entry gives (product, empty, name).
			var item = new FindEverythingItemWrapper(
				Enum.GetName(typeof(DevExpress.Skins.SkinProductId), this.FocusedActiveElement.ProductId),
				this.FocusedActiveElement.ActivateType == ActivateType.Element ? this.FocusedActiveElement.Name : string.Empty,
				this.FocusedActiveElement.ActivateType == ActivateType.Element ? string.Empty : this.FocusedActiveElement.Name)
			{
				ShowFindEverythingWarning = true
			};
			// Only an active document whose content is a SkinItemViewModel receives the request,
			// and that view model serves as the messenger token.
			var skinItemViewModel = ParentViewModelCasted.DocumentManagerService.ActiveDocument.Content as SkinItemViewModel;
			if(skinItemViewModel == null)
				return;
			Messenger.Default.Send(item, skinItemViewModel);
		}
		#endregion

		#region Own methods
		void ActivateSkinElements(IEnumerable<ActivateSkinElementOrPropertiesModel> selectedItems)
		{
			var notifyList = new ActivateCollection<DevExpress.Skins.SkinElement>(false);
			// Only Element entries are sent; their Value holds the template's SkinElement, as
			// stored by RebuildElements.
			foreach(var item in selectedItems.Where(x => x.ActivateType == ActivateType.Element).Select(x => x.Value as DevExpress.Skins.SkinElement))
			{
				notifyList.Add(item);
			}
			// The elements go to the own skin's document only; sent with the main view model as the
			// token they reached every open skin and replaced the elements those skins had.
			var ownItem = ParentViewModelCasted.DocumentManagerService.Documents.Select(x => x.Content as SkinItemViewModel).FirstOrDefault(x => x != null && x.Item.Container == this.OwnSkin);
			if(ownItem == null)
				return;
			Messenger.Default.Send(notifyList, ownItem);
		}
		void ActivateSkinColorsAndProperties(IEnumerable<ActivateSkinElementOrPropertiesModel> selectedItems)
		{
			// The project item is matched to the own skin by SkinName.
			var selItem = (this.ParentViewModel as MainViewModel).SelectedProject.Items.FirstOrDefault(x => x.SkinItemName == this.OwnSkin.SkinName);
			var settingService = this.GetService<ISkinEditorSettingService>();
			// Non-element entries are grouped by ProductId so that one ActivatePropertyInfo
			// message goes out per product, each with the project item as its token.
			foreach(var group in selectedItems.Where(x => x.ActivateType != ActivateType.Element).GroupBy(x => x.ProductId))
			{
				List<PGRowInfo> list = new List<PGRowInfo>();
				foreach(var prop in group)
				{
					var result = this.TemplateSkin.GetSkin(prop.ProductId);
					// Rows are built against the template's skin for the entry's product.
					PGRowInfo info = new PGRowInfo(result, prop.Name, prop.Value, false);
					bool isColor = prop.ActivateType == ActivateType.SkinColor;
					string displayName = VirtualObjectCreator.GetOtherPropertyDisplayName(result, null, settingService, prop.Name, isColor);
					string category = VirtualObjectCreator.GetOtherPropertyCategory(result, null, settingService, prop.Name, isColor);
					// Colour entries get a colour descriptor, and the cast requires that SkinColor
					// entries carry a Color value.
					info.Descriptor = isColor ? new OtherSkinColorDescriptor(prop.Name, displayName, category, (System.Drawing.Color)prop.Value, false) : new OtherSkinPropertyDescriptor(prop.Name, displayName, category, prop.Value, false);
					list.Add(info);
				}
				var message = new ActivatePropertyInfo(selItem, true, group.Key, string.Empty, list);
				Messenger.Default.Send(message, selItem);
			}
		}
		#endregion

		#region View notifiers
		protected virtual void OnTemplateSkinChanged()
		{
			//rebuild list
			this.RebuildActivateList();
		}

		protected virtual void OnOwnSkinChanged()
		{
			// When no template is chosen yet, the own skin's Template name picks one from
			// SkinManager. Assigning TemplateSkin runs OnTemplateSkinChanged, which rebuilds the
			// list, so returning here avoids a second rebuild.
			if(this.TemplateSkin == null && this.OwnSkin != null && !string.IsNullOrEmpty(this.OwnSkin.Template))
			{
				this.TemplateSkin = DevExpress.Skins.SkinManager.Default.Skins[this.OwnSkin.Template];
				return;
			}
			//rebuild list
			this.RebuildActivateList();
		}

		protected void OnParentViewModelChanged()
		{
			MainViewModel main = this.ParentViewModel as MainViewModel;
			if(main == null)
			{
				return;
			}
			// The skin named SkinEditor is excluded from the template choices.
			this.TemplateSkinList = new List<DevExpress.Skins.SkinContainer>(DevExpress.Skins.SkinManager.Default.Skins.Cast<DevExpress.Skins.SkinContainer>().Where(e => e.SkinName != "SkinEditor").ToList());
			// Own skins are the containers of the open documents' SkinItemViewModels.
			this.OwnSkinList = main.DocumentManagerService.Documents.Select(e => (e.Content as SkinItemViewModel).Item.Container).ToList();
			var selItem = main.DocumentManagerService.ActiveDocument?.Content as SkinItemViewModel;
			if(selItem != null)
			{
				// Setting OwnSkin here runs OnOwnSkinChanged, which either picks a template or
				// rebuilds the list.
				this.OwnSkin = selItem.Item.Container;
			}
		}
		#endregion
	}
}
