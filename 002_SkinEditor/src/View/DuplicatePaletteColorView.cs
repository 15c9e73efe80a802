/*
 * Builds the body of a fixed-size dialog for duplicating a palette color, with a name box, a "use
 * target skin as color source" check box, and OK and CANCEL buttons. InitializeComponent creates
 * the controls and the MVVMContext, which is tied to DuplicatePaletteColorViewModel. OnLoad then
 * binds the controls to that view model. OK is enabled only while the view model reports a valid
 * name.
 */
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using SkinEditor.Common;
using SkinEditor.View.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SkinEditor.View {
	[ViewType("DuplicatePaletteColorView")]
	public class DuplicatePaletteColorView : XtraUserControl, ISupportDialogParameters {
		private IContainer components;
		public MVVMContext mvvmContext;
		private SkinLayoutControl skinLayoutControl1;
		private LayoutControlGroup Root;
		private SkinCheckEdit ceUseTargetAsSource;
		private SkinDropDownButton btnApply;
		private SkinSimpleButton btnCancel;
		private LayoutControlItem lciBtnCancel;
		private LayoutControlItem lciBtnApply;
		private TextEdit teColorName;
		private EmptySpaceItem emptySpaceItem3;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem lciCeUseTargetAsSource;
		private LayoutControlItem layoutControlItem1;
		private EmptySpaceItem emptySpaceItem1;

		public DuplicatePaletteColorView() {
			InitializeComponent();
			InitializeFont();
		}
		/// <summary>
		/// Runs after InitializeComponent, so these SkinAppearance calls come after the designer's
		/// Segoe UI fonts.
		/// </summary>
		void InitializeFont() {
			SkinAppearance.ApplyFont(btnApply.Appearance);
			SkinAppearance.ApplyFont(btnCancel.Appearance);
			SkinAppearance.ApplyFont(ceUseTargetAsSource.Properties.Appearance);
		}
		#region ISupportDialogParameters
		/// <summary>
		/// The host dialog may not be resized and shows no caption image.
		/// </summary>
		bool ISupportDialogParameters.AllowFormResize { get { return false; } }
		System.Drawing.Image ISupportDialogParameters.CaptionImage { get { return null; } }
		/// <summary>
		/// Width is fixed at 450. Height follows the layout's minimum plus 100 for the form chrome
		/// (frame and title band) and larger fonts, so a 141-pixel minimum gives 241.
		/// </summary>
		Size ISupportDialogParameters.FormSize { get { return new Size(450, skinLayoutControl1.Root.MinSize.Height + 100); } }
		#endregion
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// The bindings are set here rather than in the constructor. This is after
			// InitializeComponent has created mvvmContext and set its view model type.
			var fluentAPI = mvvmContext.OfType<ViewModel.DuplicatePaletteColorViewModel>();
			fluentAPI.SetBinding(btnApply, x => x.Enabled, x => x.IsValidName);
			fluentAPI.SetBinding(teColorName, x => x.Text, x => x.ColorName);
			fluentAPI.SetBinding(ceUseTargetAsSource, x => x.Checked, x => x.UseTargetAsSource);
		}
		protected override void Dispose(bool disposing) {
			// The components container also holds mvvmContext, so disposing it disposes the
			// context.
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Lays out the name box, then the check box, a 10-pixel spacer, and a row with CANCEL and
		/// OK pushed right by a 404-wide empty item.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			this.skinLayoutControl1 = new SkinLayoutControl();
			this.teColorName = new TextEdit();
			this.btnApply = new SkinDropDownButton();
			this.btnCancel = new SkinSimpleButton();
			this.ceUseTargetAsSource = new SkinCheckEdit();
			this.Root = new LayoutControlGroup();
			this.lciBtnApply = new LayoutControlItem();
			this.lciBtnCancel = new LayoutControlItem();
			this.emptySpaceItem3 = new EmptySpaceItem();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.lciCeUseTargetAsSource = new LayoutControlItem();
			this.layoutControlItem1 = new LayoutControlItem();
			this.mvvmContext = new MVVMContext(this.components);
			this.emptySpaceItem1 = new EmptySpaceItem();
			((ISupportInitialize)(this.skinLayoutControl1)).BeginInit();
			this.skinLayoutControl1.SuspendLayout();
			((ISupportInitialize)(this.teColorName.Properties)).BeginInit();
			((ISupportInitialize)(this.ceUseTargetAsSource.Properties)).BeginInit();
			((ISupportInitialize)(this.Root)).BeginInit();
			((ISupportInitialize)(this.lciBtnApply)).BeginInit();
			((ISupportInitialize)(this.lciBtnCancel)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((ISupportInitialize)(this.lciCeUseTargetAsSource)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((ISupportInitialize)(this.mvvmContext)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			this.SuspendLayout();
			// 
			// skinLayoutControl1
			// 
			this.skinLayoutControl1.AllowCustomization = false;
			this.skinLayoutControl1.Controls.Add(this.teColorName);
			this.skinLayoutControl1.Controls.Add(this.btnApply);
			this.skinLayoutControl1.Controls.Add(this.btnCancel);
			this.skinLayoutControl1.Controls.Add(this.ceUseTargetAsSource);
			this.skinLayoutControl1.Dock = DockStyle.Fill;
			this.skinLayoutControl1.Location = new Point(0, 0);
			this.skinLayoutControl1.Name = "skinLayoutControl1";
			this.skinLayoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(218, 228, 650, 400);
			this.skinLayoutControl1.Root = this.Root;
			this.skinLayoutControl1.Size = new Size(632, 161);
			this.skinLayoutControl1.TabIndex = 0;
			this.skinLayoutControl1.Text = "skinLayoutControl1";
			// 
			// teColorName
			// 
			this.teColorName.Location = new Point(34, 49);
			this.teColorName.Name = "teColorName";
			this.teColorName.Size = new Size(564, 20);
			this.teColorName.StyleController = this.skinLayoutControl1;
			this.teColorName.TabIndex = 8;
			// 
			// btnApply
			// 
			this.btnApply.AllowFocus = false;
			this.btnApply.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnApply.Appearance.Options.UseFont = true;
			this.btnApply.DialogResult = DialogResult.OK;
			this.btnApply.DropDownArrowStyle = DropDownArrowStyle.Show;
			this.btnApply.Location = new Point(520, 119);
			this.btnApply.MaximumSize = new Size(0, 30);
			this.btnApply.MinimumSize = new Size(0, 30);
			this.btnApply.Name = "btnApply";
			this.btnApply.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
			this.btnApply.Size = new Size(100, 30);
			this.btnApply.StyleController = this.skinLayoutControl1;
			this.btnApply.TabIndex = 7;
			this.btnApply.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.AllowFocus = false;
			this.btnCancel.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Appearance.Options.UseFont = true;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(416, 119);
			this.btnCancel.MaximumSize = new Size(0, 30);
			this.btnCancel.MinimumSize = new Size(0, 30);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
			this.btnCancel.Size = new Size(100, 30);
			this.btnCancel.StyleController = this.skinLayoutControl1;
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "CANCEL";
			// 
			// ceUseTargetAsSource
			// 
			this.ceUseTargetAsSource.Location = new Point(30, 73);
			this.ceUseTargetAsSource.Name = "ceUseTargetAsSource";
			this.ceUseTargetAsSource.Properties.Appearance.Font = new Font("Segoe UI", 8.25F);
			this.ceUseTargetAsSource.Properties.Appearance.Options.UseFont = true;
			this.ceUseTargetAsSource.Properties.Caption = "Use target skin as color source";
			this.ceUseTargetAsSource.Size = new Size(179, 19);
			this.ceUseTargetAsSource.StyleController = this.skinLayoutControl1;
			this.ceUseTargetAsSource.TabIndex = 5;
			// 
			// Root
			// 
			this.Root.AppearanceGroup.Font = new Font("Segoe UI", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Root.AppearanceGroup.Options.UseFont = true;
			this.Root.AppearanceItemCaption.Font = new Font("Segoe UI", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Root.AppearanceItemCaption.ForeColor = Color.FromArgb(32, 31, 53);
			this.Root.AppearanceItemCaption.Options.UseFont = true;
			this.Root.AppearanceItemCaption.Options.UseForeColor = true;
			this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.Root.GroupBordersVisible = false;
			this.Root.Items.AddRange(new BaseLayoutItem[] {
			this.lciBtnApply,
			this.lciBtnCancel,
			this.emptySpaceItem3,
			this.layoutControlGroup1,
			this.emptySpaceItem1});
			this.Root.Name = "Root";
			this.Root.Size = new Size(632, 161);
			this.Root.TextVisible = false;
			// 
			// lciBtnApply
			// 
			this.lciBtnApply.Control = this.btnApply;
			this.lciBtnApply.Location = new Point(508, 107);
			this.lciBtnApply.Name = "lciBtnApply";
			this.lciBtnApply.Size = new Size(104, 34);
			this.lciBtnApply.TextSize = new Size(0, 0);
			this.lciBtnApply.TextVisible = false;
			// 
			// lciBtnCancel
			// 
			this.lciBtnCancel.Control = this.btnCancel;
			this.lciBtnCancel.Location = new Point(404, 107);
			this.lciBtnCancel.Name = "lciBtnCancel";
			this.lciBtnCancel.Size = new Size(104, 34);
			this.lciBtnCancel.TextSize = new Size(0, 0);
			this.lciBtnCancel.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new Point(0, 97);
			this.emptySpaceItem3.MaxSize = new Size(0, 10);
			this.emptySpaceItem3.MinSize = new Size(10, 10);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new Size(612, 10);
			this.emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
			this.emptySpaceItem3.TextSize = new Size(0, 0);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
			this.lciCeUseTargetAsSource,
			this.layoutControlItem1});
			this.layoutControlGroup1.Location = new Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 20, 20, 10);
			this.layoutControlGroup1.Size = new Size(612, 97);
			// 
			// lciCeUseTargetAsSource
			// 
			this.lciCeUseTargetAsSource.Control = this.ceUseTargetAsSource;
			this.lciCeUseTargetAsSource.Location = new Point(0, 39);
			this.lciCeUseTargetAsSource.Name = "lciCeUseTargetAsSource";
			this.lciCeUseTargetAsSource.Padding = new DevExpress.XtraLayout.Utils.Padding(-2, 2, 2, 2);
			this.lciCeUseTargetAsSource.Size = new Size(568, 24);
			this.lciCeUseTargetAsSource.TextSize = new Size(0, 0);
			this.lciCeUseTargetAsSource.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.teColorName;
			this.layoutControlItem1.Location = new Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new Size(568, 39);
			this.layoutControlItem1.Text = "NEW COLOR NAME";
			this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem1.TextSize = new Size(83, 12);
			// 
			// mvvmContext
			// 
			this.mvvmContext.ContainerControl = this;
			this.mvvmContext.ViewModelType = typeof(SkinEditor.ViewModel.DuplicatePaletteColorViewModel);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new Point(0, 107);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new Size(404, 34);
			this.emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// DuplicatePaletteColorView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.skinLayoutControl1);
			this.Name = "DuplicatePaletteColorView";
			this.Size = new Size(632, 161);
			((ISupportInitialize)(this.skinLayoutControl1)).EndInit();
			this.skinLayoutControl1.ResumeLayout(false);
			((ISupportInitialize)(this.teColorName.Properties)).EndInit();
			((ISupportInitialize)(this.ceUseTargetAsSource.Properties)).EndInit();
			((ISupportInitialize)(this.Root)).EndInit();
			((ISupportInitialize)(this.lciBtnApply)).EndInit();
			((ISupportInitialize)(this.lciBtnCancel)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((ISupportInitialize)(this.lciCeUseTargetAsSource)).EndInit();
			((ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((ISupportInitialize)(this.mvvmContext)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
