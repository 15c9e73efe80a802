/*
 * Shows SVG images and glyphs on two tabs. Each tab has a filter accordion, an item grid and a
 * preview with labels, and the user can drag an item out as a file. The constructor wires the view
 * model both ways. Its Glyphs and Images collections feed the binding sources. Focused-row changes
 * set SelectedGlyph or SelectedImage, and those properties then drive the labels and SVG viewers.
 * Dragging from a grid item and pressing the mouse on a preview both end in DoDragDropCore, which
 * saves the primitive to the temp folder and starts a file-drop copy. A user close only hides the
 * form, so the instance behind DefaultCollection survives and can be shown again.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.Properties;
using SkinEditor.ViewModel;
using DevExpress.Utils.Filtering;
using SkinEditor.View.Common.SkinControls;

namespace SkinEditor.View.Dialogs
{
    public partial class SvgPrimitiveCollectionView : SkinEditor.Common.DialogForm
    {
        /// <summary>
        /// Backing field for DefaultCollection; null until that property is first read.
        /// </summary>
        internal static SvgPrimitiveCollectionView defaultCollection;
        /// <summary>
        /// Creates the form on first access and returns the same instance afterwards; OnFormClosing
        /// keeps user closes from destroying it.
        /// </summary>
        public static SvgPrimitiveCollectionView DefaultCollection => defaultCollection ?? (defaultCollection = new SvgPrimitiveCollectionView());

        public SvgPrimitiveCollectionView()
        {
            CaptionPadding = new Padding(12, 12, 12, 5);
            InitializeComponent();
            InitializeFont();
            // Gives the BorderImage filter list one more row than the enum has values, so a
            // 4-value enum shows 5 rows; InitializeBorderImageCheckedListBox treats row 0
            // specially.
            BorderImageFilterUIEditorContainerEdit.Properties.LookupOptions.ItemCount =  System.Enum.GetValues(typeof(BorderImage)).Length + 1;
            // The handler unsubscribes itself, so CreateSubclasser runs only on the first
            // visibility change of the image page.
            imageTabNavigationPage.VisibleChanged += ImageTabNavigationPage_VisibleChanged;
            // Persists this form's own layout to a file at the workshop path; StoreChildLayouts is
            // off, so child control layouts are not written.
            behaviorManager1.Attach<DevExpress.Utils.Behaviors.Common.PersistenceBehavior>(this, behavior => {
                behavior.Properties.Storage = DevExpress.Utils.Behaviors.Common.Storage.File;
                behavior.Properties.StoreChildLayouts = DevExpress.Utils.DefaultBoolean.False;
                behavior.Properties.Path = SkinEditor.Common.FileSaveHelper.WorkshopFormPersistenceFullPath;
            });

            var collectionFluent = mvvmContext1.OfType<SvgPrimitiveCollectionViewModel>();

            collectionFluent
                .SetObjectDataSourceBinding(svgPrimitiveGlyphBindingSource, x => x.Glyphs);

            collectionFluent
                .SetObjectDataSourceBinding(svgPrimitiveImageBindingSource, x => x.Images);

            // The "as" cast turns any focused row that is not a glyph into a null SelectedGlyph.
            collectionFluent
                .WithEvent<FocusedRowObjectChangedEventArgs>(glyphWinExplorerView, nameof(glyphWinExplorerView.FocusedRowObjectChanged))
                .SetBinding(x => x.SelectedGlyph, args => args.Row as SvgPrimitiveGlyph);

            collectionFluent
                .WithEvent<FocusedRowObjectChangedEventArgs>(imageWinExplorerView, nameof(imageWinExplorerView.FocusedRowObjectChanged))
                .SetBinding(x => x.SelectedImage, args => args.Row as SvgPrimitiveImage);

            // Builds the name from the style (left out when Normal), the subcategory (left out
            // when "Common") and the custom tags joined by spaces; e.g. Normal, "Arrows", tags
            // Left and Small gives "Arrows Left Small". No selection gives an empty label.
            collectionFluent
                .SetBinding(glyphNameLabel, x => x.Text, x => x.SelectedGlyph, x =>
                {
                    if(x == null)
                        return string.Empty;
                    return $"{(x.StyleGlyph == StyleGlyph.Normal ? string.Empty : EnumDisplayTextHelper.GetDisplayText(x.StyleGlyph) + " " )}{(x.SubCategory == "Common" ? string.Empty : x.SubCategory + " ")}{String.Join(" ", x.CustomTags.ToArray())}";
                });

            collectionFluent
                .SetBinding(glyphSizeLabel, x => x.Text, x => x.SelectedGlyph.SizeGlyph, x =>
                {
                    return $"Size = {EnumDisplayTextHelper.GetDisplayText(x)}";
                });

            collectionFluent
               .SetBinding(glyphStyleLabel, x => x.Text, x => x.SelectedGlyph.StyleGlyph, x =>
               {
                   return $"Style = {EnumDisplayTextHelper.GetDisplayText(x)}";
               });

            collectionFluent
               .SetBinding(glyphSvgSizeLabel, x => x.Text, x => x.SelectedGlyph.SvgSizeGlyph, x =>
               {
                   return $"SvgSize = {EnumDisplayTextHelper.GetDisplayText(x)}";
               });

            // Feeds the selected glyph's bitmap to the viewer; the trigger below repaints the
            // viewer whenever the selection changes.
            collectionFluent
                .SetBinding(glyphSvgImageViewer, x => x.GlyphSvgBitmap, x => x.SelectedGlyph.SvgBitmap);

            collectionFluent
                .SetTrigger(x => x.SelectedGlyph, x => {
                    glyphSvgImageViewer.Refresh();
                });

            collectionFluent
                .SetBinding(imageBorderWeightLabel, x => x.Text, x => x.SelectedImage.BorderWeightImage, x =>
                {
                    return $"Border Weight = {EnumDisplayTextHelper.GetDisplayText(x)}";
                });

            collectionFluent
               .SetBinding(imageCornerRadiusLabel, x => x.Text, x => x.SelectedImage.CornerRadiusImage, x =>
               {
                   return $"Corner Radius = {EnumDisplayTextHelper.GetDisplayText(x)}";
               });

            collectionFluent
               .SetBinding(imageMarginLabel, x => x.Text, x => x.SelectedImage.MarginImage, x =>
               {
                   return $"Outline Margin = {EnumDisplayTextHelper.GetDisplayText(x)}";
               });

            // Image-tab counterpart of the glyph viewer binding, using ImageSvgBitmap and followed
            // by its own refresh trigger.
            collectionFluent
                .SetBinding(imageSvgImageViewer, x => x.ImageSvgBitmap, x => x.SelectedImage.SvgBitmap);

            collectionFluent
                .SetTrigger(x => x.SelectedImage, x => {
                    imageSvgImageViewer.Refresh();
                });

            // Adds the preview group's left spacing to the description item's left padding, so the
            // text starts at the same indent as the content of the preview group above it.
            lciGlyphDescriptionLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(
                lcgGlyphPreview.Spacing.Left + lciGlyphDescriptionLabel.Padding.Left, 
                lciGlyphDescriptionLabel.Padding.Right,
                lciGlyphDescriptionLabel.Padding.Top,
                lciGlyphDescriptionLabel.Padding.Bottom);

            lciImageDescriptionLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(
                lcgImagePreview.Spacing.Left + lciImageDescriptionLabel.Padding.Left,
                lciImageDescriptionLabel.Padding.Right,
                lciImageDescriptionLabel.Padding.Top,
                lciImageDescriptionLabel.Padding.Bottom);

            // Selecting the glyph page and then the image page leaves the image tab active (the
            // designer selects the glyph page) and toggles the image page's visibility along the
            // way.
            tabPane1.SelectedPageIndex = 1;
            tabPane1.SelectedPageIndex = 0;
        }

        /// <summary>
        /// Runs after InitializeComponent, so the SkinAppearance fonts replace the designer fonts
        /// on the form, the tabs, both grids' group and item states, the labels and both
        /// accordions.
        /// </summary>
        void InitializeFont()
        {
            SkinAppearance.ApplyFont(Appearance);

            SkinAppearance.ApplyFont(tabPane1.Appearance);
            SkinAppearance.ApplyFont(tabPane1.AppearanceButton.Normal, true);
            SkinAppearance.ApplyFont(tabPane1.AppearanceButton.Pressed, true);
            SkinAppearance.ApplyFont(tabPane1.AppearanceButton.Hovered, true);

            SkinAppearance.ApplyFont(imageWinExplorerView.Appearance.GroupNormal);
            SkinAppearance.ApplyFont(imageWinExplorerView.Appearance.GroupHovered);
            SkinAppearance.ApplyFont(imageWinExplorerView.Appearance.GroupPressed);
            SkinAppearance.ApplyFont(imageWinExplorerView.Appearance.ItemNormal);
            SkinAppearance.ApplyFont(imageWinExplorerView.Appearance.ItemPressed);
            SkinAppearance.ApplyFont(imageWinExplorerView.Appearance.ItemHovered);

            SkinAppearance.ApplyFont(glyphWinExplorerView.Appearance.GroupNormal);
            SkinAppearance.ApplyFont(glyphWinExplorerView.Appearance.GroupHovered);
            SkinAppearance.ApplyFont(glyphWinExplorerView.Appearance.GroupPressed);
            SkinAppearance.ApplyFont(glyphWinExplorerView.Appearance.ItemNormal);
            SkinAppearance.ApplyFont(glyphWinExplorerView.Appearance.ItemPressed);
            SkinAppearance.ApplyFont(glyphWinExplorerView.Appearance.ItemHovered);

            SkinAppearance.ApplyFont(glyphNameLabel.Appearance);
            SkinAppearance.ApplyFont(imageNameLabel.Appearance);

            SkinAppearance.ApplyFont(glyphDescriptionLabel.Appearance);
            SkinAppearance.ApplyFont(glyphDescriptionLabel.Appearance);

            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.AccordionControl);
            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.Group.Normal);
            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.Group.Pressed);
            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.Group.Disabled);
            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.Group.Hovered);
            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.Item.Normal);
            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.Item.Hovered);
            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.Item.Pressed);
            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.Item.Disabled);
            SkinAppearance.ApplyFont(imageAccordionControl.Appearance.Hint);

            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.AccordionControl);
            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.Group.Normal);
            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.Group.Pressed);
            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.Group.Disabled);
            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.Group.Hovered);
            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.Item.Normal);
            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.Item.Hovered);
            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.Item.Pressed);
            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.Item.Disabled);
            SkinAppearance.ApplyFont(glyphAccordionControl.Appearance.Hint);
        }

        /// <summary>
        /// One-shot handler; removing itself keeps CreateSubclasser from running on later tab
        /// switches.
        /// </summary>
        void ImageTabNavigationPage_VisibleChanged(object sender, EventArgs e)
        {
            CreateSubclasser(this);
            imageTabNavigationPage.VisibleChanged -= ImageTabNavigationPage_VisibleChanged;
        }

        /// <summary>
        /// User closes are cancelled and every close hides the form; base runs last so its
        /// subscribers see the updated Cancel flag.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
            Visible = false;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Only a left-button drag starts a drop, and only the first dragged item is exported.
        /// </summary>
        static void DoDragDrop(object sender, WinExplorerViewDragEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            DoDragDropCore(e.Items[0], sender as WinExplorerView);
        }

        /// <summary>
        /// Saves the row's SVG content under its FileName in the temp folder, overwriting any file
        /// of that name. It then offers the path as a file drop list with a Copy effect. DoDragDrop
        /// does not return until the drop ends.
        /// </summary>
        static void DoDragDropCore(int rowHandle, WinExplorerView winExplorerView)
        {
            var svgPrimitive = winExplorerView.GetRow(rowHandle) as SvgPrimitive;
            var dataObject = new DataObject();
            var filePath = System.IO.Path.Combine(Path.GetTempPath(), svgPrimitive.FileName);
            svgPrimitive.Content.Save(filePath);
            dataObject.SetFileDropList(new StringCollection() { filePath });
            winExplorerView.GridControl.DoDragDrop(dataObject, DragDropEffects.Copy);
        }

        private void glyphWinExplorerView_ItemDrag(object sender, WinExplorerViewDragEventArgs e)
        {
            DoDragDrop(sender, e);
        }

        private void imageWinExplorerView_ItemDrag(object sender, WinExplorerViewDragEventArgs e)
        {
            DoDragDrop(sender, e);
        }

        /// <summary>
        /// Restyles the Excel-style filter popup: the first checked list found is given the form's
        /// background, no border and no row selection. The border column also gets exclusive
        /// first-row checking.
        /// </summary>
        private void winExplorerView_FilterPopupExcelCustomizeTemplate(object sender, FilterPopupExcelCustomizeTemplateEventArgs e)
        {
            var listBox = FindChildControl<CheckedListBoxControl>(e.Template);
            if(listBox != null)
            {
                SkinAppearance.ApplyFont(listBox.Appearance);
                listBox.BackColor = this.BackColor;
                listBox.StyleController = null;
                listBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                listBox.SelectionMode = System.Windows.Forms.SelectionMode.None;

                if (e.Column == colBorderImage)
                {
                    InitializeBorderImageCheckedListBox(listBox);
                }
            }

            // The matching accordion group is the one whose item's content container hosts the
            // template as its first control's first child. First throws if no group matches; the
            // null return below only covers a sender that is neither view.
            AccordionControlElement controlElement = null;
            if (sender == glyphWinExplorerView)
            {
                controlElement = glyphAccordionControl.Elements.First(q => q.Elements.Count > 0 && q.Elements[0].ContentContainer.Controls[0].Controls[0] == e.Template);
            }
            if (sender == imageWinExplorerView)
            {
                controlElement = imageAccordionControl.Elements.First(q => q.Elements.Count > 0 && q.Elements[0].ContentContainer.Controls[0].Controls[0] == e.Template);
            }
            if (controlElement == null) return;

            // Deferred with BeginInvoke so the inner item's context buttons are read after this
            // event handler returns.
            BeginInvoke(new Action(() => {
                // Moves the item's first context button, restyled with the clear-filter icon
                // before the text, onto the group header; clearing the item's list first keeps the
                // button in one place.
                var contextButton = controlElement.Elements[0].ContextButtons[0] as ContextButton;
                contextButton.ImageOptions.SvgImage = Resources.ClearFilter;
                contextButton.AlignmentOptions.Position = ContextItemPosition.BeforeText;
                contextButton.Padding = new Padding(0, 0, 15, 0);

                controlElement.Elements[0].ContextButtons.Clear();
                controlElement.ContextButtons.Add(contextButton);
            }));
        }

        /// <summary>
        /// Row 0 is drawn at double height and acts as an exclusive choice.
        /// </summary>
        static void InitializeBorderImageCheckedListBox(CheckedListBoxControl checkedListBoxControl)
        {
            checkedListBoxControl.MeasureItem += new MeasureItemEventHandler((s, q) =>
            {
                if (q.Index == 0)
                {
                    q.ItemHeight *= 2;
                }
            });

            // Guards against re-entry, because UnCheckAll and SetItemChecked raise ItemChecking
            // again.
            var locker = 0;
            checkedListBoxControl.ItemChecking += new DevExpress.XtraEditors.Controls.ItemCheckingEventHandler((s, q) =>
            {
                if (locker > 0) return;
                locker++;
                try
                {
                    // Toggling row 0 clears every row. Toggling any other row clears row 0. E.g.
                    // with rows 0 to 3, checking 2 unchecks 0, then checking 0 unchecks 1 to 3.
                    if (q.Index == 0)
                    {
                        checkedListBoxControl.UnCheckAll();
                        return;
                    }
                    checkedListBoxControl.SetItemChecked(0, false);
                }
                finally
                {
                    locker--;
                }
            });
        }

        // FIND CHILD

        T FindChildControl<T>(Control template) where T : Control
        {
            // Searches depth-first, looking at a child's descendants before the child itself;
            // returns null when no control of type T exists.
            foreach (Control child in template.Controls)
            {
                var control = FindChildControl<T>(child) ?? (child as T);
                if (control != null) return control;
            }
            return null;
        }

        // EXCEL

        private void glyphWinExplorerView_ShowFilterPopupExcel(object sender, FilterPopupExcelEventArgs e)
        {
            // SvgSize filtering allows only one value at a time.
            if (e.Column == colSvgSizeGlyph)
                e.IsRadioMode = true;
        }

        /// <summary>
        /// Pressing any mouse button on the preview starts a drag of the focused glyph; the grid
        /// drag reacts only to the left button.
        /// </summary>
        private void glyphSvgImageViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // int.MinValue is the grid's handle for no focused row, so nothing is dragged then.
            if (glyphWinExplorerView.FocusedRowHandle == int.MinValue) return;
            DoDragDropCore(glyphWinExplorerView.FocusedRowHandle, glyphWinExplorerView);
        }

        private void imageSvgImageViewer_MouseDown(object sender, MouseEventArgs e)
        {
            if (imageWinExplorerView.FocusedRowHandle == int.MinValue) return;
            DoDragDropCore(imageWinExplorerView.FocusedRowHandle, imageWinExplorerView);
        }
    }
}
