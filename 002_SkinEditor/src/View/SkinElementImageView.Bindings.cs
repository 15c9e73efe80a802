/*
 * Wires SkinElementImageView to SkinElementImageViewModel when the control loads, except in design
 * mode. Mouse double-clicks and key combinations on the element preview (View) and on the state
 * tile control become view model commands. Tiles are generated from StateImages, and the selected
 * tile and the preview both follow SelectedStateImage. Margin editors and layout and stretch check
 * items are bound to the view model and enabled by Editable. The drag-and-drop helper is handed
 * the view model directly.
 */
namespace SkinEditor.View {
    using System;
    using System.Windows;
    using System.Windows.Forms;
    using System.Linq;
    using System.Linq.Expressions;
    using SkinEditor.Modules;
    using SkinEditor.ViewModel;
    using SkinEditor.View.Common.SkinControls;
    using DevExpress.Skins;
    using DevExpress.XtraEditors;
    using DevExpress.Mvvm.POCO;


    public partial class SkinElementImageView : XtraUserControl {
        protected override void OnLoad(System.EventArgs e) {
            base.OnLoad(e);
            if(mvvmContext1.IsDesignMode)
                return;
            var fluent = mvvmContext1.OfType<SkinElementImageViewModel>();
            // On both controls a left double-click edits the image and a middle double-click edits
            // the glyph; other buttons are ignored by the filter.
            fluent.EventToCommand<MouseEventArgs>(View, "MouseDoubleClick", x => x.EditImageOnDoubleClick(), x => x.Button == MouseButtons.Left);
            fluent.EventToCommand<MouseEventArgs>(View, "MouseDoubleClick", x => x.EditGlyphOnDoubleClick(), x => x.Button == MouseButtons.Middle);
            fluent.EventToCommand<MouseEventArgs>(tileControl1, "MouseDoubleClick", x => x.EditImageOnDoubleClick(), x => x.Button == MouseButtons.Left);
            fluent.EventToCommand<MouseEventArgs>(tileControl1, "MouseDoubleClick", x => x.EditGlyphOnDoubleClick(), x => x.Button == MouseButtons.Middle);
            // Delete removes the element image and Ctrl+Delete the glyph on the preview; on the
            // tiles the same keys act on the selected state.
            fluent.WithKey(View, Keys.Delete).KeyToCommand(x => x.RemoveImage());
            fluent.WithKey(View, Keys.Delete | Keys.Control).KeyToCommand(x => x.RemoveGlyph());
            fluent.WithKey(tileControl1, Keys.Delete).KeyToCommand(x => x.RemoveStateImage());
            fluent.WithKey(tileControl1, Keys.Delete | Keys.Control).KeyToCommand(x => x.RemoveStateGlyph());
            // Rename, copy and paste shortcuts exist only on the tile control: Ctrl+R renames,
            // Ctrl+C/V copy and paste the image, and Ctrl+Alt+C/V the glyph.
            fluent.WithKey(tileControl1, Keys.R | Keys.Control).KeyToCommand(x => x.RenameState());
            fluent.WithKey(tileControl1, Keys.C | Keys.Control).KeyToCommand(x => x.CopyImage());
            fluent.WithKey(tileControl1, Keys.V | Keys.Control).KeyToCommand(x => x.PasteImage());
            fluent.WithKey(tileControl1, Keys.C | Keys.Control | Keys.Alt).KeyToCommand(x => x.CopyGlyph());
            fluent.WithKey(tileControl1, Keys.V | Keys.Control | Keys.Alt).KeyToCommand(x => x.PasteGlyph());
            fluent.SetObjectDataSourceBinding(selectedStateImageBindingSource, x => x.SelectedStateImage);
            fluent.SetBinding(bbiCreateImage, x => x.Caption, x => x.CreateImageCaption);
            fluent.SetBinding(bbiCreateGlyph, x => x.Caption, x => x.CreateGlyphCaption);
            // The element and state create items share one pair of captions, so they always read
            // the same.
            fluent.SetBinding(bbiCreateStateImage, x => x.Caption, x => x.CreateImageCaption);
            fluent.SetBinding(bbiCreateStateGlyph, x => x.Caption, x => x.CreateGlyphCaption);
            // One tile per entry of StateImages, each built from a SkinItemStateImageViewModel
            // through ITileItem.
            fluent.SetItemsSourceBinding<SkinTileControl, ITileItem, SkinItemStateImageViewModel>(tileControl1, x => x.StateImages, null);
            fluent.SetBinding(topMarginEdit, x => x.EditValue, x => x.TopMargin);
            fluent.SetBinding(leftMarginEdit, x => x.EditValue, x => x.LeftMargin);
            fluent.SetBinding(rightMarginEdit, x => x.EditValue, x => x.RightMargin);
            fluent.SetBinding(bottomMarginEdit, x => x.EditValue, x => x.BottomMargin);
            fluent.SetBinding(lciTopMarginEdit, x => x.Enabled, x => x.Editable);
            fluent.SetBinding(lciLeftMarginEdit, x => x.Enabled, x => x.Editable);
            fluent.SetBinding(lciRightMarginEdit, x => x.Enabled, x => x.Editable);
            fluent.SetBinding(lciBottomMarginEdit, x => x.Enabled, x => x.Editable);
            fluent.SetBinding(View, x => x.StateImage, x => x.SelectedStateImage);
            fluent.SetBinding(labelControlForImageCount, x => x.Text, x => x.ImageAndGlyphCountString);
            // The selection border shows only with two or more state images; a null list or a
            // count of 1 gives false.
            fluent.SetBinding(tileControl1, x => x.AllowSelectedItemBorder, x => x.StateImages, x => x != null && x.Count > 1, null);
            fluent.SetBinding(tileControl1.OptionsAdaptiveLayout, x => x.ItemMinSize, x => x.StateImages, x => GetTileItemAdaptiveLayoutMinItemSize(x), null);
            // The view model side finds, across all groups, the tile whose Tag is the selected
            // state image, or null if none. The tile side reads the Tag back, giving null when
            // nothing is selected or the Tag is another type.
            fluent.SetBinding(tileControl1, x => x.SelectedItem, x => x.SelectedStateImage,
                x => tileControl1.Groups.Cast<TileGroup>().SelectMany(g => g.Items.Cast<TileItem>()).FirstOrDefault(i => i.Tag == x),
                x => x?.Tag as SkinItemStateImageViewModel);
            // OnDataLoaded runs on each change of StateImages.
            fluent.SetTrigger(x => x.StateImages, x => OnDataLoaded(x));
            tileControl1.ContextButtonCustomize += TileControl1_ContextButtonCustomize;
            tileControl1.ContextButtonClick += TileControl1_ContextButtonClick;
            // Each check item writes a value even when unchecked: unchecking Vertical writes
            // Horizontal and the reverse. Unchecking No Resize or Stretch writes Tile, and
            // unchecking Tile writes None.
            fluent.SetBinding(biVertical, x => x.Checked, x => x.Layout,
                (db) => db == SkinImageLayout.Vertical, (b) => b == true ? SkinImageLayout.Vertical : SkinImageLayout.Horizontal);
            fluent.SetBinding(biVertical, x => x.Enabled, x => x.Editable);
            fluent.SetBinding(biHorizontal, x => x.Checked, x => x.Layout,
                (db) => db == SkinImageLayout.Horizontal, (b) => b == true ? SkinImageLayout.Horizontal : SkinImageLayout.Vertical);
            fluent.SetBinding(biHorizontal, x => x.Enabled, x => x.Editable);
            fluent.SetBinding(biTile, x => x.Checked, x => x.Stretch,
                (db) => db == SkinImageStretch.Tile, (b) => b == true ? SkinImageStretch.Tile : SkinImageStretch.None);
            fluent.SetBinding(biTile, x => x.Enabled, x => x.Editable);
            fluent.SetBinding(biNoResize, x => x.Checked, x => x.Stretch, (db) => db == SkinImageStretch.None, (b) => b == true ? SkinImageStretch.None : SkinImageStretch.Tile);
            fluent.SetBinding(biNoResize, x => x.Enabled, x => x.Editable);
            fluent.SetBinding(biStretch, x => x.Checked, x => x.Stretch, (db) => db == SkinImageStretch.Stretch, (b) => b == true ? SkinImageStretch.Stretch : SkinImageStretch.Tile);
            fluent.SetBinding(biStretch, x => x.Enabled, x => x.Editable);
            // Overlay texts are derived one way from the selected state image; a null back
            // converter means the view never writes them back.
            fluent.SetBinding(View, x => x.TextForImage, x => x.SelectedStateImage, x => ReplaceSkinImageIndexWithStateImageSize(x), null);
            fluent.SetBinding(View, x => x.TextForGlyph, x => x.SelectedStateImage, x => ReplaceSkinGlyphIndexWithStateImageSize(x), null);
            fluent.WithEvent(View, nameof(View.OverlayImageClick)).EventToCommand(x => x.EditOrCreateImage());
            fluent.WithEvent(View, nameof(View.OverlayGlyphClick)).EventToCommand(x => x.EditOrCreateGlyph());
            // Assigned once at load rather than bound, so the helper keeps this view model
            // instance.
            dragDropHelper.ViewModel = mvvmContext1.GetViewModel<SkinElementImageViewModel>();
            // Each separate item's visibility comes from a bool through ToBarItemVisibility;
            // element and state items share the same flag.
            fluent.SetBinding(bbiSeparateImage, x => x.Visibility, x => x.SeparateImageMenuItemVisible, x => x.ToBarItemVisibility(), null);
            fluent.SetBinding(bbiSeparateGlyph, x => x.Visibility, x => x.SeparateGlyphMenuItemVisible, x => x.ToBarItemVisibility(), null);
            fluent.SetBinding(bbiSeparateStateImage, x => x.Visibility, x => x.SeparateImageMenuItemVisible, x => x.ToBarItemVisibility(), null);
            fluent.SetBinding(bbiSeparateStateGlyph, x => x.Visibility, x => x.SeparateGlyphMenuItemVisible, x => x.ToBarItemVisibility(), null);

        }
    }
}
