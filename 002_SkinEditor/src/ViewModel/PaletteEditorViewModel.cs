/*
 * Edits the SVG color palettes of one skin element's image and glyph, with one tab per visual
 * state. The constructor gathers working palette dictionaries from the element, and Load opens one
 * ItemStatePaletteViewModel document per state name, each bound to the palette at its index. Save
 * records an undo snapshot and filters each tab's colors. It then replaces the element's palettes
 * with the working dictionaries, rebuilds optimized and scaled images, and messages the parent
 * item view model. Undo goes through a static callback that swaps a stored snapshot with the
 * element's current palettes.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using SkinEditor.Common;
using SkinEditor.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace SkinEditor.ViewModel {
    public class PaletteEditorViewModel : IDocumentContent, ISupportParentViewModel {
        /// <summary>
        /// The element's live image and glyph; either may be null, so every use goes through the
        /// null-tolerant Do/Get extensions or an explicit null check.
        /// </summary>
        SkinImage imageCore, glyphCore;
        SkinElement skinElement;
        /// <summary>
        /// Set only by the dictionaries' Changed events and cleared by Save; OnClose reads it to
        /// decide whether to ask about saving.
        /// </summary>
        bool isPalettesChanged;

        /// <summary>
        /// Index of the tab that Load activates; it must be below the number of states, or
        /// ElementAt throws (including when there are no states).
        /// </summary>
        internal int SelectedStatesIndex = 0;

        public PaletteEditorViewModel(SkinElement skinElement, SkinImage image, SkinGlyph glyph, SvgPalette skinPalette) {
            this.skinElement = skinElement;
            this.imageCore = image;
            this.glyphCore = glyph;
            // SVG images are loaded before SvgImages is read below.
            imageCore.Do(x => x.LoadSvgImages());
            glyphCore.Do(x => x.LoadSvgImages());
            ImageSvgBitmaps = image.Get(x => x.SvgImages.Clone());
            GlyphSvgBitmaps = glyph.Get(x => x.SvgImages.Clone());
            // Takes state names from whichever part has more images: glyph count 5 and image count
            // 3 gives 5 names from the glyph; equal counts use the image, and a null glyph counts
            // as 0.
            States = (glyph.Get(x => x.ImageCount) > image.Get(x => x.ImageCount)) ? glyph.Get(x => SkinEditor.Common.ImageAndGlyphHelper.GetImageOrGlyphStateNames(skinElement, SettingService, x.ImageCount)) : image.Get(x => SkinEditor.Common.ImageAndGlyphHelper.GetImageOrGlyphStateNames(skinElement, SettingService, x.ImageCount));
            // Working dictionaries the tabs edit; the element's own palettes change only when Save
            // writes these back.
            ImagePalettes = new SvgPaletteDictionary();
            GlyphPalettes = new SvgPaletteDictionary();
            image.Do(x => ImagePalettes.Clone(x.SvgPalettes));
            glyph.Do(x => GlyphPalettes.Clone(x.SvgPalettes));
            SkinPalette = skinPalette;
        }
        /// <summary>
        /// Subscribed at the end of Load, after the loop, so palettes added during Load do not mark
        /// the editor as changed.
        /// </summary>
        void SvgPaletteChanged(object sender, CollectionChangedEventArgs<SvgPalette> e) {
            isPalettesChanged = true;
        }
        /// <summary>
        /// CanSave and CanApplyForAllStates follow the POCO CanX convention, enabling the generated
        /// commands only while Editable is true.
        /// </summary>
        protected bool CanSave() { return Editable; }
        protected bool CanApplyForAllStates() { return Editable; }

        public virtual SvgImageDictionary ImageSvgBitmaps { get; set; }
        public virtual SvgImageDictionary GlyphSvgBitmaps { get; set; }
        public virtual IEnumerable<string> States { get; set; }
        public virtual SvgPaletteDictionary ImagePalettes { get; set; }
        public virtual SvgPaletteDictionary GlyphPalettes { get; set; }
        public virtual SvgPalette SkinPalette { get; set; }
        public virtual object ParentViewModel { get; set; }
        public virtual bool Editable { get; set; }
        /// <summary>
        /// Called by the POCO proxy when ParentViewModel changes; an image-view parent passes on
        /// its Editable flag, any other parent makes this editable, and null leaves the flag as it
        /// was.
        /// </summary>
        protected void OnParentViewModelChanged() {
            if(ParentViewModel == null) return;
            if(ParentViewModel is SkinElementImageViewModel) {
                Editable = (ParentViewModel as SkinElementImageViewModel).Editable;
            } else Editable = true;
        }

        /// <summary>
        /// Needs States, SkinPalette and the TabPane document service to be available before it is
        /// called.
        /// </summary>
        public void Load() {
            int index = 0;
            foreach (var item in States) {
                var imageStateViewModel = ViewModelSource.Create(() => new ItemStatePaletteViewModel(item));
                imageStateViewModel.SkinPalette = SkinPalette;
                imageStateViewModel.Index = index;
                // Palettes are matched to states by position, so state i edits the palette at key
                // index i in each dictionary.
                imageStateViewModel.ImagePalette = GetSvgImagePalette(index);
                imageStateViewModel.GlyphPalette = GetSvgGlyphPalette(index);
                imageStateViewModel.SetParentViewModel(this);
                var doc = DocumentManagerService.CreateDocument("ImageStateView", imageStateViewModel);
                doc.Show();
                index++;
            }

            // Activated only after every tab has been created and shown.
            DocumentManagerService.ActiveDocument = DocumentManagerService.Documents.ElementAt(SelectedStatesIndex);

            ImagePalettes.Changed += SvgPaletteChanged;
            GlyphPalettes.Changed += SvgPaletteChanged;
        }
        /// <summary>
        /// A missing palette for the index is added as an empty palette with an empty name, so
        /// every state tab has an image and a glyph palette that Save will write back.
        /// </summary>
        SvgPalette GetSvgGlyphPalette(int index) {
            var palette = GlyphPalettes[index];
            if(palette == null) {
                palette = new SvgPalette();
                GlyphPalettes.Add(new SvgPaletteKey(index, ""), palette);
            }
            return palette;
        }
        SvgPalette GetSvgImagePalette(int index) {
            var palette = ImagePalettes[index];
            if(palette == null) {
                palette = new SvgPalette();
                ImagePalettes.Add(new SvgPaletteKey(index, ""), palette);
            }
            return palette;
        }

        IDocumentManagerService DocumentManagerService { get { return this.GetService<IDocumentManagerService>("TabPane"); } }
        SkinEditor.Services.ISkinEditorSettingService SettingService
        {
            get { return this.GetService<SkinEditor.Services.ISkinEditorSettingService>(); }
        }
        SkinEditor.Services.IUndoManager UndoManagerService
        {
            get { return this.GetService<SkinEditor.Services.IUndoManager>(); }
        }


        IDocumentOwner IDocumentContent.DocumentOwner { get; set; }
        object IDocumentContent.Title { get { return string.Empty; } }

        public virtual void Save() {
            // The snapshot must be taken before the element's palettes are cleared below; the undo
            // callback receives it as undoRedoValue, with the image dictionary at position 0 and
            // the glyph dictionary at 1.
            SvgPaletteDictionary undoImagePaletteDictionary = new SvgPaletteDictionary();
            imageCore.Do(x => undoImagePaletteDictionary.Clone(x.SvgPalettes));
            SvgPaletteDictionary undoGlyphPaletteDictionary = new SvgPaletteDictionary();
            glyphCore.Do(x => undoGlyphPaletteDictionary.Clone(x.SvgPalettes));
            UndoManagerService.AddToUndoStack(skinElement, "SVG Element Palette Changed", SVGPaletteUndoAction, new object[] { undoImagePaletteDictionary, undoGlyphPaletteDictionary }, null);
            
            // Rebuilds each tab's palettes from its collected element colors before the working
            // dictionaries are written to the element.
            FilterColors();

            if (imageCore != null)
            {
                imageCore.SvgPalettes.Clear();
                imageCore.SvgPalettes.Clone(ImagePalettes);
            }
            if (glyphCore != null)
            {
                glyphCore.SvgPalettes.Clear();
                glyphCore.SvgPalettes.Clone(GlyphPalettes);
            }

            // Runs after the palettes are replaced, so the optimizer and the regenerated scaled
            // info see the new colors.
            new SolidImageOptimizer(skinElement, skinElement.Info).Optimize();

            foreach (float scal in SolidImageOptimizer.ScaledFactorsToGenerateHDPIImages)
            {
                skinElement.GenerateAndReplaceOwnScaledInfo(scal, true);
            }

            Messenger.Default.Send("UpdateUndoRedo", DevExpress.Mvvm.POCO.GetParentViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this, true));
            if (SettingService.InstantPreviewRefresh)
            {
                Messenger.Default.Send("RefreshPreview", DevExpress.Mvvm.POCO.GetParentViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this, true));
            }
            Messenger.Default.Send("RefreshPreviewImages", DevExpress.Mvvm.POCO.GetParentViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this, true));
            // Cleared last, so closing after a successful save does not prompt again.
            isPalettesChanged = false;
        }
        /// <summary>
        /// For every tab, sorts ElementsColor into the image or glyph palette by IsImageColor and
        /// adds a clone of each color. A color is left out when all its settings are at their
        /// defaults: opacity at least 1, rotation 90, tone delta 0 with UseToneDelta on, and
        /// SkinColorId equal to the element's StyleName. That id must also be non-empty, or else
        /// the color value must be empty. Example: id "A" matching style "A" at opacity 1 is
        /// dropped, but the same color at opacity 0.5 is kept.
        /// </summary>
        private void FilterColors() {
            IEnumerable<ItemStatePaletteViewModel> states = DocumentManagerService.Documents.Select(x => x.Content as ItemStatePaletteViewModel);
            foreach (ItemStatePaletteViewModel state in states) {
                state.ImagePalette.Colors.Clear();
                foreach (var item in state.ElementsColor) {
                    var skinColor = item.Value;
                    var element = item.Key;
                    if(skinColor.IsImageColor) {
                        if(skinColor.Opacity >= 1 && skinColor.RotationAngle == 90 && skinColor.ToneDelta == 0 && skinColor.UseToneDelta && skinColor.SkinColorId == element.StyleName) {
                            if(!string.IsNullOrEmpty(skinColor.SkinColorId))
                                continue;
                            else if(skinColor.Value.IsEmpty)
                                continue;
                        }
                        state.ImagePalette.Colors.Add(skinColor.Clone());
                    }
                }
                state.GlyphPalette.Colors.Clear();
                foreach (var item in state.ElementsColor) {
                    var skinColor = item.Value;
                    var element = item.Key;
                    if(!skinColor.IsImageColor) {
                        if(skinColor.Opacity >= 1 && skinColor.RotationAngle == 90 && skinColor.ToneDelta == 0 && skinColor.UseToneDelta && skinColor.SkinColorId == element.StyleName) {
                            if(!string.IsNullOrEmpty(skinColor.SkinColorId))
                                continue;
                            else if(skinColor.Value.IsEmpty)
                                continue;
                        }
                        state.GlyphPalette.Colors.Add(skinColor.Clone());
                    }
                }
            }
        }

        /// <summary>
        /// Static undo/redo callback keyed by the skin element; it reads the image and glyph from
        /// ActualInfo rather than from any editor instance.
        /// </summary>
        static object SVGPaletteUndoAction(object ownerKey, object undoRedoValue, object[] parameters) {
            SkinElement skinElement = ownerKey as SkinElement;
            SkinImage undoImage = skinElement.ActualInfo.Image;
            SkinImage undoGlyph = skinElement.ActualInfo.Glyph;
            SvgPaletteDictionary undoImagePaletteDictionary = new SvgPaletteDictionary();
            // Captures the element's current palettes before overwriting them.
            undoImage.Do(x => undoImagePaletteDictionary.Clone(x.SvgPalettes));
            SvgPaletteDictionary undoGlyphPaletteDictionary = new SvgPaletteDictionary();
            undoGlyph.Do(x => undoGlyphPaletteDictionary.Clone(x.SvgPalettes));

            SvgPaletteDictionary imagePaletteDictionary = ((object[])undoRedoValue)[0] as SvgPaletteDictionary;
            SvgPaletteDictionary glyphPaletteDictionary = ((object[])undoRedoValue)[1] as SvgPaletteDictionary;
            if (undoImage != null)
            {
                undoImage.SvgPalettes.Clear();
                undoImage.SvgPalettes.Clone(imagePaletteDictionary);
            }
            if (undoGlyph != null)
            {
                undoGlyph.SvgPalettes.Clear();
                undoGlyph.SvgPalettes.Clone(glyphPaletteDictionary);
            }
            // Returns the replaced palettes in the same two-item layout it received, so the result
            // can be passed back to this callback to reverse the step.
            return new object[] { undoImagePaletteDictionary, undoGlyphPaletteDictionary };
        }

        /// <summary>
        /// Copies the active tab's image and glyph colors into every other tab. Only name, value,
        /// skin color id and opacity go into each new SvgColor. Each target then has its state
        /// palette cleared, raises its palette-changed notifications, rebuilds ElementsColor from
        /// the new palettes and takes the active tab's image and glyph opacity.
        /// </summary>
        public void ApplyForAllStates() {
            var activeState = DocumentManagerService.ActiveDocument.Get(x => x.Content) as ItemStatePaletteViewModel;
            var states = DocumentManagerService.Documents.Where(x => x != DocumentManagerService.ActiveDocument).Select(x => x.Content as ItemStatePaletteViewModel);
            foreach (ItemStatePaletteViewModel state in states) {
                state.ImagePalette.Colors.Clear();
                foreach (SvgColor item in activeState.ImagePalette.Colors) {
                    state.ImagePalette.Colors.Add(new SvgColor(item.Name, item.Value, item.SkinColorId, item.Opacity));
                }
                state.GlyphPalette.Colors.Clear();
                foreach (SvgColor item in activeState.GlyphPalette.Colors) {
                    state.GlyphPalette.Colors.Add(new SvgColor(item.Name, item.Value, item.SkinColorId, item.Opacity));
                }
                state.StatePalette.Colors.Clear();
                state.OnImagePaletteChanged();
                state.OnGlyphPaletteChanged();
                state.ElementsColor.Clear();
                state.UpdateElementsColor();
                state.ImageOpacity = activeState.ImageOpacity;
                state.GlyphOpacity = activeState.GlyphOpacity;
            }
        }
        protected ISkinMessageBoxService MessageBoxService { get { return this.GetService<ISkinMessageBoxService>(); } }
        
        /// <summary>
        /// Cancel keeps the document open and Yes saves before closing; any other answer closes
        /// without saving. No prompt appears when no dictionary change was recorded.
        /// </summary>
        void IDocumentContent.OnClose(CancelEventArgs e) {
            if(isPalettesChanged) {
                var result = MessageBoxService.Show(string.Format(SkinEditor.Localization.SkinEditorLocalizer.GetString(SkinEditor.Localization.SkinEditorStringId.MessageBoxSaveChanges), "SVG Element Palette"), null);
                switch (result) {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    case DialogResult.Yes:
                        Save();
                        break;
                }
            }
        }
        /// <summary>
        /// Removes the handlers added in Load.
        /// </summary>
        void IDocumentContent.OnDestroy() {
            ImagePalettes.Changed -= SvgPaletteChanged;
            GlyphPalettes.Changed -= SvgPaletteChanged;
        }
    }
}
