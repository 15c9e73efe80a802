/*
 * Edits a skin's SVG palettes on working copies: once a parent view model is attached, the default
 * palette and each custom palette are cloned into Palettes, and color edits, reordering and
 * palette clone, rename or remove act on those clones. Save pushes the skin's current palettes
 * onto the undo stack, copies the working set back through the same routine undo and redo use,
 * activates the selected custom palette and notifies the parent view model via the messenger.
 * Switching palettes compares the working set with the skin and offers to save first. Under
 * DevExpress POCO conventions the public virtual methods become commands gated by the Can methods.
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
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using SkinEditor.Common;
using SkinEditor.Export;
using SkinEditor.Localization;
using SkinEditor.Services;
using SkinEditor.View.PaletteEditors;


namespace SkinEditor.ViewModel {
    public class CommonSkinPaletteEditorViewModel : ISupportParentViewModel, IDocumentContent {
        /// <summary>
        /// Working copies edited by the view; the default palette is stored under index 0 and
        /// custom palettes are numbered from index 1 on.
        /// </summary>
        SvgPaletteDictionary palettesCore;
        BindingList<SvgPaletteKey> svgPaletteKeysCore;
        protected Skin commonSkinCore;
        /// <summary>
        /// Nesting counter: while it is above zero, a palette switch that finds unsaved changes
        /// saves them without asking.
        /// </summary>
        int askSaveLocker;
        SvgPaletteKey selectedSvgPaletteKey;

        public CommonSkinPaletteEditorViewModel(Skin commonSkin) {
            commonSkinCore = commonSkin;
            palettesCore = new SvgPaletteDictionary();
        }

        /// <summary>
        /// Acts only for Tab inside the color pick editor: the key is marked handled and suppressed
        /// so it goes no further, PostEditorTrigger is flipped for the view, then a new color is
        /// appended.
        /// </summary>
        void AddNextColor(SpecialKeyEventArgs ea) {
            if(!ea.OnColorPickEdit)
                return;
            ea.Handled = true;
            ea.SuppressKeyPress = true;
            PostEditorTrigger = !PostEditorTrigger;
            AddColor();
        }

        /// <summary>
        /// Undo/redo callback that replaces the skin's palettes with the given dictionary and
        /// returns a snapshot of what was there, so the undo manager can swap the two states back
        /// and forth; Save also calls it directly to apply the working set. Default palette colors
        /// are replaced in place with clones, while custom palettes are rebuilt from clones under
        /// fresh keys, so later edits to the source dictionary do not reach the skin.
        /// </summary>
        static object CommonPaletteUndoAction(object ownerKey, object undoRedoValue, object[] parameters) {
            Skin skin = ownerKey as Skin;
            SvgPaletteDictionary undoRedoPalettes = CreateUndoPalettes(skin);
            SvgPaletteDictionary palettes = undoRedoValue as SvgPaletteDictionary;
            SvgPalette defaultPalette = skin.SvgPalettes[Skin.DefaultSkinPaletteName];
            defaultPalette.Colors.Clear();
            BindingList<SvgColor> palleteColors = palettes[Skin.DefaultSkinPaletteName].Colors;
            foreach(SvgColor color in palleteColors) defaultPalette.Colors.Add(color.Clone());
            skin.CustomSvgPalettes.Clear();
            foreach(var pair in palettes) {
                if(pair.Key.Name != Skin.DefaultSkinPaletteName) {
                    SvgPaletteKey key = new SvgPaletteKey(pair.Key.Index, pair.Key.Name);
                    skin.CustomSvgPalettes.Add(key, pair.Value.Clone());
                }
            }
            // Clears the active custom palette; Save sets it again afterwards for the selected
            // key.
            skin.SvgPalettes[Skin.DefaultSkinPaletteName].SetCustomPalette(null, false);
            // Scaled images are regenerated only when the applied default palette compares unequal
            // to the snapshot taken before the replacement.
            if(palettes[Skin.DefaultSkinPaletteName] != undoRedoPalettes[Skin.DefaultSkinPaletteName]) KillAndRepaintHDPIImages(skin.Container);
            return undoRedoPalettes;
        }

        /// <summary>
        /// Refreshes scaled image info for each element, in every skin of the container, that
        /// carries an SVG image or an SVG glyph.
        /// </summary>
        static void KillAndRepaintHDPIImages(SkinContainer container) {
            foreach(Skin skin in container.GetSkins()) {
                foreach(SkinElement element in skin.GetElements()) {
                    foreach(float scaleFactor in SolidImageOptimizer.ScaledFactorsToGenerateHDPIImages) {
                        // && binds tighter than ||, so this reads (has an image and that image is
                        // SVG) or (has a glyph and that glyph is SVG).
                        if(element.HasImage && element.Image.HasSvgImage || element.Glyph != null && element.Glyph.HasSvgImage)
                            ImageAndGlyphHelper.UpdateScaledInfoTotal(element);
                    }
                }
            }
        }

        /// <summary>
        /// Snapshot of the skin's current palettes as clones: the default palette under index 0
        /// plus each custom palette under a copy of its key.
        /// </summary>
        static SvgPaletteDictionary CreateUndoPalettes(Skin skin) {
            SvgPaletteDictionary undoRedoPalettes = new SvgPaletteDictionary();
            undoRedoPalettes.Add(new SvgPaletteKey(0, Skin.DefaultSkinPaletteName), skin.SvgPalettes[Skin.DefaultSkinPaletteName].Clone());
            foreach(var pair in skin.CustomSvgPalettes) undoRedoPalettes.Add(new SvgPaletteKey(pair.Key.Index, pair.Key.Name), pair.Value.Clone());
            return undoRedoPalettes;
        }

        /// <summary>
        /// The target index is taken before the source is removed, so dropping lower lands after
        /// the target and dropping higher lands before it: in [A,B,C,D], A onto C gives index 2,
        /// removal leaves [B,C,D], result [B,C,A,D]; D onto B gives [A,D,B,C]. ArrangePalette then
        /// applies the new order to the other palettes.
        /// </summary>
        void DragDropCore(SvgColor source, SvgColor target) {
            int index = PaletteColors.IndexOf(target);
            PaletteColors.Remove(source);
            PaletteColors.Insert(index, source);
            SelectedColor = source;
            PaletteColors.ResetBindings();
            ArrangePalette();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Flips PostEditorTrigger before comparing, then on unsaved changes asks Yes/No/Cancel:
        /// Cancel keeps the document open, Yes saves, No closes and drops the working copies.
        /// </summary>
        void IDocumentContent.OnClose(CancelEventArgs e) {
            PostEditorTrigger = !PostEditorTrigger;
            if(CanSave()) {
                DialogResult result = MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxSaveChanges), "palette"),
                        null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No), SkinEditorLocalizer.GetString(SkinEditorStringId.Cancel), true);
                if(result == DialogResult.Cancel) e.Cancel = true;
                else if(result == DialogResult.Yes)
                    Save();
            }
        }

        void IDocumentContent.OnDestroy() {
        }

        void RemoveColorCore() {
            PaletteColors.Remove(SelectedColor);
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Removes the selected color only when the previous key included Tab, focus is outside the
        /// color pick editor and a color is selected.
        /// </summary>
        void RemoveLastColor(SpecialKeyEventArgs ea) {
            if(LastKeyPressed.HasFlag(Keys.Tab) && !ea.OnColorPickEdit && CanRemoveColor()) {
                RemoveColorCore();
                ea.Handled = true;
                ea.SuppressKeyPress = true;
            }
        }

        internal SvgPaletteDictionary Palettes { get { return palettesCore; } }

        protected bool CanDuplicate() {
            return SelectedColor != null;
        }
        protected bool CanMoveDown() {
            // False when nothing is bound or the selected color is not in the list, and false for
            // the last item, e.g. index 4 of 5 colors.
            return PaletteColors.Get(x => x.Contains(SelectedColor) && x.IndexOf(SelectedColor) < PaletteColors.Get(y => y.Count - 1, 0), false);
        }
        /// <summary>
        /// IndexOf returns -1 for a color not in the list, so both a missing selection and the
        /// first item give false.
        /// </summary>
        protected bool CanMoveUp() {
            return PaletteColors.Get(x => x.IndexOf(SelectedColor) > 0, false);
        }
        protected bool CanRemoveColor() {
            return SelectedColor != null;
        }
        protected bool CanSave() {
            return CanSaveCore();
        }
        public virtual void AddBrush() {
            string colorName = "New Gradient";
            SvgLinearGradient gradient = SvgLinearGradient.Create(SvgCoordinateUnits.ObjectBoundingBox, SvgGradientSpreadMethod.Pad, null, null, null, null);
            gradient.AddElement(SvgGradientStop.Create(new SvgUnit(SvgUnitType.Percentile, 0.0), "#000000", 1));
            gradient.AddElement(SvgGradientStop.Create(new SvgUnit(SvgUnitType.Percentile, 100.0), "#FFFFFF", 1));
            SvgColor color = new SvgColor(colorName, gradient);
            PaletteColors.Add(color);
            SelectedColor = color;
            NewColorAddedTrigger = !NewColorAddedTrigger;
            RaiseCanExecuteChanged();
        }
        public void EditGradient() {
            if(SelectedColor == null) return;
            GradientEditorViewModel vm = ViewModelSource.Create(() => new GradientEditorViewModel(SelectedColor.Gradient));
            vm.SetParentViewModel(this);
            var document = WindowedDialogFormService.CreateDocument("GradientEditor", vm);
            document.DestroyOnClose = true;
            document.Show();
        }

        IDocumentManagerService WindowedDialogFormService {
            get { return this.GetService<IDocumentManagerService>("WindowedDialogFormService"); }
        }
        /// <summary>
        /// Reports whether the working set differs from the skin: a palette count other than the
        /// custom count plus one for the default, a selected palette that is absent or unequal to
        /// the skin's default palette, a default unequal to a clone of the skin's default, or a
        /// custom palette whose key the skin lacks or whose palette compares unequal. The
        /// SelectedSvgPaletteKey setter passes false to skip the selected palette check.
        /// </summary>
        bool CanSaveCore(bool checkSelectedPalette = true) {
            int paletteTotalCount = commonSkinCore.CustomSvgPalettes.Count + 1;
            SvgPalette savedDefaultPalette = commonSkinCore.SvgPalettes[Skin.DefaultSkinPaletteName].Clone();
            if(Palettes.Count != paletteTotalCount) return true;
            if(checkSelectedPalette && SelectedSvgPaletteKey != null) {
                if(!Palettes.ContainsKey(SelectedSvgPaletteKey) || Palettes[SelectedSvgPaletteKey] != commonSkinCore.SvgPalettes[Skin.DefaultSkinPaletteName]) return true;
            }
            foreach(var pair in Palettes) {
                if(pair.Key.Name == Skin.DefaultSkinPaletteName) {
                    if(pair.Value != savedDefaultPalette) return true;
                    continue;
                }
                SvgPalette customPalette = null;
                if(!commonSkinCore.CustomSvgPalettes.TryGetValue(pair.Key, out customPalette) || pair.Value != customPalette) return true;
            }
            return false;
        }

        /// <summary>
        /// POCO hook run when ParentViewModel is set; the working set is built only once a parent
        /// exists. Custom palettes are renumbered 1, 2, 3 in enumeration order, so their working
        /// keys may carry other indices than the skin's, and a missing default palette yields an
        /// empty one.
        /// </summary>
        protected void OnParentViewModelChanged() {
            if(ParentViewModel == null) return;
            SvgPalette defaultPalette = commonSkinCore.SvgPalettes[Skin.DefaultSkinPaletteName].Get(x => x.Clone(), new SvgPalette());
            svgPaletteKeysCore = new BindingList<SvgPaletteKey>();
            svgPaletteKeysCore.Add(new SvgPaletteKey(0, Skin.DefaultSkinPaletteName));
            PaletteColors = defaultPalette.Colors;
            SelectedColor = PaletteColors.FirstOrDefault();
            SvgPaletteKey selected = new SvgPaletteKey(0, Skin.DefaultSkinPaletteName);
            Palettes.Add(selected, defaultPalette);
            int index = 1;
            foreach(var pair in commonSkinCore.CustomSvgPalettes) {
                SvgPaletteKey newKey = new SvgPaletteKey(index, pair.Key.Name);
                Palettes.Add(newKey, pair.Value.Clone());
                svgPaletteKeysCore.Add(newKey);
                index++;
            }
            // When the skin's default palette records a custom palette hash, the working palette
            // whose hash matches is preselected; with no match, the default key stays.
            int? customPaletteHashCode = commonSkinCore.SvgPalettes[Skin.DefaultSkinPaletteName].GetCustomPaletteHashCode();
            if(customPaletteHashCode != null) selected = Palettes.FirstOrDefault(x => x.Value.GetHashCode() == customPaletteHashCode).Get(x => x.Key, null) ?? selected;
            // On the first call the backing field is still null, so this assignment skips the save
            // prompt and only binds PaletteColors to the chosen palette.
            SelectedSvgPaletteKey = selected;
            // PaletteColors may now belong to a custom palette, so a selection taken from the
            // default palette is replaced by that palette's first color.
            if(!PaletteColors.Contains(SelectedColor)) SelectedColor = PaletteColors.FirstOrDefault();
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Clearing LastKeyPressed means the Enter, Enter save shortcut in OnKeyDown must start
        /// over after the selection moves.
        /// </summary>
        protected void OnSelectedColorChanged() {
            LastKeyPressed = Keys.None;
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// An unknown key falls back to the first key in Palettes, which goes through the setter
        /// again and re-enters this handler.
        /// </summary>
        protected void OnSelectedSvgPaletteKeyChanged() {
            if(SelectedSvgPaletteKey == null) return;
            if(Palettes.ContainsKey(SelectedSvgPaletteKey)) PaletteColors = Palettes[SelectedSvgPaletteKey].Colors;
            else SelectedSvgPaletteKey = Palettes.Keys.First();
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Refreshes CanExecute of the generated RemoveColor, MoveUp, MoveDown and Save commands
        /// after a change to selection or content.
        /// </summary>
        protected void RaiseCanExecuteChanged() {
            this.RaiseCanExecuteChanged(x => x.RemoveColor());
            this.RaiseCanExecuteChanged(x => x.MoveUp());
            this.RaiseCanExecuteChanged(x => x.MoveDown());
            this.RaiseCanExecuteChanged(x => x.Save());
        }

        void BeginAskSaveLocker() {
            askSaveLocker++;
        }
        void EndAskSaveLocker() {
            askSaveLocker--;
        }
        bool AllowAskSave {
            get { return askSaveLocker == 0; }
        }
        protected IDialogService DialogService {
            get { return this.GetService<IDialogService>("SkinDialogService"); }
        }
        protected ISkinMessageBoxService MessageBoxService {
            get { return this.GetService<ISkinMessageBoxService>(); }
        }
        protected ISkinEditorSettingService SettingService {
            get { return this.GetService<ISkinEditorSettingService>(); }
        }
        protected IUndoManager UndoManagerService {
            get { return this.GetService<IUndoManager>(); }
        }

        public virtual void AddColor() {
            // Activator.CreateInstance on a struct type returns its default value, so the new
            // color is default(Color).
            Color blackColor = (Color)Activator.CreateInstance(typeof(Color));
            string colorName = "New Color";
            SvgColor color = new SvgColor(colorName, blackColor);
            PaletteColors.Add(color);
            SelectedColor = color;
            NewColorAddedTrigger = !NewColorAddedTrigger;
            RaiseCanExecuteChanged();
        }
        public virtual void CellValueChanged() {
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Holds the save locker around the palette actions so a palette switch they cause saves
        /// pending changes without a prompt, and sets PopupHelper.AllowClosePopupOnModalFormShow to
        /// false while their dialogs show. Any action name other than delete or clone renames.
        /// </summary>
        public void ContextButtonClick(ClickInfo info) {
            BeginAskSaveLocker();
            PopupHelper.AllowClosePopupOnModalFormShow = false;
            switch(info.ActionName) {
                case "deleteButton":
                    RemovePalette(info);
                    break;
                case "cloneButton":
                    ClonePalette(info);
                    break;
                default:
                    RenamePalette(info);
                    break;
            }
            PopupHelper.AllowClosePopupOnModalFormShow = true;
            EndAskSaveLocker();
        }
        /// <summary>
        /// Asks for a name, then clones the clicked palette; if the stored palette is null, the
        /// visible PaletteColors are copied instead. When a palette was already selected, selecting
        /// the new key under the locker finds the palette count changed, so the working set is
        /// saved to the skin without a prompt.
        /// </summary>
        void ClonePalette(ClickInfo info) {
            object[] parameters = RenameViewModel.GetDialogParameters(string.Empty, info.Key.Name, "PALETTE NAME", false, SkinEditorLocalizer.GetString(SkinEditorStringId.OK));
            if(DialogService.ShowDialog(MessageButton.OKCancel, "NEW PALETTE", "RenameEditor", parameters, this) != MessageResult.OK) return;
            string newName = parameters[0] as string;
            SvgPalette newSvgPalette = Palettes[info.Key].Get(x => x.Clone());
            if(newSvgPalette == null) {
                newSvgPalette = new SvgPalette();
                foreach(SvgColor color in PaletteColors) newSvgPalette.Colors.Add(color.Clone());
            }
            BeginAskSaveLocker();
            // The new key's index is the current palette count, e.g. 3 when the default and two
            // custom palettes exist.
            SvgPaletteKey newKey = new SvgPaletteKey(Palettes.Count, newName);
            Palettes.Add(newKey, newSvgPalette);
            SvgPalettesKeys.Add(newKey);
            SelectedSvgPaletteKey = newKey;
            RaiseCanExecuteChanged();
            EndAskSaveLocker();
        }
        /// <summary>
        /// Keys are replaced rather than edited: the palette moves to a new key with the same index
        /// and the new name. Clearing the selection first means the later assignment starts from
        /// null and skips the save check.
        /// </summary>
        void RenamePalette(ClickInfo info) {
            object[] parameters = RenameViewModel.GetDialogParameters(string.Empty, info.Key.Name, "PALETTE NAME", false, SkinEditorLocalizer.GetString(SkinEditorStringId.OK));
            if(DialogService.ShowDialog(MessageButton.OKCancel, "RENAME PALETTE", "RenameEditor", parameters, this) != MessageResult.OK) return;
            string newName = parameters[0] as string;
            SvgPaletteKey newKey = new SvgPaletteKey(info.Key.Index, newName);
            SvgPalette currentPalette = Palettes[info.Key];
            SelectedSvgPaletteKey = null;
            Palettes.Remove(info.Key);
            Palettes.Add(newKey, currentPalette);
            SvgPalettesKeys.Remove(info.Key);
            // The renamed key is appended, so it moves to the end of the SvgPalettesKeys list.
            SvgPalettesKeys.Add(newKey);
            SelectedSvgPaletteKey = newKey;
        }
        /// <summary>
        /// After confirmation, removes the palette from the working set; if it was selected,
        /// selection moves to the first listed key, and the setter falls back to the first key in
        /// Palettes if that one is gone.
        /// </summary>
        void RemovePalette(ClickInfo info) {
            if(MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRemovePaletteCommonPaletteConfirmation), Form.ActiveForm,
                SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No)) != DialogResult.Yes) return;
            BeginAskSaveLocker();
            Palettes.Remove(info.Key);
            if(info.Key == SelectedSvgPaletteKey) SelectedSvgPaletteKey = SvgPalettesKeys.FirstOrDefault();
            SvgPalettesKeys.Remove(info.Key);
            EndAskSaveLocker();
        }

        public virtual void DragDrop(SvgColor source, SvgColor target) {
            if(source == null || target == null) return;
            DragDropCore(source, target);
        }
        /// <summary>
        /// Adds a copy of a color, under the name from the dialog, to every working palette. With
        /// UseTargetAsSource each palette copies its own color of the same name, falling back to
        /// the selected color where it has none; otherwise all copies come from the selected color.
        /// </summary>
        public virtual void Duplicate() {
            var viewModel = ViewModelSource.Create(() => new DuplicatePaletteColorViewModel(commonSkinCore, SelectedColor));
            if(DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogDuplicatePaletteColor), "DuplicatePaletteColorView", viewModel) == MessageResult.OK) {
                if(viewModel.UseTargetAsSource) {
                    string sourceColorName = SelectedColor.Name;
                    SvgColor sourceColor = SelectedColor;
                    foreach(var pallete in Palettes) AddColorToPalette(pallete, (pallete.Value.Colors.FirstOrDefault(color => color.Name == sourceColorName) ?? sourceColor).Clone(viewModel.ColorName));
                } else
                    foreach(var pallete in Palettes) AddColorToPalette(pallete, SelectedColor.Clone(viewModel.ColorName));
            }
        }

        /// <summary>
        /// Runs only while the default palette is selected and non-empty: every other palette is
        /// reordered to follow the default's color order by name, and colors the default lacks are
        /// kept after them in their previous order. Example: default [A,B,C], other [C,X,A] becomes
        /// [A,C,X].
        /// </summary>
        void ArrangePalette() {
            if(SelectedSvgPaletteKey == null || SelectedSvgPaletteKey.Name != Skin.DefaultSkinPaletteName) return;
            if(SelectedSvgPalette != null && SelectedSvgPalette.Colors != null && (SelectedSvgPalette.Colors.Count != 0)) {
                foreach(SvgPalette palette in Palettes.Values) {
                    if(palette == SelectedSvgPalette) continue;
                    SvgPalette cloneShadowPalette = palette.Clone();
                    palette.Colors.Clear();
                    foreach(SvgColor color in SelectedSvgPalette.Colors) {
                        SvgColor targetColor = cloneShadowPalette[color.Name];
                        if(targetColor != null) palette.Colors.Add(targetColor);
                    }
                    foreach(SvgColor color in cloneShadowPalette.Colors) {
                        if(palette[color.Name] == null) palette.Colors.Add(color);
                    }
                }
            }
        }
        /// <summary>
        /// Adding to the palette whose name matches the selected key also selects the new color and
        /// rebinds PaletteColors through OnSelectedSvgPaletteKeyChanged.
        /// </summary>
        void AddColorToPalette(KeyValuePair<SvgPaletteKey, SvgPalette> palette, SvgColor newColor) {
            palette.Value.Colors.Add(newColor);
            if(palette.Key.Name == SelectedSvgPaletteKey.Name) {
                SelectedColor = newColor;
                NewColorAddedTrigger = !NewColorAddedTrigger;
                OnSelectedSvgPaletteKeyChanged();
            }
        }
        /// <summary>
        /// Relies on CanMoveDown; the index after the current one is taken before removal, so in
        /// [A,B,C] B goes to index 2 of [A,C], giving [A,C,B].
        /// </summary>
        public virtual void MoveDown() {
            PostEditorTrigger = !PostEditorTrigger;
            SvgColor currentColor = SelectedColor;
            int index = PaletteColors.IndexOf(currentColor) + 1;
            PaletteColors.Remove(currentColor);
            PaletteColors.Insert(index, currentColor);
            SelectedColor = currentColor;
            PaletteColors.ResetBindings();
            ArrangePalette();
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Relies on CanMoveUp; in [A,B,C] B is reinserted at index 0 of [A,C], giving [B,A,C].
        /// </summary>
        public virtual void MoveUp() {
            PostEditorTrigger = !PostEditorTrigger;
            SvgColor currentColor = SelectedColor;
            int index = PaletteColors.IndexOf(currentColor) - 1;
            PaletteColors.Remove(currentColor);
            PaletteColors.Insert(index, currentColor);
            SelectedColor = currentColor;
            PaletteColors.ResetBindings();
            ArrangePalette();
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Tab adds a color from the color pick editor, Delete asks to remove the selected color,
        /// and a second consecutive Enter outside the color pick editor saves and flips
        /// EndEditTrigger. The key is recorded after handling so the next call can test the
        /// previous key.
        /// </summary>
        public virtual void OnKeyDown(SpecialKeyEventArgs ea) {
            switch(ea.KeyData) {
                case Keys.Tab: AddNextColor(ea); break;
                case Keys.Delete: RemoveColor(); break;
                case Keys.Enter:
                if(LastKeyPressed == Keys.Enter && !ea.OnColorPickEdit) {
                    Save();
                    EndEditTrigger = !EndEditTrigger;
                }
                    break;
            }
            LastKeyPressed = ea.KeyData;
        }
        public virtual void RemoveColor() {
            if(MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRemoveColorCommonPaletteConfirmation),
                null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No)) != DialogResult.Yes) return;
            RemoveColorCore();
        }
        /// <summary>
        /// Order matters: the skin's current palettes are pushed as the undo value before the
        /// working set is applied, so undo restores the state before this save. When the selected
        /// key is found among the skin's custom palettes, that palette is set active on the default
        /// palette; otherwise the cleared state left by the undo action remains.
        /// </summary>
        public virtual void Save() {
            PostEditorTrigger = !PostEditorTrigger;
            UndoManagerService.AddToUndoStack(commonSkinCore, "Common SVG Palette Changed", CommonPaletteUndoAction, CreateUndoPalettes(commonSkinCore), null);
            CommonPaletteUndoAction(commonSkinCore, Palettes, null);
            SvgPalette customPalette = null;
            if(commonSkinCore.CustomSvgPalettes.TryGetValue(SelectedSvgPaletteKey, out customPalette)) commonSkinCore.SvgPalettes[Skin.DefaultSkinPaletteName].SetCustomPalette(customPalette, false);
            // Notifications carry the parent SkinItemViewModel as token; the live preview refresh
            // is sent only when InstantPreviewRefresh is on.
            Messenger.Default.Send<string>("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            if(SettingService.InstantPreviewRefresh) Messenger.Default.Send<string>("RefreshPreview", this.GetParentViewModel<SkinItemViewModel>());
            Messenger.Default.Send<string>("RefreshPreviewImages", this.GetParentViewModel<SkinItemViewModel>());
            Messenger.Default.Send<string>("RefreshPropertyGrid", this.GetParentViewModel<SkinItemViewModel>());
            Messenger.Default.Send<string>("Update LookAndFeelPreview", this.GetParentViewModel<SkinItemViewModel>());
            // Flipping the parent's InitializeSkinPaletteGalleryTrigger raises its change
            // notification for the bound view.
            this.GetParentViewModel<SkinItemViewModel>().InitializeSkinPaletteGalleryTrigger = !this.GetParentViewModel<SkinItemViewModel>().InitializeSkinPaletteGalleryTrigger;
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Saves only when the working set differs, then closes the document through its owner.
        /// </summary>
        public virtual void SaveIfNeedAndClose() {
            if(CanSave()) Save();
            Close();
        }
        public virtual void Close() {
            DocumentOwner.Close(this, false);
        }
        public IDocumentOwner DocumentOwner { get; set; }

        public virtual bool EndEditTrigger { get; set; }
        public virtual Keys LastKeyPressed { get; set; }
        public virtual bool NewColorAddedTrigger { get; set; }
        public virtual BindingList<SvgColor> PaletteColors { get; set; }
        public virtual object ParentViewModel { get; set; }
        public virtual bool PostEditorTrigger { get; set; }
        public virtual SvgColor SelectedColor { get; set; }
        /// <summary>
        /// Switching away from a palette with unsaved changes asks Yes/No; No switches and leaves
        /// the working copies unsaved, while under the save locker the save happens without asking.
        /// Save runs while the old key is still stored, so it activates the palette being left.
        /// </summary>
        public virtual SvgPaletteKey SelectedSvgPaletteKey {
            get { return selectedSvgPaletteKey; }
            set {
                if(selectedSvgPaletteKey == value) return;
                if(selectedSvgPaletteKey != null && CanSaveCore(false)) {
                    if(!AllowAskSave || MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxSaveCommonPaletteConfirmation), null,
                        SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No)) == DialogResult.Yes) {
                        Save();
                    }
                }
                selectedSvgPaletteKey = value;
                this.RaisePropertyChanged(x => x.SelectedSvgPaletteKey);
                this.RaisePropertyChanged(x => x.SelectedSvgPalette);
                OnSelectedSvgPaletteKeyChanged();
            }
        }
        /// <summary>
        /// Looks up the working palette for the selected key, or null when none is selected.
        /// </summary>
        public virtual SvgPalette SelectedSvgPalette {
            get {
                if(SelectedSvgPaletteKey == null) return null;
                return Palettes[SelectedSvgPaletteKey];
            }
        }
        /// <summary>
        /// Keys shown in the palette list, kept in step with Palettes by the clone, rename and
        /// remove operations; built in OnParentViewModelChanged and null before that.
        /// </summary>
        public BindingList<SvgPaletteKey> SvgPalettesKeys { get { return svgPaletteKeysCore; } }

        public object Title {
            get {
                return "SVG COMMON PALETTE";
            }
        }
    }
}
