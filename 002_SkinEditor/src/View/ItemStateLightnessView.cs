/*
 * Hosts a preview of a skin item's SVG image next to a shape picker, an on/off switch for
 * lightness adjustment and a lightness slider. The constructor tweaks the designer's layout
 * spacing and fonts and hooks the wheel handler, and OnLoad binds every control to
 * ItemStateLightnessViewModel through the MVVM context. View model changes to colors or tone queue
 * a repaint of the viewer. Outside callers can read or set the picked shape by list index and ask
 * the viewer to recompute its zoom.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraLayout;
using DevExpress.Utils.Svg;
using DevExpress.Utils.MVVM.UI;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils.MVVM;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using SkinEditor.Common;
using SkinEditor.Properties;
using DevExpress.XtraEditors;
#endregion

namespace SkinEditor.View {
	[ViewType("ItemStateLightnessView")]
	public partial class ItemStateLightnessView : XtraUserControl {
		/// <summary>
		/// Starts as Color.Empty and is set once in the constructor to the Highlight color of the
		/// common skin for this control's look and feel.
		/// </summary>
		readonly Color HighlightColor = Color.Empty;
		public ItemStateLightnessView() {
			InitializeComponent();
			HighlightColor = CommonSkins.GetSkin(this.LookAndFeel).Colors.GetColor(CommonColors.Highlight);
			// Each Padding here is built from left, right, top and bottom, in that order. Most
			// keep the designer values and shift only one or two sides. For example, the slider
			// item gets -11 on the left and right so its track reaches past its cell edges.
			lgSkinSVGImageViewer.Spacing = new DevExpress.XtraLayout.Utils.Padding(lgSkinSVGImageViewer.Spacing.Left, 8, lgSkinSVGImageViewer.Spacing.Top, lgSkinSVGImageViewer.Spacing.Bottom - 7);
			lgProperties.Spacing = new DevExpress.XtraLayout.Utils.Padding(8, lgProperties.Spacing.Right, lgProperties.Spacing.Top, lgProperties.Spacing.Bottom - 7);
			lciTsUseLightness.Spacing = new DevExpress.XtraLayout.Utils.Padding(lciTsUseLightness.Spacing.Left, 1, lciTsUseLightness.Spacing.Top, lciTsUseLightness.Spacing.Bottom);
			slLighness.Spacing = new DevExpress.XtraLayout.Utils.Padding(slLighness.Spacing.Left, 1, (slLighness.Spacing.Top - 2), slLighness.Spacing.Bottom  + 2);
			lciTbLightness.Spacing = new DevExpress.XtraLayout.Utils.Padding(-11, -11, 0, 0);
			slLightnessPrecent.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, -2, 2);
			layoutControlGroup2.Spacing  = layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, layoutControlGroup3.Spacing.Top, layoutControlGroup3.Spacing.Bottom);
			InitializeFont();
			// Wheel scrolling runs through the step-size switch below.
			tbLightness.MouseWheel += TbLightnessOnMouseWheel;
		}
		/// <summary>
		/// While Ctrl is held the slider's small step becomes 1, otherwise it is 5. The designer
		/// applies that step to arrow keys and mouse.
		/// </summary>
		private void TbLightnessOnMouseWheel(object sender, MouseEventArgs e) {
			TrackBarControl trackBar = sender as TrackBarControl;
			if (trackBar == null)
				return;
			if ((ModifierKeys & Keys.Control) != 0) {
				trackBar.Properties.SmallChange = 1;
				return;
			}
			trackBar.Properties.SmallChange = 5;
		}
		void InitializeFont() {
			SkinAppearance.ApplyFont(Appearance);
			SkinAppearance.ApplyFont(layoutControl1.Appearance.Control);
			SkinAppearance.ApplyFont(layoutControl1.Appearance.ControlFocused);
			SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceItemCaption);
			SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceTabPage.Header);
			SkinAppearance.ApplyFont(ceElements.Properties.Appearance);
			SkinAppearance.ApplyFont(ceElements.Properties.AppearanceDropDown);
			SkinAppearance.ApplyFont(ceElements.Properties.AppearanceDropDownHeader);
		}
		/// <summary>
		/// Posts the refresh to the viewer's message queue rather than drawing at once, so it runs
		/// after the binding update that caused it has returned.
		/// </summary>
		System.IAsyncResult RefreshImage() {
			return skinSvgImageViewer1.BeginInvoke(new Action(() => {
				skinSvgImageViewer1.Refresh();
			}));
		}
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			var mvvmContext = this.mvvmContext1.OfType<SkinEditor.ViewModel.ItemStateLightnessViewModel>();
			mvvmContext.SetObjectDataSourceBinding(svgElementBindingSource, x => x.Elements);
			mvvmContext.SetBinding(skinSvgImageViewer1, x => x.ImageSvgBitmap, x => x.ImageSvgBitmap);
			mvvmContext.SetBinding(skinSvgImageViewer1, x => x.GlyphSvgBitmap, x => x.GlyphSvgBitmap);
			mvvmContext.SetBinding(skinSvgImageViewer1, x => x.SelectedElement, x => x.SelectedElement);
			mvvmContext.SetBinding(skinSvgImageViewer1, x => x.Selection, x => x.Selection);
			// The slider holds whole numbers while ToneDelta is a fraction, so the value is scaled
			// by 100 both ways. For example, 0.25 shows as 25 and 25 goes back as 0.25. The value
			// is rounded, so 0.257 shows as 26.
			mvvmContext.SetBinding(tbLightness, x => x.EditValue, x => x.ToneDelta,
				x => (int)Math.Round(x * 100), 
				x => Convert.ToDouble(x) / 100);
			// The slider is enabled only when the switch item is enabled and tone delta is on. The
			// switch item's Enabled follows Editable through a later binding.
			mvvmContext.SetTrigger(x => x.UseToneDelta, (bool useToneDelta) => {
				lciTbLightness.Enabled = lciTsUseLightness.Enabled && useToneDelta;
			});
			// Recomputes the same enable rule when Editable changes, reading UseToneDelta from the
			// view model.
			mvvmContext.SetTrigger(x => x.Editable, (bool  editable) => {
				lciTbLightness.Enabled = editable && mvvmContext.ViewModel.UseToneDelta;
			});
			// The label shows ToneDelta as a whole percent, so 0.25 shows as 25 % (the spacing and
			// sign follow the current culture).
			mvvmContext.SetBinding(slLightnessPrecent, x => x.Text, x => x.ToneDelta,
				x => string.Format("{0:P0}", x), 
				x => Convert.ToDouble(x));
			mvvmContext.SetBinding(slLightnessPrecent, x => x.Enabled, x => x.Editable);
			mvvmContext.SetBinding(slLighness, x => x.Enabled, x => x.Editable);
			// The slider's range and its second and third designer labels (-10 and 10) take
			// MinToneDelta and MaxToneDelta unscaled.
			mvvmContext.SetBinding(tbLightness.Properties, x => x.Minimum, x => x.MinToneDelta);
			mvvmContext.SetBinding(tbLightness.Properties, x => x.Maximum, x => x.MaxToneDelta);
			mvvmContext.SetBinding(tbLightness.Properties.Labels[1], x => x.Value, x => x.MinToneDelta);
			mvvmContext.SetBinding(tbLightness.Properties.Labels[2], x => x.Value, x => x.MaxToneDelta);
			mvvmContext.SetBinding(tsUseLightness, x => x.EditValue, x => x.UseToneDelta);
			mvvmContext.SetBinding(lciTsUseLightness, x => x.Enabled, x => x.Editable);
			mvvmContext.SetBinding(skinSvgImageViewer1, x => x.SelectionUpdate, x => x.SelectionUpdate);
			mvvmContext.SetBinding(skinSvgImageViewer1, x => x.ImageStatePalette, x => x.ImagePalette);
			mvvmContext.SetBinding(skinSvgImageViewer1, x => x.GlyphStatePalette, x => x.GlyphPalette);
			mvvmContext.SetBinding(skinSvgImageViewer1, x => x.SkinPalette, x => x.SkinPalette);
			// To the editor, the view model's element becomes the first wrapper holding it, or
			// null if none does. Back to the view model, a wrapper gives its Element, and anything
			// else gives null.
			mvvmContext.SetBinding(ceElements, c => c.EditValue, x => x.SelectedElement, 
				x => mvvmContext.ViewModel.Elements.FirstOrDefault( r => r.Element == x), // view model property to edit value
				x => MayBe.Get(x as SkinEditor.ViewModel.SkinSvgElementWrapper, r => r.Element, null));// edit value to view model property
			// An empty BeginUpdate/EndUpdate pair makes the layout control redo its layout after
			// each selection update.
			mvvmContext.SetTrigger(x => x.SelectionUpdate, (bool selectedElement) => {
				layoutControl1.BeginUpdate();
				layoutControl1.EndUpdate();
			});
			mvvmContext.SetObjectDataSourceBinding(svgColorWrapperBindingSource, x => x.SkinPaletteColors);
			// Finds the owning SkinItemViewModel up the parent chain. With no such parent,
			// CommonSkin is set to null.
			SkinEditor.ViewModel.SkinItemViewModel viewModel = this.mvvmContext1.GetViewModel<SkinEditor.ViewModel.ItemStateLightnessViewModel>().GetParentViewModel<SkinEditor.ViewModel.SkinItemViewModel>(true);
			skinSvgImageViewer1.CommonSkin = MayBe.Get(viewModel, x => x.Item.Container.GetSkin(SkinProductId.Common), null);
			// Each of these color and tone changes queues one repaint of the preview.
			mvvmContext.SetTrigger(x => x.CustomColor, (Color customColor) => {
				RefreshImage();
			});
			mvvmContext.SetTrigger(x => x.SelectedSvgColor, (SvgColor selectedSvgColor) => {
				RefreshImage();
			});
			mvvmContext.SetTrigger(x => x.SelectedSkinPaletteSvgColor, (SvgColor SelectedSkinPaletteSvgColor) => {
				RefreshImage();
			});
			mvvmContext.SetTrigger(x => x.UseToneDelta, (bool glyphOpacity) => {
				RefreshImage();
			});
			mvvmContext.SetTrigger(x => x.ToneDelta, (double glyphOpacity) => {
				RefreshImage();
			});
		}
		/// <summary>
		/// Recomputes zoom and image bounds before redrawing, so the image fits the viewer's
		/// current size.
		/// </summary>
		public void UpdateImageZoomAndBounds() {
			skinSvgImageViewer1.CalcZoomAndImageBounds();
			skinSvgImageViewer1.Refresh();
		}
		/// <summary>
		/// Rejects values that are not a multiple of the current step. With a step of 5, 23 is
		/// refused and 25 accepted, and with a step of 1 every value passes.
		/// </summary>
		private void tbImageOpacity_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			TrackBarControl trackBar = sender as TrackBarControl;
			int value = Convert.ToInt32(e.NewValue); 
			e.Cancel = value % trackBar.Properties.SmallChange != 0;
		}
		/// <summary>
		/// An index of -1 clears the editor, and any other index selects that row of the element
		/// list.
		/// </summary>
		public void SetSelectedElement(int index) {
			if(index == -1) {
				ceElements.EditValue = null;
				return;
			}
			ceElements.ItemIndex = index;
		}
		public int GetSelectedElement() {
			return ceElements.ItemIndex;
		}
	}
}
