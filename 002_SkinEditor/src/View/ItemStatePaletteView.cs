/*
 * A DevExpress WinForms user control for recoloring an SVG skin image. It shows the image in an
 * SVG viewer and offers an element lookup, a skin palette list, a custom color picker and two
 * opacity sliders. The constructor builds the designer controls, then adjusts spacing,
 * skin-derived colors and fonts. OnLoad connects every control to ItemStatePaletteViewModel
 * through the MVVM context's fluent API, using two-way bindings plus triggers that queue a viewer
 * repaint. Changes to the selection swap a "select an element" hint panel for the palette list and
 * enable or disable the color picker.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.Utils.Svg;
using DevExpress.Mvvm.POCO;
using SkinEditor.ViewModel;
using SkinEditor.View.Common.SkinControls;
using SkinEditor.Common;
using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;
using System.Collections;

namespace SkinEditor.View
{
    [ViewTypeAttribute("ImageStateView")]
    public class ItemStatePaletteView : XtraUserControl
    {
        /// <summary>
        /// Starts as Color.Empty and is replaced in the constructor by the current skin's Highlight
        /// color. colorEdit_EditValueChanging paints the color editor with it whenever a non-empty
        /// color is chosen.
        /// </summary>
        private readonly Color HighlightColor = Color.Empty;

        public ItemStatePaletteView()
        {
            // Must run first, because every later line in the constructor uses fields that
            // InitializeComponent creates.
            InitializeComponent();
            HighlightColor = CommonSkins.GetSkin(LookAndFeel)
                                        .Colors.GetColor(CommonColors.Highlight);
            // The layout Padding arguments are left, right, top, bottom. The existing left and top
            // are kept, the right is forced to 8 and the bottom shrinks by 7, which pulls the
            // viewer group closer to the slider row below it.
            lgSkinSVGImageViewer.Spacing = new DevExpress.XtraLayout.Utils.Padding(lgSkinSVGImageViewer.Spacing.Left,
                                                                                      8,
                                                                                      lgSkinSVGImageViewer.Spacing.Top,
                                                                                      lgSkinSVGImageViewer.Spacing.Bottom - 7);
            layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(8,
                                                                                   layoutControlGroup3.Spacing.Right,
                                                                                   layoutControlGroup3.Spacing.Top,
                                                                                   layoutControlGroup3.Spacing.Bottom - 7);
            // The negative spacings here pull the sliders and their captions and percent labels
            // closer together than the designer layout places them.
            lciGlyphOpacity.Spacing = new DevExpress.XtraLayout.Utils.Padding(-5, -3, 0, 0);
            lciImageOpacity.Spacing = new DevExpress.XtraLayout.Utils.Padding(9, -5, 0, 0);
            sliGlyphOpacityCaption.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 11, -3, 0);
            sliElementOpacityCaption.Spacing = new DevExpress.XtraLayout.Utils.Padding(23, 0, -3, 0);
            sliElementOpacityPercent.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, -2, 2);
            sliGlyphOpacityPercent.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, -2, 2);
            lciNoSelectedElement.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 9, 1);
            
            // The hint text and its panel take their colors from the active skin rather than from
            // fixed values, so they follow LookAndFeel.
            labelControl1.Appearance.ForeColor = CommonSkins.GetSkin(LookAndFeel)
                                                             .Colors.GetColor(CommonColors.InfoText);
            panelControl2.BackColor = CommonSkins.GetSkin(LookAndFeel)
                                                 .Colors.GetColor(CommonColors.DisabledControl);
            
            InitializeFont();
            // Both sliders share one wheel handler, and the designer gives both the same
            // EditValueChanging handler, so the two always step the same way.
            tbGlyphOpacity.MouseWheel += trackBarMouseWheel;
            tbImageOpacity.MouseWheel += trackBarMouseWheel;
        }

        /// <summary>
        /// Holding Ctrl sets the step to 1 for fine control. Otherwise the value first snaps down
        /// to a multiple of 5 (37 becomes 35) and the step returns to 5. Without the snap, a step
        /// of 5 from 37 would give 42, which tbImageOpacity_EditValueChanging rejects because it is
        /// not a multiple of 5, and the slider would stop moving.
        /// </summary>
        void trackBarMouseWheel(object sender, MouseEventArgs e)
        {
            TrackBarControl tb = sender as TrackBarControl;
            if (tb == null)
                return;
            if ((ModifierKeys & Keys.Control) != 0)
            {
                tb.Properties.SmallChange = 1;
                return;
            }
            if ((tb.Value % 5) != 0)
                tb.Value = tb.Value - (tb.Value % 5);
            tb.Properties.SmallChange = 5;
        }

        void InitializeFont()
        {
            SkinAppearance.ApplyFont(Appearance);
            SkinAppearance.ApplyFont(layoutControl1.Appearance.Control);
            SkinAppearance.ApplyFont(layoutControl1.Appearance.ControlFocused);
            SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceItemCaption);
            SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceTabPage.Header);
            SkinAppearance.ApplyFont(labelControl1.Appearance);
            SkinAppearance.ApplyFont(ceElements.Properties.Appearance);
            SkinAppearance.ApplyFont(ceElements.Properties.AppearanceDropDown);
            SkinAppearance.ApplyFont(ceElements.Properties.AppearanceDropDownHeader);
        }

        /// <summary>
        /// SkinItemView.ShowMagnifier returns the picked color. An empty result leaves colorEdit
        /// unchanged; any other result becomes its value and flows to CustomColor through the
        /// binding.
        /// </summary>
        void ShowMagnifier()
        {
            var color = SkinItemView.ShowMagnifier();
            if (color != Color.Empty)
                colorEdit.Color = color;
        }
        /// <summary>
        /// F12 opens the magnifier from anywhere inside the control. The key is still passed to the
        /// base handler, so normal dialog-key processing continues.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if (keyData == Keys.F12) 
                ShowMagnifier();
            return base.ProcessDialogKey(keyData);
        }
        /// <summary>
        /// Runs before the change is committed and reads the incoming value. The editor is tinted
        /// with HighlightColor only while it holds a non-empty color, and is reset to the default
        /// look when the value is cleared.
        /// </summary>
        void colorEdit_EditValueChanging(object sender, ChangingEventArgs e) {
            if (Color.Empty.Equals(e.NewValue))
                colorEdit.Properties.Appearance.BackColor = Color.Empty;
            else
                colorEdit.Properties.Appearance.BackColor = HighlightColor;
        }

        /// <summary>
        /// Posts Refresh to the viewer's message queue with BeginInvoke instead of painting
        /// immediately. The repaint therefore happens after the binding update that triggered it
        /// has finished. Callers ignore the returned IAsyncResult.
        /// </summary>
        private IAsyncResult RefreshImage()
        {
            return skinSvgImageViewer1.BeginInvoke((Action)(() => skinSvgImageViewer1.Refresh()));
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list's data source is attached here, but the binding source receives its data
            // only later, when it is bound to SkinPaletteColors.
            ilColors.DataSource = svgColorWrapperBindingSource;
            ilColors.DisplayMember = nameof(SvgColor.Name);

            var viewModelFluentApi = mvvmContext1.OfType<ItemStatePaletteViewModel>();
            viewModelFluentApi.SetObjectDataSourceBinding(svgElementBindingSource, x => x.Elements);
            viewModelFluentApi.SetBinding(skinSvgImageViewer1, x => x.ImageSvgBitmap, x => x.ImageSvgBitmap);
            viewModelFluentApi.SetBinding(skinSvgImageViewer1, x => x.GlyphSvgBitmap, x => x.GlyphSvgBitmap);

            // This is the only call, so slider visibility reflects whether the image and glyph
            // bitmaps exist when the control loads.
            InitializeTrackbarVisibility(viewModelFluentApi);
            viewModelFluentApi.SetBinding(skinSvgImageViewer1, x => x.SelectedElement, x => x.SelectedElement);
            viewModelFluentApi.SetBinding(skinSvgImageViewer1, x => x.Selection, x => x.Selection);
            // The slider works in whole percent 0 to 100 while the view model holds a fraction 0.0
            // to 1.0; 0.35 shows as 35 and 35 goes back as 0.35. The value is rounded, so 0.355
            // shows as 36.
            viewModelFluentApi.SetBinding(tbImageOpacity, x => x.EditValue, x => x.ImageOpacity,
                                          x => (object)(int)Math.Round(x * 100.0), x => Convert.ToDouble(x) / 100.0);
            // The slider items and their caption and percent labels are all enabled or disabled
            // together by Editable.
            viewModelFluentApi.SetBinding(lciImageOpacity, x => x.Enabled, x => x.Editable);
            viewModelFluentApi.SetBinding(sliElementOpacityCaption, x => x.Enabled, x => x.Editable);
            viewModelFluentApi.SetBinding(sliElementOpacityPercent, x => x.Enabled, x => x.Editable);
            viewModelFluentApi.SetBinding(tbGlyphOpacity, x => x.EditValue, x => x.GlyphOpacity,
                                          x => (object)(int)Math.Round(x * 100.0), x => Convert.ToDouble(x) / 100.0);
            viewModelFluentApi.SetBinding(lciGlyphOpacity, x => x.Enabled, x => x.Editable);
            viewModelFluentApi.SetBinding(sliGlyphOpacityCaption, x => x.Enabled, x => x.Editable);
            viewModelFluentApi.SetBinding(sliGlyphOpacityPercent, x => x.Enabled, x => x.Editable);
            viewModelFluentApi.SetBinding(ilColors, x => x.Opacity, x => x.Opacity);
            viewModelFluentApi.SetBinding(ilColors, x => x.GradientAngle, x => x.GradientAngle);
            viewModelFluentApi.SetBinding(lciSkinPalette, x => x.Enabled, x => x.Editable);
            // The label is rounded as the slider is, so 0.355 reads "36%" and never disagrees
            // with the slider position.
            viewModelFluentApi.SetBinding(sliElementOpacityPercent, x => x.Text, x => x.ImageOpacity,
                                          x => ((int)Math.Round(x * 100.0)).ToString() + "%");

            viewModelFluentApi.SetBinding(sliGlyphOpacityPercent, x => x.Text, x => x.GlyphOpacity,
                                          x => ((int)Math.Round(x * 100.0)).ToString() + "%");
            viewModelFluentApi.SetBinding(skinSvgImageViewer1, x => x.SelectionUpdate, x => x.SelectionUpdate);
            viewModelFluentApi.SetBinding(skinSvgImageViewer1, x => x.ImageStatePalette, x => x.ImagePalette);
            viewModelFluentApi.SetBinding(skinSvgImageViewer1, x => x.GlyphStatePalette, x => x.GlyphPalette);
            viewModelFluentApi.SetBinding(skinSvgImageViewer1, x => x.SkinPalette, x => x.SkinPalette);
            // The view model holds the raw element, while the lookup holds wrapper rows. Going to
            // the editor, the matching wrapper is found by its Element, giving null when there is
            // none. Going back, the wrapper's Element is taken, with null as the fallback passed
            // to MayBe.Get for a value that is not a wrapper, such as after clearing.
            viewModelFluentApi.SetBinding(ceElements, x => x.EditValue, x => x.SelectedElement,
                x => viewModelFluentApi.ViewModel.Elements.FirstOrDefault(r => r.Element == x),
                   x => MayBe.Get(x as SkinSvgElementWrapper, r => r.Element, null));
            // Null converters pass the color through unchanged in both directions.
            viewModelFluentApi.SetBinding(colorEdit, x => x.EditValue, x => x.CustomColor, null, null);
            // The lambda's argument is the SelectionUpdate value and is not used; the current
            // Selection is read from the view model instead. With at least one selected item the
            // palette list shows and the hint hides; with none the reverse happens, and colorEdit
            // is also disabled even when Editable is true. BeginUpdate and EndUpdate group the
            // visibility changes into a single relayout.
            viewModelFluentApi.SetTrigger(x => x.SelectionUpdate, selectedElement =>
            {
                layoutControl1.BeginUpdate();
                var vm = mvvmContext1.GetViewModel<ItemStatePaletteViewModel>();
                lciNoSelectedElement.Visibility = vm.Selection.Count > 0 ? 
                                                  DevExpress.XtraLayout.Utils.LayoutVisibility.Never : 
                                                  DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                lciSkinPalette.Visibility = vm.Selection.Count > 0 ?
                                            DevExpress.XtraLayout.Utils.LayoutVisibility.Always :
                                            DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                colorEdit.Enabled = vm.Selection.Count > 0 ? vm.Editable : false;
                layoutControl1.EndUpdate();
            });

            viewModelFluentApi.SetBinding(ilColors, x => x.SelectedValue, x => x.SelectedSkinPaletteSvgColor, null, null);
            // Clears any list selection before the palette colors are bound on the next line, so
            // the list starts with no palette color chosen.
            ilColors.SelectedIndex = -1;
            viewModelFluentApi.SetObjectDataSourceBinding(svgColorWrapperBindingSource, x => x.SkinPaletteColors);
            var itemViewModel = mvvmContext1.GetViewModel<ItemStatePaletteViewModel>()
                                .GetParentViewModel<SkinItemViewModel>(true);
            // CommonSkin stays null when there is no parent item view model; the palette list's
            // skin item is left unset in that case too.
            skinSvgImageViewer1.CommonSkin = MayBe.Get(itemViewModel, x => x.Item.Container.GetSkin(SkinProductId.Editors), null);
            if (itemViewModel != null)
                ilColors.skinItem = itemViewModel.Item;
            // Each of the seven triggers from here on repaints the viewer through RefreshImage
            // whenever a property that affects the rendered colors or opacity changes.
            viewModelFluentApi.SetTrigger(x => x.CustomColor, customColor =>
            {
                RefreshImage();
            });
            viewModelFluentApi.SetTrigger(x => x.SelectedSvgColor, selectedSvgColor =>
            {
                RefreshImage();
            });
            viewModelFluentApi.SetTrigger(x => x.SelectedSkinPaletteSvgColor, SelectedSkinPaletteSvgColor =>
            {
                RefreshImage();
            });
            viewModelFluentApi.SetTrigger(x => x.ImageOpacity, imageOpacity =>
            {
                RefreshImage();
            });
            viewModelFluentApi.SetTrigger(x => x.GlyphOpacity, glyphOpacity =>
            {
                RefreshImage();
            });
            viewModelFluentApi.SetTrigger(x => x.Opacity, opacity =>
            {
                RefreshImage();
            });
            viewModelFluentApi.SetTrigger(x => x.GradientAngle, gradientAngle =>
            {
                RefreshImage();
            });
        }

        /// <summary>
        /// A missing bitmap hides that slider's control and removes its caption and percent label
        /// from the layout. ContentVisible hides only the slider itself, while Visibility Never
        /// drops the label items completely.
        /// </summary>
        void InitializeTrackbarVisibility(MVVMContextFluentAPI<ItemStatePaletteViewModel> viewModelFluentApi)
        {
            var hasImageSvgBitmap = viewModelFluentApi.ViewModel.ImageSvgBitmap != null;
            lciImageOpacity.ContentVisible = hasImageSvgBitmap;
            sliElementOpacityCaption.Visibility = hasImageSvgBitmap ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            sliElementOpacityPercent.Visibility = hasImageSvgBitmap ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            
            var hasGlyphSvgBitmap = viewModelFluentApi.ViewModel.GlyphSvgBitmap != null;
            lciGlyphOpacity.ContentVisible = hasGlyphSvgBitmap;
            sliGlyphOpacityCaption.Visibility = hasGlyphSvgBitmap ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            sliGlyphOpacityPercent.Visibility = hasGlyphSvgBitmap ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        /// <summary>
        /// Recalculates the viewer's zoom and image bounds, then repaints immediately instead of
        /// queuing the repaint as RefreshImage does.
        /// </summary>
        public void UpdateImageZoomAndBounds()
        {
            skinSvgImageViewer1.CalcZoomAndImageBounds();
            skinSvgImageViewer1.Refresh();
        }
        /// <summary>
        /// Attached to both sliders by the designer. It rejects any value that is not a multiple of
        /// the current step: with a step of 5, 37 is cancelled and 35 is accepted; with a step of
        /// 1, which the Ctrl-wheel handler sets, every value passes. Convert.ToInt32 turns a null
        /// value into 0, which always passes.
        /// </summary>
        private void tbImageOpacity_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var tb = sender as TrackBarControl;
            int value = Convert.ToInt32(e.NewValue);
            e.Cancel = (value % tb.Properties.SmallChange) != 0;
        }

        /// <summary>
        /// An index of -1 clears the lookup instead of setting ItemIndex to -1. Any other index
        /// selects that row, and the choice then reaches SelectedElement through the EditValue
        /// binding.
        /// </summary>
        public void SetSelectedElement(int index)
        {
            if (index == -1)
                ceElements.EditValue = null;
            else
             ceElements.ItemIndex = index;
        }
        /// <summary>
        /// Gives the lookup's row index, so it can be passed back to SetSelectedElement later.
        /// </summary>
        public int GetSelectedElement()
        {
            return ceElements.ItemIndex;
        }
        /// <summary>
        /// Only the button captioned "Magnifier" is handled here, and it is matched by that caption
        /// text; clicks on other buttons are ignored by this handler.
        /// </summary>
        void colorEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Caption == "Magnifier")
                ShowMagnifier();
        }
        /// <summary>
        /// Disposes the designer's component container, which holds both binding sources and the
        /// MVVM context.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkinEditor.View.ItemStatePaletteView));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.svgColorWrapperBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new SkinEditor.Common.SkinLayoutControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tbGlyphOpacity = new DevExpress.XtraEditors.TrackBarControl();
            this.tbImageOpacity = new DevExpress.XtraEditors.TrackBarControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.skinSvgImageViewer1 = new DevExpress.Utils.Svg.SvgImageViewer();
            this.ceElements = new DevExpress.XtraEditors.LookUpEdit();
            this.svgElementBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colorEdit = new SkinEditor.View.Common.SkinControls.SkinColorPickEdit();
            this.ilColors = new SkinEditor.View.SkinImageListBox();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lgSkinSVGImageViewer = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciSkinSVGImageViewer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSkinPalette = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciColorEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNoSelectedElement = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciImageOpacity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGlyphOpacity = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.sliElementOpacityPercent = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliElementOpacityCaption = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliGlyphOpacityCaption = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliGlyphOpacityPercent = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.svgColorWrapperBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbGlyphOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGlyphOpacity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageOpacity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceElements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgElementBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgSkinSVGImageViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSkinSVGImageViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSkinPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNoSelectedElement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliElementOpacityPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliElementOpacityCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliGlyphOpacityCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliGlyphOpacityPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
            this.SuspendLayout();
            // 
            // svgColorWrapperBindingSource
            // 
            this.svgColorWrapperBindingSource.DataSource = typeof(DevExpress.Utils.Svg.SvgColor);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Controls.Add(this.tbGlyphOpacity);
            this.layoutControl1.Controls.Add(this.tbImageOpacity);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.ceElements);
            this.layoutControl1.Controls.Add(this.colorEdit);
            this.layoutControl1.Controls.Add(this.ilColors);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-642, 321, 650, 655);
            this.layoutControl1.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(879, 403);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Location = new System.Drawing.Point(593, 187);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(264, 83);
            this.panelControl2.TabIndex = 13;
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(2, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.labelControl1.Size = new System.Drawing.Size(260, 79);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Select an element\r\nto change its color";
            // 
            // tbGlyphOpacity
            // 
            this.tbGlyphOpacity.EditValue = null;
            this.tbGlyphOpacity.Location = new System.Drawing.Point(413, 333);
            this.tbGlyphOpacity.Name = "tbGlyphOpacity";
            this.tbGlyphOpacity.Properties.AutoSize = false;
            this.tbGlyphOpacity.Properties.EditValueChangedDelay = 1;
            this.tbGlyphOpacity.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.tbGlyphOpacity.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbGlyphOpacity.Properties.Maximum = 100;
            this.tbGlyphOpacity.Properties.SmallChange = 5;
            this.tbGlyphOpacity.Properties.SmallChangeUseMode = DevExpress.XtraEditors.Repository.SmallChangeUseMode.ArrowKeysAndMouse;
            this.tbGlyphOpacity.Properties.TickFrequency = 5;
            this.tbGlyphOpacity.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbGlyphOpacity.Size = new System.Drawing.Size(166, 22);
            this.tbGlyphOpacity.StyleController = this.layoutControl1;
            this.tbGlyphOpacity.TabIndex = 12;
            this.tbGlyphOpacity.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.tbImageOpacity_EditValueChanging);
            // 
            // tbImageOpacity
            // 
            this.tbImageOpacity.EditValue = null;
            this.tbImageOpacity.Location = new System.Drawing.Point(12, 333);
            this.tbImageOpacity.Name = "tbImageOpacity";
            this.tbImageOpacity.Properties.AutoSize = false;
            this.tbImageOpacity.Properties.EditValueChangedDelay = 1;
            this.tbImageOpacity.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.tbImageOpacity.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbImageOpacity.Properties.Maximum = 100;
            this.tbImageOpacity.Properties.SmallChange = 5;
            this.tbImageOpacity.Properties.SmallChangeUseMode = DevExpress.XtraEditors.Repository.SmallChangeUseMode.ArrowKeysAndMouse;
            this.tbImageOpacity.Properties.TickFrequency = 5;
            this.tbImageOpacity.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbImageOpacity.Size = new System.Drawing.Size(178, 22);
            this.tbImageOpacity.StyleController = this.layoutControl1;
            this.tbImageOpacity.TabIndex = 11;
            this.tbImageOpacity.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.tbImageOpacity_EditValueChanging);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.skinSvgImageViewer1);
            this.panelControl1.Location = new System.Drawing.Point(24, 39);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(543, 278);
            this.panelControl1.TabIndex = 10;
            // 
            // skinSvgImageViewer1
            // 
            this.skinSvgImageViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinSvgImageViewer1.GlyphStatePalette = null;
            this.skinSvgImageViewer1.ImageStatePalette = null;
            this.skinSvgImageViewer1.Location = new System.Drawing.Point(2, 2);
            this.skinSvgImageViewer1.Name = "skinSvgImageViewer1";
            this.skinSvgImageViewer1.SelectedElement = null;
            this.skinSvgImageViewer1.Selection = ((System.Collections.Hashtable)(resources.GetObject("skinSvgImageViewer1.Selection")));
            this.skinSvgImageViewer1.SelectionUpdate = false;
            this.skinSvgImageViewer1.Size = new System.Drawing.Size(539, 274);
            this.skinSvgImageViewer1.SkinPalette = null;
            this.skinSvgImageViewer1.SynchronizeViewProperties = true;
            this.skinSvgImageViewer1.TabIndex = 0;
            // 
            // ceElements
            // 
            this.ceElements.Location = new System.Drawing.Point(595, 39);
            this.ceElements.Name = "ceElements";
            this.ceElements.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceElements.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Element Name")});
            this.ceElements.Properties.DataSource = this.svgElementBindingSource;
            this.ceElements.Properties.DisplayMember = "Name";
            this.ceElements.Properties.NullText = "";
            this.ceElements.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.ceElements.Size = new System.Drawing.Size(260, 20);
            this.ceElements.StyleController = this.layoutControl1;
            this.ceElements.TabIndex = 5;
            // 
            // svgElementBindingSource
            // 
            this.svgElementBindingSource.DataSource = typeof(SkinEditor.ViewModel.SkinSvgElementWrapper);
            // 
            // colorEdit
            // 
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Enabled = false;
            this.colorEdit.Location = new System.Drawing.Point(593, 295);
            this.colorEdit.Name = "colorEdit";
            this.colorEdit.Properties.ActionButtonIndex = 1;
            this.colorEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            editorButtonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
            editorButtonImageOptions2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions2.SvgImage")));
            this.colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Magnifier", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "ColorEdit", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.colorEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colorEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.colorEdit.Properties.ValidateOnEnterKey = true;
            this.colorEdit.Size = new System.Drawing.Size(264, 24);
            this.colorEdit.StyleController = this.layoutControl1;
            this.colorEdit.TabIndex = 14;
            this.colorEdit.ButtonClick += colorEdit_ButtonClick;
            this.colorEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(colorEdit_EditValueChanging);
            // 
            // ilColors
            // 
            this.ilColors.Cursor = System.Windows.Forms.Cursors.Default;
            this.ilColors.GradientAngle = 0;
            this.ilColors.Location = new System.Drawing.Point(593, 86);
            this.ilColors.Name = "ilColors";
            this.ilColors.Opacity = 0D;
            this.ilColors.ShowFocusRect = false;
            this.ilColors.ShowOpacityEditor = true;
            this.ilColors.Size = new System.Drawing.Size(264, 76);
            this.ilColors.StyleController = this.layoutControl1;
            this.ilColors.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup1.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lgSkinSVGImageViewer,
            this.layoutControlGroup3,
            this.lciImageOpacity,
            this.lciGlyphOpacity,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.sliElementOpacityPercent,
            this.sliElementOpacityCaption,
            this.sliGlyphOpacityCaption,
            this.sliGlyphOpacityPercent,
            this.emptySpaceItem3});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(879, 403);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lgSkinSVGImageViewer
            // 
            this.lgSkinSVGImageViewer.GroupBordersVisible = false;
            this.lgSkinSVGImageViewer.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciSkinSVGImageViewer});
            this.lgSkinSVGImageViewer.Location = new System.Drawing.Point(0, 0);
            this.lgSkinSVGImageViewer.Name = "lgSkinSVGImageViewer";
            this.lgSkinSVGImageViewer.Size = new System.Drawing.Size(571, 321);
            // 
            // lciSkinSVGImageViewer
            // 
            this.lciSkinSVGImageViewer.Control = this.panelControl1;
            this.lciSkinSVGImageViewer.Location = new System.Drawing.Point(0, 0);
            this.lciSkinSVGImageViewer.Name = "lciSkinSVGImageViewer";
            this.lciSkinSVGImageViewer.Size = new System.Drawing.Size(547, 297);
            this.lciSkinSVGImageViewer.Text = " ";
            this.lciSkinSVGImageViewer.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciSkinSVGImageViewer.TextSize = new System.Drawing.Size(74, 12);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.lciSkinPalette,
            this.lciColorEdit,
            this.lciNoSelectedElement});
            this.layoutControlGroup3.Location = new System.Drawing.Point(571, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(288, 321);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.ceElements;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(264, 39);
            this.layoutControlItem2.Text = "SELECTED SHAPE";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(74, 12);
            // 
            // lciSkinPalette
            // 
            this.lciSkinPalette.Control = this.ilColors;
            this.lciSkinPalette.Location = new System.Drawing.Point(0, 39);
            this.lciSkinPalette.Name = "lciSkinPalette";
            this.lciSkinPalette.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.lciSkinPalette.Size = new System.Drawing.Size(264, 101);
            this.lciSkinPalette.Text = "SKIN PALETTE";
            this.lciSkinPalette.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciSkinPalette.TextSize = new System.Drawing.Size(74, 12);
            this.lciSkinPalette.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lciColorEdit
            // 
            this.lciColorEdit.Control = this.colorEdit;
            this.lciColorEdit.Location = new System.Drawing.Point(0, 248);
            this.lciColorEdit.Name = "lciColorEdit";
            this.lciColorEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.lciColorEdit.Size = new System.Drawing.Size(264, 49);
            this.lciColorEdit.Text = "CUSTOM COLOR";
            this.lciColorEdit.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciColorEdit.TextSize = new System.Drawing.Size(74, 12);
            // 
            // lciNoSelectedElement
            // 
            this.lciNoSelectedElement.Control = this.panelControl2;
            this.lciNoSelectedElement.Location = new System.Drawing.Point(0, 140);
            this.lciNoSelectedElement.MinSize = new System.Drawing.Size(5, 5);
            this.lciNoSelectedElement.Name = "lciNoSelectedElement";
            this.lciNoSelectedElement.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.lciNoSelectedElement.Size = new System.Drawing.Size(264, 108);
            this.lciNoSelectedElement.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNoSelectedElement.Text = "SKIN PALETTE";
            this.lciNoSelectedElement.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciNoSelectedElement.TextSize = new System.Drawing.Size(74, 12);
            // 
            // lciImageOpacity
            // 
            this.lciImageOpacity.Control = this.tbImageOpacity;
            this.lciImageOpacity.Location = new System.Drawing.Point(0, 321);
            this.lciImageOpacity.MaxSize = new System.Drawing.Size(182, 26);
            this.lciImageOpacity.MinSize = new System.Drawing.Size(182, 26);
            this.lciImageOpacity.Name = "lciImageOpacity";
            this.lciImageOpacity.Size = new System.Drawing.Size(182, 26);
            this.lciImageOpacity.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciImageOpacity.Text = "ELEMENT OPACITY";
            this.lciImageOpacity.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.lciImageOpacity.TextSize = new System.Drawing.Size(0, 0);
            this.lciImageOpacity.TextVisible = false;
            // 
            // lciGlyphOpacity
            // 
            this.lciGlyphOpacity.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciGlyphOpacity.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciGlyphOpacity.Control = this.tbGlyphOpacity;
            this.lciGlyphOpacity.Location = new System.Drawing.Point(401, 321);
            this.lciGlyphOpacity.MaxSize = new System.Drawing.Size(170, 26);
            this.lciGlyphOpacity.MinSize = new System.Drawing.Size(170, 26);
            this.lciGlyphOpacity.Name = "lciGlyphOpacity";
            this.lciGlyphOpacity.Size = new System.Drawing.Size(170, 26);
            this.lciGlyphOpacity.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciGlyphOpacity.Text = "GLYPH OPACITY";
            this.lciGlyphOpacity.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.lciGlyphOpacity.TextSize = new System.Drawing.Size(0, 0);
            this.lciGlyphOpacity.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(219, 321);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(148, 42);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(571, 321);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(288, 42);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // sliElementOpacityPercent
            // 
            this.sliElementOpacityPercent.AllowHotTrack = false;
            this.sliElementOpacityPercent.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliElementOpacityPercent.AppearanceItemCaption.Options.UseFont = true;
            this.sliElementOpacityPercent.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sliElementOpacityPercent.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.sliElementOpacityPercent.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sliElementOpacityPercent.Location = new System.Drawing.Point(182, 321);
            this.sliElementOpacityPercent.Name = "sliElementOpacity";
            this.sliElementOpacityPercent.Size = new System.Drawing.Size(37, 26);
            this.sliElementOpacityPercent.Text = "100 % ";
            this.sliElementOpacityPercent.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.sliElementOpacityPercent.TextSize = new System.Drawing.Size(33, 13);
            // 
            // sliElementOpacityCaption
            // 
            this.sliElementOpacityCaption.AllowHotTrack = false;
            this.sliElementOpacityCaption.Location = new System.Drawing.Point(0, 347);
            this.sliElementOpacityCaption.Name = "sliElementOpacityCaption";
            this.sliElementOpacityCaption.Size = new System.Drawing.Size(219, 16);
            this.sliElementOpacityCaption.Text = "IMAGE OPACITY";
            this.sliElementOpacityCaption.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.sliElementOpacityCaption.TextSize = new System.Drawing.Size(70, 12);
            // 
            // sliGlyphOpacityCaption
            // 
            this.sliGlyphOpacityCaption.AllowHotTrack = false;
            this.sliGlyphOpacityCaption.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sliGlyphOpacityCaption.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sliGlyphOpacityCaption.Location = new System.Drawing.Point(367, 347);
            this.sliGlyphOpacityCaption.Name = "sliGlyphOpacityCaption";
            this.sliGlyphOpacityCaption.Size = new System.Drawing.Size(204, 16);
            this.sliGlyphOpacityCaption.Text = "GLYPH OPACITY";
            this.sliGlyphOpacityCaption.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.sliGlyphOpacityCaption.TextSize = new System.Drawing.Size(70, 12);
            // 
            // sliGlyphOpacityPercent
            // 
            this.sliGlyphOpacityPercent.AllowHotTrack = false;
            this.sliGlyphOpacityPercent.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliGlyphOpacityPercent.AppearanceItemCaption.Options.UseFont = true;
            this.sliGlyphOpacityPercent.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sliGlyphOpacityPercent.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sliGlyphOpacityPercent.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sliGlyphOpacityPercent.Location = new System.Drawing.Point(367, 321);
            this.sliGlyphOpacityPercent.Name = "sliGlyphOpacity";
            this.sliGlyphOpacityPercent.Size = new System.Drawing.Size(34, 26);
            this.sliGlyphOpacityPercent.Text = "100 %";
            this.sliGlyphOpacityPercent.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.sliGlyphOpacityPercent.TextSize = new System.Drawing.Size(30, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 363);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 20);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(10, 20);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(859, 20);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.ItemStatePaletteViewModel);
            // 
            // ItemStatePaletteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ItemStatePaletteView";
            this.Size = new System.Drawing.Size(879, 403);
            ((System.ComponentModel.ISupportInitialize)(this.svgColorWrapperBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbGlyphOpacity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGlyphOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageOpacity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceElements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgElementBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgSkinSVGImageViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSkinSVGImageViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSkinPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNoSelectedElement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliElementOpacityPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliElementOpacityCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliGlyphOpacityCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliGlyphOpacityPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// The designer sets ViewModelType to ItemStatePaletteViewModel, and every binding and
        /// trigger in OnLoad goes through this context.
        /// </summary>
        private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        /// <summary>
        /// Filled from the view model's SkinPaletteColors, and supplies the rows of ilColors.
        /// </summary>
        private System.Windows.Forms.BindingSource svgColorWrapperBindingSource;
        private DevExpress.XtraEditors.LookUpEdit ceElements;
        /// <summary>
        /// Filled from the view model's Elements, and supplies the rows of ceElements, which shows
        /// their Name.
        /// </summary>
        private System.Windows.Forms.BindingSource svgElementBindingSource;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private SkinEditor.View.Common.SkinControls.SkinColorPickEdit colorEdit;
        private SkinImageListBox ilColors;
        /// <summary>
        /// Receives most of the bindings, including both bitmaps, both state palettes, the skin
        /// palette, the selection and the selection-update flag.
        /// </summary>
        private DevExpress.Utils.Svg.SvgImageViewer skinSvgImageViewer1;
        private SkinEditor.Common.SkinLayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup lgSkinSVGImageViewer;
        private DevExpress.XtraLayout.LayoutControlItem lciSkinSVGImageViewer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// Hidden by the designer and shown only by the SelectionUpdate trigger once something is
        /// selected.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lciSkinPalette;
        private DevExpress.XtraLayout.LayoutControlItem lciColorEdit;
        /// <summary>
        /// Ranges from 0 to 100 in whole percent, and is converted to and from the view model's 0
        /// to 1 fraction.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl tbImageOpacity;
        private DevExpress.XtraLayout.LayoutControlItem lciImageOpacity;
        private DevExpress.XtraEditors.TrackBarControl tbGlyphOpacity;
        private DevExpress.XtraLayout.LayoutControlItem lciGlyphOpacity;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.SimpleLabelItem sliElementOpacityPercent;
        private DevExpress.XtraLayout.SimpleLabelItem sliElementOpacityCaption;
        private DevExpress.XtraLayout.SimpleLabelItem sliGlyphOpacityCaption;
        private DevExpress.XtraLayout.SimpleLabelItem sliGlyphOpacityPercent;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Holds the hint panel and occupies the palette's place in the layout while the selection
        /// is empty.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lciNoSelectedElement;
    }
}
