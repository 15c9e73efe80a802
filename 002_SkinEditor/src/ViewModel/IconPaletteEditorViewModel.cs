/*
 * Edits the per-state SVG icon palettes of a skin element through a working copy, then commits
 * them with undo support. The constructor clones the given dictionary into Palettes and builds the
 * state list. Load then opens one IconStatePaletteEditorViewModel tab per state, adding empty
 * palettes for missing states, and hands each child its state's palette and the Normal one.
 * Children edit Palettes in place, and CanSave compares that copy with the original. Save copies
 * the copy back and messages the parent to refresh undo/redo and the preview; closing with unsaved
 * changes asks first.
 */
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using SkinEditor.Services;
using System.Windows.Forms;
using System.ComponentModel;
using SkinEditor.Localization;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace SkinEditor.ViewModel {
    public class IconPaletteEditorViewModel : ISupportParentViewModel, IDocumentContent {
        public static string SelectedDisableStateName = "SelectedDisabled";
        public static string SelectedDisableStateTitle = "Selected Disabled";

        /// <summary>
        /// Element names, matched ignoring case, that get the extra SelectedDisabled state, but
        /// only when the element's skin belongs to the Ribbon product.
        /// </summary>
        string[] elements = new string[] { "LargeButton", "LargeSplitButton", "Button", "SplitButton" };
        public IconPaletteEditorViewModel(SkinElement element, SvgPaletteDictionary palettes, Func<Skin> getCommonSkin) {
            {
                palettesCore = palettes;
                SvgBitmap = new SvgBitmap(Properties.Resources.Clear);
                States = new List<string>();
                States.AddRange(Enum.GetNames(typeof(DevExpress.Utils.Drawing.ObjectState)));
                string elementName = MayBe.Get(element, x => x.ElementName);
                if(!string.IsNullOrEmpty(elementName) && Array.Exists(elements, x => string.Equals(x, elementName, StringComparison.OrdinalIgnoreCase))) {
                    if(element.Owner.ProductId == SkinProductId.Ribbon)
                        States.Add(SelectedDisableStateName);
                }
            }
            // Palettes is a clone, so edits do not reach palettesCore, the caller's dictionary,
            // until Save copies them back.
            Palettes = new SvgPaletteDictionary();
            Palettes.Clone(palettesCore);
            getCommonSkinCore = getCommonSkin;
        }
        #region IDocumentContent
        void IDocumentContent.OnClose(CancelEventArgs e) {
            // Yes saves before closing, Cancel sets e.Cancel to keep the document open, and No
            // closes and drops the working copy.
            if(CanSave()) {
                var result = MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxSaveChanges), "icon palette"), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No), SkinEditorLocalizer.GetString(SkinEditorStringId.Cancel), true);
                if(result == System.Windows.Forms.DialogResult.Cancel) {
                    e.Cancel = true;
                    return;
                }
                if(result == System.Windows.Forms.DialogResult.Yes) {
                    Save();
                }
            }
        }
        void IDocumentContent.OnDestroy() {
        }
        #endregion
        SvgPaletteDictionary palettesCore;
        Func<Skin> getCommonSkinCore;
        #region Properties
        public IDocumentOwner DocumentOwner { get; set; }
        public virtual SvgPaletteDictionary Palettes { get; set; }
        public object ParentViewModel { get; set; }
        public virtual SvgPalette SkinPalette { get; set; }
        public virtual List<string> States { get; set; }
        public virtual SvgBitmap SvgBitmap { get; set; }
        public object Title { get { return "SVG ICONS"; } }
        #endregion
        #region Commands
        #endregion
        #region Methods
        void UpdatePalettes() {
            // Runs before Save copies the working palettes into palettesCore. It drops colors
            // whose value is a known, named system color with a name starting with "@". It walks
            // backwards so that each Remove does not shift indices that have not been visited yet.
            foreach(var paletteKey in Palettes) {
                for(int i = paletteKey.Value.Colors.Count - 1; i > -1; i--) {
                    var color = paletteKey.Value.Colors[i];
                    if(color.Value.IsKnownColor && color.Value.IsSystemColor && color.Value.IsNamedColor && color.Value.Name.StartsWith("@"))
                        paletteKey.Value.Colors.Remove(color);
                }
            }
        }
        #region services
        IDocumentManagerService DocumentManagerService { get { return this.GetService<IDocumentManagerService>("TabPane"); } }
        #endregion
        protected bool CanSave() {
            // The counts differ when Load has added placeholder palettes for states that
            // palettesCore lacked. Each state then counts as changed in any of these cases: an
            // existing palette was emptied; a palette with colors is new or differs; its opacity
            // settings differ from the original; or it uses default opacity or an opacity below 1.
            if(palettesCore.Count != Palettes.Count) {
                foreach(var state in States) {
                    if(palettesCore[state] != null && Palettes[state].Colors.Count == 0)
                        return true;
                    if(Palettes[state].Colors.Count > 0) {
                        if(palettesCore[state] == null || palettesCore[state] != Palettes[state])
                            return true;
                    }
                    SvgPalette commonPalette = palettesCore[state];
                    if(commonPalette != null) {
                        if(Palettes[state].UseDefaultOpacity != commonPalette.UseDefaultOpacity || Palettes[state].Opacity != commonPalette.Opacity) {
                            return true;
                        }
                    }
                    if(Palettes[state].UseDefaultOpacity || Palettes[state].Opacity < 1)
                        return true;

                }
            }
            else {
                //some palettes were changed 
                foreach(var key in palettesCore) {
                    if(key.Value != Palettes[key.Key])
                        return true;
                }
            }
            return false;
        }
        protected ISkinMessageBoxService MessageBoxService { get { return this.GetService<ISkinMessageBoxService>(); } }
        protected IUndoManager UndoManagerService { get { return this.GetService<IUndoManager>(); } }

        internal void RaiseCanExecute() {
            this.RaiseCanExecuteChanged(e => e.Save());
        }
        /// <summary>
        /// Undo/redo callback. parameters[0] is the dictionary being restored; it is snapshotted,
        /// refilled in place from undoRedoValue, and the snapshot is returned so the next call can
        /// swap back.
        /// </summary>
        internal static object UndoPaletteAction(object ownerKey, object undoRedoValue, object[] parameters) {
            SvgPaletteDictionary target = (SvgPaletteDictionary)parameters[0];
            SvgPaletteDictionary targetClone = new SvgPaletteDictionary();
            targetClone.Clone(target);
            SvgPaletteDictionary valueClone = (SvgPaletteDictionary)undoRedoValue;

            target.Clear();
            target.Clone(valueClone);
            return targetClone;
        }

        /// <summary>
        /// Resets every open state editor except the one for the Normal state.
        /// </summary>
        public virtual void UpdatePalettesWithoutNormalState() {
            foreach(IDocument doc in DocumentManagerService.Documents) {
                var vm = doc.Content as IconStatePaletteEditorViewModel;
                if(!vm.IsNormalStatePalette)
                    vm.Reset();
            }
        }

        /// <summary>
        /// Replaces every other state's colors with fresh SvgColor copies of the active tab's
        /// colors, then clears and rebuilds each preview. RaiseCanExecute refreshes Save, since the
        /// working copy has now changed.
        /// </summary>
        public virtual void ApplyForAllStates() {
            var activeDocument = DocumentManagerService.ActiveDocument;
            var vm = activeDocument.Content as IconStatePaletteEditorViewModel;
            foreach(IDocument doc in DocumentManagerService.Documents) {
                var child = doc.Content as IconStatePaletteEditorViewModel;
                if(child != vm) {
                    child.Palette.Colors.Clear();
                    foreach(SvgColor color in vm.Palette.Colors) {
                        SvgColor copyColor = new SvgColor(color.Name, color.Value, color.SkinColorId);
                        child.Palette.Colors.Add(copyColor);
                    }
                    child.PreviewPalette.Colors.Clear();
                    child.UpdateColors();
                }
            }
            RaiseCanExecute();
        }

        public void Load() {
            SvgPalette palette = null;
            foreach(string state in States) {
                var vm = ViewModelSource.Create(() => new IconStatePaletteEditorViewModel(state));
                // Missing states get an empty palette under key -1 that can reach the common skin,
                // so every tab edits an entry that lives inside Palettes.
                SvgPalette statePalette = Palettes[state];
                if(statePalette == null) {
                    statePalette = new SvgPalette();
                    statePalette.GetCommonSkin = getCommonSkinCore;
                    Palettes.Add(new SvgPaletteKey(-1, state), statePalette);
                }
                if(state == "Normal")
                    palette = statePalette;
                // The Normal palette is only known once its state has been reached in the loop.
                // Any state listed before Normal is given a null NormalPalette.
                vm.NormalPalette = palette;
                vm.Palette = statePalette;
                vm.SetParentViewModel(this);


                IDocument document = DocumentManagerService.CreateDocument("IconStateView", vm);
                document.Show();
            }
            DocumentManagerService.ActiveDocument = DocumentManagerService.Documents.FirstOrDefault();
        }
        public virtual void Save() {
            // Snapshot the original palettes before clearing them, so the undo step can restore
            // them. palettesCore is cleared and refilled, never replaced, so the dictionary the
            // caller passed in receives the saved palettes.
            SvgPaletteDictionary target = new SvgPaletteDictionary();
            target.Clone(palettesCore);
            palettesCore.Clear();
            UpdatePalettes();
            palettesCore.Clone(Palettes);
            UndoManagerService.AddToUndoStack(MayBe.Get(this.GetParentViewModel<SkinItemNavigationViewModel>().Selection, x => MayBe.Get(x.FocusedItem, r => (object)r.Item)), "Icon Palette Changed", UndoPaletteAction, target, palettesCore);
            Messenger.Default.Send<string>("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>(true));
            // Save's CanExecute depends on CanSave, which now finds the two dictionaries equal, so
            // the command state is refreshed.
            RaiseCanExecute();
            Messenger.Default.Send<string>("RefreshPreview", this.GetParentViewModel<SkinItemViewModel>(true));
        }
        /// <summary>
        /// Saves only when CanSave detects a difference, so an unchanged editor adds no undo entry.
        /// </summary>
        public void SaveIfNeed() {
            if(CanSave())
                Save();
        }

        #endregion
    }
}
