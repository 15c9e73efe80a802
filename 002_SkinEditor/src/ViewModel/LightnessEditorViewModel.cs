/*
 * Edits per-state SVG palettes for a skin element's image and glyph, keeping working copies until
 * Save writes them back. The constructor loads the SVG images, clones the image and glyph palette
 * dictionaries, and takes the state names from whichever of image or glyph has more states. Load
 * opens one ItemStateLightnessViewModel tab per state in the "TabPane" document service, hands
 * each one its working palettes, then starts tracking palette changes. Save pushes the previous
 * palettes onto the undo stack and rebuilds the working palettes from the state tabs. It then
 * copies them onto the element, regenerates images and notifies the parent view model. Closing
 * with unsaved changes prompts to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using SkinEditor.Localization;
using SkinEditor.Services;
using DevExpress.Skins;
using SkinEditor.Common;
namespace SkinEditor.ViewModel {
    public class LightnessEditorViewModel :IDocumentContent, ISupportParentViewModel {
        /// <summary>
        /// Either core may be null; the Do/Get calls skip a null target, and Save and the undo
        /// action test for null before writing.
        /// </summary>
        SkinImage imageCore;
        SkinImage glyphCore;
        SkinElement skinElement;
        bool isPalettesChanged;

        /// <summary>
        /// Position of the tab activated at the end of Load; it must be below the number of opened
        /// documents or ElementAt throws.
        /// </summary>
        internal int SelectedStatesIndex;
        public LightnessEditorViewModel(SkinElement skinElement, SkinImage image, SkinGlyph glyph,SvgPalette skinPalette) {
            this.skinElement = skinElement;
            this.imageCore = image;
            this.glyphCore = glyph;
            imageCore.Do(x => x.LoadSvgImages());
            glyphCore.Do(x => x.LoadSvgImages());
            this.ImageSvgBitmaps = image.Get(x => x.SvgImages.Clone());
            this.GlyphSvgBitmaps = glyph.Get(x => x.SvgImages.Clone());
            // Takes names from the glyph only when its ImageCount is strictly larger, with a
            // missing core counting as 0. For example, glyph 5 and image 3 gives five glyph names,
            // and a 4/4 tie uses the image.
            this.States = glyph.Get(x => x.ImageCount, 0) > image.Get(x => x.ImageCount, 0) ?
                glyph.Get(x => (ImageAndGlyphHelper.GetImageOrGlyphStateNames(skinElement, SettingService, x.ImageCount))) : 
                image.Get(x => (ImageAndGlyphHelper.GetImageOrGlyphStateNames(skinElement, SettingService, x.ImageCount)));
            // Working copies, so edits stay off the element's own palettes until Save clears and
            // refills them.
            this.ImagePalettes = new SvgPaletteDictionary();
            this.GlyphPalettes = new SvgPaletteDictionary();
            image.Do(x => { this.ImagePalettes.Clone(x.SvgPalettes); });
            glyph.Do(x =>{ this.GlyphPalettes.Clone(x.SvgPalettes); });
            SkinPalette = skinPalette;
        }
     
        /// <summary>
        /// Only subscribed at the end of Load; the flag drives the prompt in OnClose and is reset
        /// by Save.
        /// </summary>
        void SvgPaletteChanged(object sender, CollectionChangedEventArgs<SvgPalette> e) {
            isPalettesChanged = true;
        }

        protected bool CanSave() {
            return this.Editable;
        }

        protected bool CanApplyForAllStates() {
            return this.Editable;
        }
        public virtual SvgImageDictionary ImageSvgBitmaps { get; set; }
        public virtual SvgImageDictionary GlyphSvgBitmaps { get; set; }
        public virtual IEnumerable<string> States { get; set; }
        public virtual SvgPaletteDictionary ImagePalettes { get; set; }
        public virtual SvgPaletteDictionary GlyphPalettes { get; set; }
        public virtual SvgPalette SkinPalette { get; set; }
        public virtual object ParentViewModel { get; set; }
        public virtual bool Editable { get; set; }
        /// <summary>
        /// DevExpress POCO view models call this after the virtual ParentViewModel property
        /// changes; parents other than SkinElementImageViewModel make the editor editable.
        /// </summary>
        protected void OnParentViewModelChanged() {
            if(ParentViewModel == null) return;
            // As in PaletteEditorViewModel: opened from the element tree, the editor is editable.
            this.Editable = ParentViewModel is SkinElementImageViewModel ? (ParentViewModel as SkinElementImageViewModel).Editable : true;
        }
        /// <summary>
        /// Documents are created in States order, so a tab's position in Documents equals its state
        /// index. FilterColors and ApplyForAllStates treat every document of this service as a
        /// state view model.
        /// </summary>
        public void Load() {
            int index = 0;
            foreach(string state in States) {
                var stateViewModel = ViewModelSource.Create(() => new ItemStateLightnessViewModel(state));
                stateViewModel.SkinPalette = SkinPalette;
                stateViewModel.Index = index;
                stateViewModel.ImagePalette = GetSvgImagePalette(index);
                stateViewModel.GlyphPalette = GetSvgGlyphPalette(index);
                stateViewModel.SetParentViewModel(this);
                var document = DocumentManagerService.CreateDocument("ItemStateLightnessView", stateViewModel);
                document.Show();
                index++;
            }
            DocumentManagerService.ActiveDocument = DocumentManagerService.Documents.ElementAt(SelectedStatesIndex);

            // Subscribing after the loop keeps the empty palettes added by GetSvgImagePalette and
            // GetSvgGlyphPalette from counting as user changes.
            ImagePalettes.Changed += new CollectionChangedEventHandler<SvgPalette>(SvgPaletteChanged);
            GlyphPalettes.Changed += new CollectionChangedEventHandler<SvgPalette>(SvgPaletteChanged);
        }
        /// <summary>
        /// When no glyph palette is stored for the index, an empty one is added under the key
        /// (index, empty name), so every state gets a palette object to edit.
        /// </summary>
        SvgPalette GetSvgGlyphPalette(int index) {
            var palette = GlyphPalettes[index];
            if(palette == null) {
                palette = new SvgPalette();
                GlyphPalettes.Add(new SvgPaletteKey(index, string.Empty), palette);
            }
            return palette;
        }
        SvgPalette GetSvgImagePalette(int index) {
            var palette = ImagePalettes[index];
            if(palette == null) {
                palette = new SvgPalette();
                ImagePalettes.Add(new SvgPaletteKey(index, string.Empty), palette);
            }
            return palette;
        }
        IDocumentManagerService DocumentManagerService {
            // The "TabPane" key selects the named document service that hosts the state tabs.
            get { return this.GetService<IDocumentManagerService>("TabPane"); }
        }
        ISkinEditorSettingService SettingService {
            get { return this.GetService<ISkinEditorSettingService>(); }
        }
        IUndoManager UndoManagerService {
            get { return this.GetService<IUndoManager>(); }
        }

        IDocumentOwner IDocumentContent.DocumentOwner {
            get;
            set;
        }
        object IDocumentContent.Title {
            get { return string.Empty; }
        }
        public virtual void Save() {
            // The snapshot has to be taken before the cores are overwritten, so undo restores the
            // palettes as they were before this save.
            var undoImagePaletteDictionary = new SvgPaletteDictionary();
            imageCore.Do(x => { undoImagePaletteDictionary.Clone(x.SvgPalettes); });
            var undoGlyphPaletteDictionary = new SvgPaletteDictionary();
            glyphCore.Do(x => { undoGlyphPaletteDictionary.Clone(x.SvgPalettes); });
            // SVGPaletteUndoAction later receives this two-item array as undoRedoValue: image
            // palettes first, then glyph palettes.
            UndoManagerService.AddToUndoStack(this.skinElement, "SVG Element Palette Changed", SVGPaletteUndoAction,
                new object[] { undoImagePaletteDictionary, undoGlyphPaletteDictionary }, null);

            // Must run before the copy below, because it rebuilds ImagePalettes and GlyphPalettes
            // from each state's ElementsColor.
            FilterColors();
            if (imageCore != null) {
                imageCore.SvgPalettes.Clear();
                imageCore.SvgPalettes.Clone(this.ImagePalettes);
            }
            if (glyphCore != null) {
                glyphCore.SvgPalettes.Clear();
                glyphCore.SvgPalettes.Clone(this.GlyphPalettes);
            }
            // The changed palettes alter the rendered element, so it is re-optimized and its
            // scaled info is regenerated for each listed factor.
            new SkinEditor.Common.SolidImageOptimizer(skinElement, skinElement.Info).Optimize();
            foreach (var factor in SkinEditor.Common.SolidImageOptimizer.ScaledFactorsToGenerateHDPIImages)
            {
                skinElement.GenerateAndReplaceOwnScaledInfo(factor, true);
            }
            Messenger.Default.Send("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>(true));
            // A full preview refresh happens only when the setting asks for it; the preview images
            // are refreshed on every save.
            if(SettingService.InstantPreviewRefresh)
                Messenger.Default.Send("RefreshPreview", this.GetParentViewModel<SkinItemViewModel>(true));
            Messenger.Default.Send("RefreshPreviewImages", this.GetParentViewModel<SkinItemViewModel>(true));
            isPalettesChanged = false;
        }

        /// <summary>
        /// Rebuilds each state's image palette from the entries marked IsImageColor and its glyph
        /// palette from the rest. Every kept entry is cloned, so the palettes do not share color
        /// objects with ElementsColor.
        /// </summary>
        private void FilterColors() {
            var vms = this.DocumentManagerService.Documents.Select(x => x.Content as ItemStateLightnessViewModel);
            foreach(var vm in vms) {
                vm.ImagePalette.Colors.Clear();
                foreach(var item in vm.ElementsColor) {
                    var sc = item.Value;
                    var e = item.Key;
                    if (!sc.IsImageColor) continue;;
                    // An entry is dropped only when all of these hold: opacity of at least 1,
                    // rotation 90, tone delta 0, UseToneDelta set, SkinColorId equal to the
                    // element's StyleName, and either a non-empty SkinColorId or an empty Value.
                    // So an id "A" matching style "A" is dropped, while an empty id with a
                    // non-empty Value is kept.
                    if (!(sc.Opacity < 1) && sc.RotationAngle == 90 && sc.ToneDelta == 0 && sc.UseToneDelta && sc.SkinColorId == e.StyleName)
                    {
                        if (!string.IsNullOrEmpty(sc.SkinColorId)) continue;
                        if(sc.Value.IsEmpty) continue;
                    }
                    vm.ImagePalette.Colors.Add(sc.Clone());
                }
                vm.GlyphPalette.Colors.Clear();
                foreach(var item in vm.ElementsColor) {
                    var sc = item.Value;
                    var e = item.Key;
                    if(sc.IsImageColor) continue;
                    if(!(sc.Opacity < 1) && sc.RotationAngle == 90 && sc.ToneDelta == 0 && sc.UseToneDelta && sc.SkinColorId == e.StyleName) {
                        if(!string.IsNullOrEmpty(sc.SkinColorId)) continue;
                        if(sc.Value.IsEmpty) continue;
                    }
                    vm.GlyphPalette.Colors.Add(sc.Clone());
                }
            }
        }
        /// <summary>
        /// Works from the element's ActualInfo, so it does not need this editor to be open. It
        /// captures the current palettes before restoring the stored ones and returns them, so the
        /// next undo or redo swaps the two sets back.
        /// </summary>
        static object SVGPaletteUndoAction(object ownerKey, object undoRedoValue, object[] parameters) {
            var skinElement = ownerKey as SkinElement;
            var currentImageCore = skinElement.ActualInfo.Image;
            var currentGlyphCore = skinElement.ActualInfo.Glyph;
            var currentImagePaletteDictionary = new SvgPaletteDictionary();
            currentImageCore.Do(x => { currentImagePaletteDictionary.Clone(x.SvgPalettes); });
            var currentGlyphPaletteDictionary = new SvgPaletteDictionary();
            currentGlyphCore.Do(x => { currentGlyphPaletteDictionary.Clone(x.SvgPalettes); });

            var undoImagePaletteDictionary = ((object[])undoRedoValue)[0] as SvgPaletteDictionary;
            var undoGlyphPaletteDictionary = ((object[])undoRedoValue)[1] as SvgPaletteDictionary;
            if (currentImageCore != null)
            {
                currentImageCore.SvgPalettes.Clear();
                currentImageCore.SvgPalettes.Clone(undoImagePaletteDictionary);
            }
            if (currentGlyphCore != null)
            {
                currentGlyphCore.SvgPalettes.Clear();
                currentGlyphCore.SvgPalettes.Clone(undoGlyphPaletteDictionary);
            }
            return new object[] { currentImagePaletteDictionary, currentGlyphPaletteDictionary };
        }
        /// <summary>
        /// Copies ToneDelta and UseToneDelta from the active tab's colors onto same-named colors in
        /// every other tab. A name missing in a target palette is skipped, because Do ignores a
        /// null lookup.
        /// </summary>
        public void ApplyForAllStates()
        {
            ItemStateLightnessViewModel active = this.DocumentManagerService.ActiveDocument.Get(x => x.Content as ItemStateLightnessViewModel);
            var otherStates = this.DocumentManagerService.Documents.Where(x => x != this.DocumentManagerService.ActiveDocument).Select(x => x.Content as ItemStateLightnessViewModel);
            foreach (ItemStateLightnessViewModel state in otherStates)
            {
                foreach (var color in active.ImagePalette.Colors)
                    state.ImagePalette[color.Name].Do(x => { x.ToneDelta = color.ToneDelta; }).Do(x => { x.UseToneDelta = color.UseToneDelta; });
                foreach (var color in active.GlyphPalette.Colors)
                    state.GlyphPalette[color.Name].Do(x => { x.ToneDelta = color.ToneDelta; }).Do(x => { x.UseToneDelta = color.UseToneDelta; });
                // Clears the cached state colors and re-runs the palette-change handlers, then
                // rebuilds ElementsColor, so each target tab reflects the copied values.
                state.StatePalette.Colors.Clear();
                state.OnImagePaletteChanged();
                state.OnGlyphPaletteChanged();
                state.ElementsColor.Clear();
                state.UpdateElementsColor();
            }
        }
        protected ISkinMessageBoxService MessageBoxService { get { return this.GetService<ISkinMessageBoxService>(); } }
        /// <summary>
        /// Yes saves and lets the tab close, Cancel stops the close, and any other answer closes
        /// and drops the working copies.
        /// </summary>
        void IDocumentContent.OnClose(CancelEventArgs e) {
            if(isPalettesChanged) {
                DialogResult res = MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxSaveChanges), "SVG Element Palette"), null);
                switch(res) {
                    case DialogResult.Yes:
                        Save();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }
        void IDocumentContent.OnDestroy() {
            // A new delegate with the same target and method is equal to the one added in Load, so
            // this removes that subscription.
            ImagePalettes.Changed -= new CollectionChangedEventHandler<SvgPalette>(SvgPaletteChanged);
            GlyphPalettes.Changed -= new CollectionChangedEventHandler<SvgPalette>(SvgPaletteChanged);
        }
    }
}
