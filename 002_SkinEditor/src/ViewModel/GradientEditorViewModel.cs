/*
 * Edits a working copy of an SVG gradient's stops as a bindable list and writes the list back to
 * the gradient on save. The constructor turns each SvgGradientStop into a SkinGradientStop,
 * parsing the HTML color and truncating the offset to an int, and stores it in gradientItems,
 * which Stops wraps. Every later list change re-sorts the stops by offset and flips
 * ColorUpdatedTrigger. The boolean "trigger" properties are toggled rather than set, so the view
 * sees a new value on each request. After each edit, RaiseCanExecuteChanged re-queries the command
 * guards, and CanSave compares the list with the gradient position by position to detect unsaved
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using SkinEditor.View.PaletteEditors;
using SkinEditor.Services;
using SkinEditor.Localization;
using DevExpress.Utils.Svg;
using DevExpress.Skins;

namespace SkinEditor.ViewModel {
    public class GradientEditorViewModel : ISupportParentViewModel, IDocumentContent {
        /// <summary>
        /// Nesting counter for the Begin/End pair below; AllowAskSave is true only while it is
        /// zero, so each Begin needs a matching End.
        /// </summary>
        private int askSaveLocker;
        /// <summary>
        /// Backing store of Stops, so sorting this list in place reorders what Stops exposes.
        /// </summary>
        private List<SkinGradientStop> gradientItems = new List<SkinGradientStop>();

        public GradientEditorViewModel(SvgGradient gradient) {
            Gradient = gradient;
            // BindingList wraps gradientItems instead of copying it, so stops added through Stops
            // land in gradientItems.
            Stops = new BindingList<SkinGradientStop>(gradientItems);
            foreach(SvgGradientStop item in gradient.Stops) {
                // The cast truncates the offset, e.g. 37.5 becomes 37; CanSaveCore truncates the
                // same way, so an unedited fractional stop still compares equal.
                Stops.Add(new SkinGradientStop(ColorTranslator.FromHtml(item.StopColor), (int)item.Offset.UnitValue));
            }
            // Subscribing after the loop keeps the initial adds from running the sort handler, so
            // the gradient's own stop order is kept at load.
            Stops.ListChanged += OnStopsListChanged;
        }

        void OnStopsListChanged(object sender, ListChangedEventArgs e) {
            // Events are switched off so the in-place sort does not re-enter this handler; e.g.
            // offsets 0, 100, 50 end up as 0, 50, 100.
            Stops.RaiseListChangedEvents = false;
            gradientItems.Sort((x, y) => x.Offset.CompareTo(y.Offset));
            Stops.ResetBindings();
            Stops.RaiseListChangedEvents = true;
            ColorUpdatedTrigger = !ColorUpdatedTrigger;
        }

        /// <summary>
        /// Tab inside the color-pick editor: the key is swallowed so focus stays put, the pending
        /// editor value is posted first, and then a stop is added.
        /// </summary>
        private void AddNextColor(SpecialKeyEventArgs ea) {
            if(!ea.OnColorPickEdit) return;
            ea.Handled = true;
            ea.SuppressKeyPress = true;
            PostEditorTrigger = !PostEditorTrigger;
            AddStop();
        }
        public virtual SvgGradient Gradient { get; set; }
        /// <summary>
        /// Swaps the skin's palettes with the snapshot in undoRedoValue and returns a snapshot of
        /// the state it replaced, so the same function serves both undo and redo. The default
        /// palette object is kept and only its colors are replaced by clones, while custom palettes
        /// are rebuilt from clones.
        /// </summary>
        static object CommonPaletteUndoAction(object ownerKey, object undoRedoValue, object[] parameters) {
            Skin skin = ownerKey as Skin;
            SvgPaletteDictionary undoRedoSvgPalettes = CreateUndoPalettes(skin);
            SvgPaletteDictionary svgPalettes = undoRedoValue as SvgPaletteDictionary;
            SvgPalette palette = skin.SvgPalettes[Skin.DefaultSkinPaletteName];
            palette.Colors.Clear();
            foreach(SvgColor color in svgPalettes[Skin.DefaultSkinPaletteName].Colors)
                palette.Colors.Add(color.Clone());
            skin.CustomSvgPalettes.Clear();
            foreach(KeyValuePair<SvgPaletteKey, SvgPalette> item in svgPalettes) {
                if (item.Key.Name == Skin.DefaultSkinPaletteName) continue;
                SvgPaletteKey key = new SvgPaletteKey(item.Key.Index, item.Key.Name);
                skin.CustomSvgPalettes.Add(key, item.Value.Clone());
            }
            skin.SvgPalettes[Skin.DefaultSkinPaletteName].SetCustomPalette(null, false);
            return undoRedoSvgPalettes;
        }
        /// <summary>
        /// Snapshot of the default palette under key index 0, plus clones of every custom palette
        /// under new keys, so later edits to the skin do not change it.
        /// </summary>
        static SvgPaletteDictionary CreateUndoPalettes(Skin skin) {
            SvgPaletteDictionary svgPalettes = new SvgPaletteDictionary();
            svgPalettes.Add(new SvgPaletteKey(0, Skin.DefaultSkinPaletteName), skin.SvgPalettes[Skin.DefaultSkinPaletteName].Clone());
            foreach (KeyValuePair<SvgPaletteKey, SvgPalette> item in skin.CustomSvgPalettes) {
                svgPalettes.Add(new SvgPaletteKey(item.Key.Index, item.Key.Name), item.Value.Clone());
            }
            return svgPalettes;
        }

        /// <summary>
        /// The target's index is read before the removal: for [A,B,C], dropping A on C gives index
        /// 2 and the result [B,C,A]; dropping C on A gives [C,A,B].
        /// </summary>
        private void DragDropCore(SkinGradientStop source, SkinGradientStop target) {
            int newIndex = Stops.IndexOf(target);
            Stops.Remove(source);
            Stops.Insert(newIndex, source);
            SelectedStop = source;
            Stops.ResetBindings();
            RaiseCanExecuteChanged();
        }

        #region IDocumentContent
        /// <summary>
        /// Posts any pending edit first. If changes are unsaved, the user chooses: Cancel keeps the
        /// document open, Yes saves, and No closes without saving.
        /// </summary>
        void IDocumentContent.OnClose(CancelEventArgs e) {
            PostEditorTrigger = !PostEditorTrigger;
            if(CanSave()) {
                DialogResult result = MessageBoxService.Show(
                    string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxSaveChanges), "palette"), null,
                    SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No), SkinEditorLocalizer.GetString(SkinEditorStringId.Cancel), true);
                if(result == DialogResult.Cancel)
                    e.Cancel = true;
                else if(result == DialogResult.Yes)
                    Save();
            }
        }
        void IDocumentContent.OnDestroy() { }

        #endregion
        private void RemoveStopCore() {
            Stops.Remove(SelectedStop);
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Removes the selected stop without the confirmation RemoveStop asks for, but only when
        /// the previous key included Tab and focus is outside the color-pick editor.
        /// </summary>
        private void RemoveLastColor(SpecialKeyEventArgs ea) {
            if(LastKeyPressed.HasFlag(Keys.Tab) && !ea.OnColorPickEdit && CanRemoveColor()) {
                RemoveStopCore();
                ea.Handled = true;
                ea.SuppressKeyPress = true;
            }
        }
        protected bool CanMoveDown() {
            // False when Stops is null or the selected stop is not in it: nothing is selected, or
            // the stop was just removed.
            return MayBe.Get(Stops, x => x.Contains(SelectedStop) && x.IndexOf(SelectedStop) < MayBe.Get(Stops, y => y.Count - 1, 0), false);
        }
        /// <summary>
        /// IndexOf returns -1 when the selected stop is absent, so both a missing selection and the
        /// first position give false.
        /// </summary>
        protected bool CanMoveUp() {
            return MayBe.Get(Stops, x => x.IndexOf(SelectedStop) > 0, false);
        }
        protected bool CanRemoveColor() {
            return SelectedStop != null;
    }
        protected bool CanSave() {
            return CanSaveCore();
        }
        /// <summary>
        /// The comparison is positional: the same stops in a different order, or any changed
        /// truncated offset or color, count as a change. A different count also counts as a change.
        /// </summary>
        bool CanSaveCore() {
            if(Stops.Count != Gradient.Stops.Count) return true;
            for(int i = 0; i < Gradient.Stops.Count; i++) {
                if(Stops[i].Offset != (int)Gradient.Stops[i].Offset.UnitValue || Stops[i].Color != ColorTranslator.FromHtml(Gradient.Stops[i].StopColor))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Callback for a ParentViewModel change; selects the first stop, or null when the list is
        /// empty.
        /// </summary>
        protected void OnParentViewModelChanged() {
            SelectedStop = Stops.FirstOrDefault();
        }
        protected void OnSelectedColorChanged() {
            RaiseCanExecuteChanged();
        }
        protected void OnStopsChanged() {
        }
        /// <summary>
        /// Makes the RemoveStop, MoveUp, MoveDown and Save commands re-query their Can methods;
        /// call it after any change to Stops or the selection.
        /// </summary>
        protected void RaiseCanExecuteChanged() {
            this.RaiseCanExecuteChanged(x => x.RemoveStop());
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
        bool AllowAskSave { get { return askSaveLocker == 0; } }
        /// <summary>
        /// Services are looked up on every access, and the dialog service by the key
        /// "SkinDialogService".
        /// </summary>
        protected IDialogService DialogService { get { return this.GetService<IDialogService>("SkinDialogService"); } }
        protected ISkinMessageBoxService MessageBoxService { get { return this.GetService<ISkinMessageBoxService>(); } }
        protected ISkinEditorSettingService SettingService { get { return this.GetService<ISkinEditorSettingService>(); } }
        protected IUndoManager UndoManagerService { get { return this.GetService<IUndoManager>(); } }
        #region Public API
        /// <summary>
        /// The new stop has offset 0 and an empty color and goes in after the first stop; the
        /// insert fires ListChanged, so the sort handler runs before the stop is selected.
        /// </summary>
        public virtual void AddStop() {
            var stop = new SkinGradientStop(Color.Empty, 0);
            Stops.Insert(1, stop);
            SelectedStop = stop;
            NewColorAddedTrigger = !NewColorAddedTrigger;
            RaiseCanExecuteChanged();
        }
        public virtual void CellValueChanged() {
            RaiseCanExecuteChanged();
        }
        public virtual void DragDrop(SkinGradientStop source, SkinGradientStop target) {
            if(source == null || target == null) return;
            DragDropCore(source, target);
        }
        /// <summary>
        /// The index is taken before removal, so inserting at old index + 1 moves the stop one
        /// place down: [A,B,C] with B selected gives [A,C,B]. Relies on CanMoveDown, because at the
        /// last position the insert index is past the end.
        /// </summary>
        public virtual void MoveDown() {
            PostEditorTrigger = !PostEditorTrigger;
            var color = SelectedStop;
            var index = Stops.IndexOf(color) + 1;
            Stops.Remove(color);
            Stops.Insert(index, color);
            SelectedStop = color;
            Stops.ResetBindings();
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Relies on CanMoveUp: at index 0 the insert index would be -1.
        /// </summary>
        public virtual void MoveUp() {
            PostEditorTrigger = !PostEditorTrigger;
            var color = SelectedStop;
            var index = Stops.IndexOf(color) - 1;
            Stops.Remove(color);
            Stops.Insert(index, color);
            SelectedStop = color;
            Stops.ResetBindings();
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// LastKeyPressed is updated only after the switch, so a single Return does nothing and the
        /// second consecutive Return saves and ends editing.
        /// </summary>
        public virtual void OnKeyDown(SpecialKeyEventArgs ea) {
            switch (ea.KeyData) {
                case Keys.Tab:
                    AddNextColor(ea);
                    break;
                case Keys.Delete:
                    if(CanRemoveStop())
                        RemoveStop();
                    break;
                case Keys.Return:
                    if (LastKeyPressed == Keys.Return) {
                        Save();
                        EndEditTrigger = !EndEditTrigger;
                    }
                    break;
            }
            LastKeyPressed = ea.KeyData;
        }
        /// <summary>
        /// Removal is allowed only while more than two stops exist, so a gradient never drops below
        /// two.
        /// </summary>
        public virtual bool CanRemoveStop() {
            return Stops.Count > 2;
        }
        /// <summary>
        /// Only an explicit Yes in the confirmation box removes the stop.
        /// </summary>
        public virtual void RemoveStop() {
            if(MessageBoxService.Show(
                SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRemoveGradientStopConfirmation), null,
                SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No), null, false) != DialogResult.Yes) {
                return;
            }
            RemoveStopCore();
        }
        /// <summary>
        /// Posts the editor value, clears both the gradient's Elements and Stops, then adds each
        /// stop in list order with a percentage offset and an HTML color string.
        /// </summary>
        public virtual void Save() {
            PostEditorTrigger = !PostEditorTrigger;
            Gradient.Elements.Clear();
            Gradient.Stops.Clear();
            foreach (SkinGradientStop stop in Stops) {
                Gradient.AddElement(SvgGradientStop.Create(new SvgUnit(SvgUnitType.Percentage, (double)stop.Offset),
                    ColorTranslator.ToHtml(stop.Color)));
            }
        }
        /// <summary>
        /// Saves only when CanSave reports a difference, then closes through the document owner.
        /// </summary>
        public virtual void SaveIfNeedAndClose() {
            if(CanSave())
                Save();
            Close();
        }
        public virtual void Close() {
            DocumentOwner.Close(this, false);
        }
        public IDocumentOwner DocumentOwner { get; set; }
        #endregion
        public virtual bool EndEditTrigger { get; set; }
        public virtual bool ColorUpdatedTrigger { get; set; }
        public virtual Keys LastKeyPressed { get; set; }
        public virtual bool NewColorAddedTrigger { get; set; }
        public virtual BindingList<SkinGradientStop> Stops { get; set; }
        public virtual object ParentViewModel { get; set; }
        public virtual bool PostEditorTrigger { get; set; }
        public virtual SkinGradientStop SelectedStop { get; set; }
        public object Title { get { return "GRADIENT"; } }
    }
}
