/*
 * Represents one state image of a skin element, identified by Index, in the image editor. It
 * renders a preview bitmap of the element at ImageSize, rebuilt when Element, ImageSize or Index
 * change. Colorization and name changes go to the parent SkinElementImageViewModel, and
 * colorization changes are also pushed onto the undo stack. A BeginUpdate/EndUpdate counter
 * suppresses rendering, undo recording and parent name updates while values are applied
 * programmatically, as the undo callback does.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using SkinEditor.Services;
using SkinEditor.Utils;
using System.Windows.Forms;
using SkinEditor.Localization;
using DevExpress.Skins.Info;
using DevExpress.Utils.Colors;

namespace SkinEditor.ViewModel {
    public class SkinItemStateImageViewModel {
        /// <summary>
        /// Nesting depth of BeginUpdate calls; each must be matched by EndUpdate, and any positive
        /// value locks updates.
        /// </summary>
        int locker;
        /// <summary>
        /// Owned by this object: the previous bitmap is disposed before a new one replaces it.
        /// </summary>
        Image resultImageCore;
        /// <summary>
        /// Undo/redo callback: parameters hold the parent view model and the index, as passed by
        /// OnColorizationModeChanging. The swap happens under the lock, so no new undo entry is
        /// recorded, and the replaced mode is returned so the same callback can reverse it.
        /// </summary>
        static object UndoColorizationModeAction(object ownerKey, object undoRedoValue, object[] parameters) {
            SkinElementImageViewModel viewModel = (SkinElementImageViewModel)parameters[0];
            int index = (int)parameters[1];
            viewModel.StateImages[index].BeginUpdate();
            SkinImageColorizationMode ret = viewModel.StateImages[index].ColorizationMode;
            viewModel.StateImages[index].ColorizationMode = (SkinImageColorizationMode)undoRedoValue;
            viewModel.StateImages[index].EndUpdate();
            return ret;
        }

        protected void OnColorizationModeChanged() {
            var parent = this.GetParentViewModel<SkinElementImageViewModel>();
            parent.UpdateColorizationMode(this);
        }
        protected void OnColorizationModeChanging(SkinImageColorizationMode newValue) {
            if (IsUpdateLocked)
                return;
            // The still-current ColorizationMode is stored as the undo value, not newValue, so
            // undoing restores the mode before this change.
            UndoManagerService.AddToUndoStack(this.GetParentViewModel<SkinElementImageViewModel>().Wrapper.Item, "StateImage ColorizationMode Changed", UndoColorizationModeAction, ColorizationMode, this.GetParentViewModel<SkinElementImageViewModel>(), Index);
            Messenger.Default.Send("UpdateUndoRedo", this.GetParentViewModel<SkinElementImageViewModel>().GetParentViewModel<SkinItemViewModel>());
        }
        protected void OnElementChanged() {
            UpdateResultImage();
        }
        void UpdateResultImage() {
            if (IsUpdateLocked)
                return;
            if (Element == null || ImageSize.Width <= 0 || ImageSize.Height <= 0)
                return;
            // Highlight is cleared during rendering so the bitmap shows the plain element, then
            // the caller's state is restored.
            bool state = Element.Highlight;
            Element.Highlight = false;
            if (resultImageCore != null)
                resultImageCore.Dispose();
            resultImageCore = new Bitmap(ImageSize.Width, ImageSize.Height);
            UpdateImageCore(resultImageCore, SkinElementPainter.Default);
            Element.Highlight = state;
        }
        private bool IsUpdateLocked {
            get { return locker > 0; }
        }
        protected void OnImageSizeChanged() {
            UpdateResultImage();
        }
        protected void OnIndexChanged() {
            UpdateResultImage();
        }
        protected void OnNameChanged() {
            this.RaisePropertyChanged(x => x.BindableUpperName);
            SkinElementImageViewModel parent = this.GetParentViewModel<SkinElementImageViewModel>();
            if (!IsUpdateLocked)
                parent.UpdateStateName(this);
            // The messenger notification is sent even while locked; only the parent's state-name
            // update is suppressed.
            Messenger.Default.Send("UpdateStateImageName", parent.GetParentViewModel<SkinItemViewModel>());
        }

        protected IDialogService DialogService { get { return this.GetService<IDialogService>("SkinDialogService"); } }
        protected IUndoManager UndoManagerService { get { return this.GetService<IUndoManager>(); } }

        internal void DrawElement(GraphicsCache cache, SkinElementInfo info, Rectangle bounds, int imageIndex, bool allowText, SkinElementPainter painter) {
            info.Bounds = bounds;
            info.ImageIndex = imageIndex;
            SkinProjectViewModel project = this.GetParentViewModel<SkinProjectViewModel>(true);
            SkinItemViewModel skinItem = this.GetParentViewModel<SkinItemViewModel>(true);
            Color replaceColor = Color.Empty; ;
            // With skinned colors on, drawing wraps the project's custom color in a colorizer, and
            // nothing is drawn when no SkinItemViewModel is found; otherwise
            // SkinElementPainter.Default draws uncolored.
            if (project != null && project.SkinnedColors) {
                if (skinItem != null) {
                    replaceColor = DXSkinColorHelper.GetDXSkinColor(project.CustomColor, skinItem.Item.SkinItemName, "");
                    (new SkinElementCustomColorizer(replaceColor)).DoUsing(() => ObjectPainter.DrawObject(cache, painter, info));
                }
            } else {
                ObjectPainter.DrawObject(cache, SkinElementPainter.Default, info);
            }
        }
        public void BeginUpdate() {
            locker++;
        }
        public void EndUpdate() {
            locker--;
        }
        public void Rename() {
            object[] parameters = RenameViewModel.GetDialogParameters(Name, null, null, false, SkinEditorLocalizer.GetString(SkinEditorStringId.Rename));
            // The dialog writes the edited name back into parameters[0]; assigning it on OK runs
            // OnNameChanged.
            if (DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogImageStateName), "RenameEditor", parameters, this) == MessageResult.OK) {
                string name = parameters[0] as string;
                Name = name;
            }
        }

        public virtual SkinImageColorizationMode ColorizationMode { get; set; }
        public virtual SkinElement Element { get; set; }

        /// <summary>
        /// An Index past the end wraps by modulo: Index 5 with 3 images picks image 2.
        /// </summary>
        public virtual Image Glyph { get { return (Image)MayBe.Get(Element, x => x.ActualInfo).Get(x => x.GlyphCore).Get(x => x.GetImages()).Get(x => x.Images)
            .Get(x => Index < x.Count ? x[Index] : x[Index % x.Count]); } }

        public virtual Image Image { get { return (Image)MayBe.Get(Element, x => x.ActualInfo).Get(x => x.ImageCore).Get(x => x.GetImages()).Get(x => x.Images)
            .Get(x => Index < x.Count ? x[Index] : x[Index % x.Count]); } }

        public virtual Size ImageSize { get; set; }
        public virtual int Index { get; set; }
        
        public virtual string Name { get; set; }
        public virtual string BindableUpperName { get { return Name.ToUpper(); } }
        
        public Image ResultImage { get { return resultImageCore; } }

        void UpdateImageCore(Image image, SkinElementPainter painter) {
            Graphics g = Graphics.FromImage(image);
            PaintEventArgs e = new PaintEventArgs(g, Rectangle.Empty);
            SkinElementInfo info = new SkinElementInfo(Element);
            GraphicsCache cache = new GraphicsCache(e);
            // Draws over the whole bitmap, from (0,0) to ImageSize, using the state image at
            // Index.
            DrawElement(cache, info, new Rectangle(0, 0, ImageSize.Width, ImageSize.Height), Index, true, painter);
            cache.Dispose();
            g.Dispose();
        }
    }
}
