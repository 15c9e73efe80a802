/*
 * Previews a skin on a grid whose view style and display options are picked in a side panel.
 * Choosing a style replaces the grid's main view. For grid views it also wires preview text and a
 * group summary, carries the option checkboxes over and disposes the old view. The initGrid flag
 * skips that carry-over while the constructor selects the first style. Look-and-feel updates are
 * parented to the grid, the splitter and the option panel's controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace SkinEditor.Preview {
	[DevExpress.Utils.MVVM.UI.ViewType("Grid")]
	public class PreviewGrid : PreviewObjectBase {
		/// <summary>
		/// Set only around the constructor's first style selection.
		/// </summary>
		private bool initGrid = false;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraEditors.RadioGroup rgViewStyle;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.CheckEdit ceEven;
		private DevExpress.XtraEditors.CheckEdit ceOdd;
		private DevExpress.XtraEditors.CheckEdit cePreview;
		private DevExpress.XtraEditors.CheckEdit ceViewCaption;
		private System.ComponentModel.IContainer components = null;

		public PreviewGrid() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			((ScrollableControl)splitContainerControl1.Panel1).DockPadding.All = 4;
			splitContainerControl1.Panel2.SizeChanged += new EventHandler(splitContainerControl1_Panel2_SizeChanged);
			initGrid = true;
			rgViewStyle.SelectedIndex = 0;
			initGrid = false;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.ceViewCaption = new DevExpress.XtraEditors.CheckEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.ceEven = new DevExpress.XtraEditors.CheckEdit();
			this.ceOdd = new DevExpress.XtraEditors.CheckEdit();
			this.cePreview = new DevExpress.XtraEditors.CheckEdit();
			this.rgViewStyle = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ceViewCaption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ceEven.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ceOdd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cePreview.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgViewStyle.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(381, 312);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			// 
			// splitContainerControl1.Panel1
			// 
			this.splitContainerControl1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitContainerControl1.Panel1.Controls.Add(this.gridControl1);
			this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
			// 
			// splitContainerControl1.Panel2
			// 
			this.splitContainerControl1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitContainerControl1.Panel2.Controls.Add(this.ceViewCaption);
			this.splitContainerControl1.Panel2.Controls.Add(this.label1);
			this.splitContainerControl1.Panel2.Controls.Add(this.ceEven);
			this.splitContainerControl1.Panel2.Controls.Add(this.ceOdd);
			this.splitContainerControl1.Panel2.Controls.Add(this.cePreview);
			this.splitContainerControl1.Panel2.Controls.Add(this.rgViewStyle);
			this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(552, 312);
			this.splitContainerControl1.SplitterPosition = 165;
			this.splitContainerControl1.TabIndex = 1;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// ceViewCaption
			// 
			this.ceViewCaption.Location = new System.Drawing.Point(8, 185);
			this.ceViewCaption.Name = "ceViewCaption";
			this.ceViewCaption.Properties.Caption = "Show View Caption";
			this.ceViewCaption.Size = new System.Drawing.Size(136, 19);
			this.ceViewCaption.TabIndex = 5;
			this.ceViewCaption.CheckedChanged += new System.EventHandler(this.ceViewCaption_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "View Style:";
			// 
			// ceEven
			// 
			this.ceEven.Location = new System.Drawing.Point(8, 136);
			this.ceEven.Name = "ceEven";
			this.ceEven.Properties.Caption = "EvenRow Appearance";
			this.ceEven.Size = new System.Drawing.Size(136, 19);
			this.ceEven.TabIndex = 2;
			this.ceEven.CheckedChanged += new System.EventHandler(this.ce_CheckedChanged);
			// 
			// ceOdd
			// 
			this.ceOdd.Location = new System.Drawing.Point(8, 160);
			this.ceOdd.Name = "ceOdd";
			this.ceOdd.Properties.Caption = "OddRow Appearance";
			this.ceOdd.Size = new System.Drawing.Size(136, 19);
			this.ceOdd.TabIndex = 3;
			this.ceOdd.CheckedChanged += new System.EventHandler(this.ce_CheckedChanged);
			// 
			// cePreview
			// 
			this.cePreview.Location = new System.Drawing.Point(8, 112);
			this.cePreview.Name = "cePreview";
			this.cePreview.Properties.Caption = "Show Preview";
			this.cePreview.Size = new System.Drawing.Size(136, 19);
			this.cePreview.TabIndex = 1;
			this.cePreview.CheckedChanged += new System.EventHandler(this.ce_CheckedChanged);
			// 
			// rgViewStyle
			// 
			this.rgViewStyle.Location = new System.Drawing.Point(8, 28);
			this.rgViewStyle.Name = "rgViewStyle";
			this.rgViewStyle.Properties.Columns = 1;
			this.rgViewStyle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																											   new DevExpress.XtraEditors.Controls.RadioGroupItem("GridView", "Grid View"),
																											   new DevExpress.XtraEditors.Controls.RadioGroupItem("BandedGridView", "Banded View"),
																											   new DevExpress.XtraEditors.Controls.RadioGroupItem("CardView", "Card View")});
			this.rgViewStyle.Size = new System.Drawing.Size(148, 76);
			this.rgViewStyle.TabIndex = 0;
			this.rgViewStyle.SelectedIndexChanged += new System.EventHandler(this.rgViewStyle_SelectedIndexChanged);
			// 
			// PreviewGrid
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.Controls.Add(this.splitContainerControl1);
			this.Name = "PreviewGrid";
			this.Size = new System.Drawing.Size(552, 312);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ceViewCaption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ceEven.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ceOdd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cePreview.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgViewStyle.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
			base.UpdateLookAndFeel(skinLookAndFeel);
			gridControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
			splitContainerControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
			SetChildControlsLookAndFeel(skinLookAndFeel, splitContainerControl1.Panel2);
		}
		private void splitContainerControl1_Panel2_SizeChanged(object sender, EventArgs e) {
			// Mirrors the radio group's left margin on the right: with Left 8 and a panel 165
			// wide, all four controls become 149 wide.
			int newWidth = splitContainerControl1.Panel2.Width - rgViewStyle.Left * 2;
			rgViewStyle.Width = cePreview.Width = ceEven.Width = ceOdd.Width = newWidth;
		}

		private void rgViewStyle_SelectedIndexChanged(object sender, System.EventArgs e) {
			BaseView aLast = gridControl1.MainView;
			// EditValue holds the item value, "GridView", "BandedGridView" or "CardView", which
			// CreateView takes as the view type name.
			gridControl1.MainView = gridControl1.CreateView(rgViewStyle.EditValue.ToString());
			if(gridControl1.MainView is GridView) {
				((GridView)gridControl1.MainView).CalcPreviewText += new CalcPreviewTextEventHandler(CalcPreviewText);
				((GridView)gridControl1.MainView).GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "UnitPrice");
			}
			// The handler comes off the outgoing view before that view is disposed below.
			if(aLast is GridView) {
				((GridView)aLast).CalcPreviewText -= new CalcPreviewTextEventHandler(CalcPreviewText);
			}
			new DevExpress.XtraGrid.Design.XViewsPrinting(gridControl1, true);
			// The old view is passed so its grouping state can be checked against the new view.
			if(!initGrid) SetAppearances(aLast as GridView);
			aLast.Dispose();
			// The checkbox follows the new view's own setting.
			ceViewCaption.Checked = ((ColumnView)gridControl1.MainView).OptionsView.ShowViewCaption;
		}

		private void CalcPreviewText(object sender, CalcPreviewTextEventArgs e) {
			// Only every third row gets text: handle 1 gets one line, 4 and 7 get two, and 0, 2, 3
			// get none; negative handles never leave remainder 1.
			if(e.RowHandle % 3 == 1) {
				e.PreviewText = "The preview text..." + (e.RowHandle > 1 ? "\r\nThe second line of the preview text." : "");
			}
		}

		private void SetAppearances(GridView oldView) {
			GridView gridView = gridControl1.MainView as GridView;
			// The three checkboxes apply only to a GridView; for any other view they are disabled
			// and nothing is set.
			cePreview.Enabled = ceEven.Enabled = ceOdd.Enabled = gridView != null;
			if(gridView == null) return;
			gridView.OptionsView.AutoCalcPreviewLineCount = gridView.OptionsView.ShowPreview = cePreview.Checked;
			gridView.OptionsView.EnableAppearanceEvenRow = ceEven.Checked;
			gridView.OptionsView.EnableAppearanceOddRow = ceOdd.Checked;
			// With no old view, as for a checkbox toggle, grouping is left alone; an ungrouped old
			// view clears grouping on the new one.
			if (oldView == null) return;
			if (oldView.GroupCount == 0) gridView.ClearGrouping();
		}

		private void ce_CheckedChanged(object sender, System.EventArgs e) {
			SetAppearances(null);
		}

		/// <summary>
		/// The cast expects a ColumnView, which each of the three offered styles is.
		/// </summary>
		private void ceViewCaption_CheckedChanged(object sender, System.EventArgs e) {
			((ColumnView)gridControl1.MainView).OptionsView.ShowViewCaption = ceViewCaption.Checked;
		}
	}
}
