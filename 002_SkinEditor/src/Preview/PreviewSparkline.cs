/*
 * Builds a skin preview, registered under the "Sparkline" view type, that shows six sparkline
 * editors using line, area, bar and win-loss views with fixed sample data. InitializeComponent
 * creates the editors and places them inside a tab page, root panel and inner panel. The
 * constructor then loads the data. UpdateLookAndFeel pushes a new skin to the root panel that
 * hosts every editor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Sparkline;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;

namespace SkinEditor.Preview {

#region Sparkline

[ViewType("Sparkline")]
public class PreviewSparkline : PreviewObjectBase {
	public PreviewSparkline() {
		InitializeComponent();
		BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
		// The leading 1d makes each array a double[], and the remaining integer literals convert
		// implicitly.
		sparklineEdit1.EditValue = new[] { 1d, 2, 4, 3, 5, 2, 3, 4 };
		sparklineEdit2.EditValue = new[] { 1d, 2, 4, 3, 5, 2, 3, 4 };
		sparklineEdit3.EditValue = new[] { 1d, 2, 4, 3, 5, 2, 3, 4 };
		// Editors 4 to 6 get negative values so the win-loss view and the sixth editor's
		// negative-point highlighting have something to show.
		sparklineEdit4.EditValue = new[] { 1d, -2, 4, 3, 5, -2, -3, 4 };
		sparklineEdit5.EditValue = new[] { 1d, -2, 4, 3, 5, 2, -3, 4 };
		sparklineEdit6.EditValue = new[] { 1d, -2, 4, 3, 5, 2, -3, 4 };
	}
	#region Init Edits
	void InitializeComponent() {
		DevExpress.Sparkline.LineSparklineView lineSparklineView1 = new DevExpress.Sparkline.LineSparklineView();
		DevExpress.Sparkline.AreaSparklineView areaSparklineView1 = new DevExpress.Sparkline.AreaSparklineView();
		DevExpress.Sparkline.BarSparklineView barSparklineView1 = new DevExpress.Sparkline.BarSparklineView();
		DevExpress.Sparkline.WinLossSparklineView winLossSparklineView1 = new DevExpress.Sparkline.WinLossSparklineView();
		DevExpress.Sparkline.LineSparklineView lineSparklineView2 = new DevExpress.Sparkline.LineSparklineView();
		DevExpress.Sparkline.AreaSparklineView areaSparklineView2 = new DevExpress.Sparkline.AreaSparklineView();
		this.sparklineEdit1 = new DevExpress.XtraEditors.SparklineEdit();
		this.sparklineEdit2 = new DevExpress.XtraEditors.SparklineEdit();
		this.sparklineEdit3 = new DevExpress.XtraEditors.SparklineEdit();
		this.sparklineEdit4 = new DevExpress.XtraEditors.SparklineEdit();
		this.sparklineEdit5 = new DevExpress.XtraEditors.SparklineEdit();
		this.sparklineEdit6 = new DevExpress.XtraEditors.SparklineEdit();
		this.xtraTabControl1 = new SkinEditor.Preview.Common.SkinXtraTabControl();
		this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
		this.skinRootPanel1 = new SkinEditor.Preview.Common.SkinRootPanel();
		this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit1.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit2.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit3.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit4.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit5.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit6.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
		this.xtraTabControl1.SuspendLayout();
		this.xtraTabPage1.SuspendLayout();
		this.skinRootPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
		this.SuspendLayout();
		// 
		// sparklineEdit1
		// 
		this.sparklineEdit1.Location = new System.Drawing.Point(3, 3);
		this.sparklineEdit1.Name = "sparklineEdit1";
		lineSparklineView1.HighlightEndPoint = true;
		lineSparklineView1.HighlightMaxPoint = true;
		lineSparklineView1.HighlightMinPoint = true;
		lineSparklineView1.HighlightStartPoint = true;
		this.sparklineEdit1.Properties.View = lineSparklineView1;
		this.sparklineEdit1.Size = new System.Drawing.Size(180, 60);
		this.sparklineEdit1.TabIndex = 1;
		// 
		// sparklineEdit2
		// 
		this.sparklineEdit2.Location = new System.Drawing.Point(3, 69);
		this.sparklineEdit2.Name = "sparklineEdit2";
		areaSparklineView1.HighlightEndPoint = true;
		areaSparklineView1.HighlightMaxPoint = true;
		areaSparklineView1.HighlightMinPoint = true;
		areaSparklineView1.HighlightStartPoint = true;
		this.sparklineEdit2.Properties.View = areaSparklineView1;
		this.sparklineEdit2.Size = new System.Drawing.Size(180, 60);
		this.sparklineEdit2.TabIndex = 2;
		// 
		// sparklineEdit3
		// 
		this.sparklineEdit3.Location = new System.Drawing.Point(3, 135);
		this.sparklineEdit3.Name = "sparklineEdit3";
		barSparklineView1.HighlightMaxPoint = true;
		barSparklineView1.HighlightMinPoint = true;
		this.sparklineEdit3.Properties.View = barSparklineView1;
		this.sparklineEdit3.Size = new System.Drawing.Size(180, 60);
		this.sparklineEdit3.TabIndex = 3;
		// 
		// sparklineEdit4
		// 
		this.sparklineEdit4.Location = new System.Drawing.Point(189, 135);
		this.sparklineEdit4.Name = "sparklineEdit4";
		this.sparklineEdit4.Properties.View = winLossSparklineView1;
		this.sparklineEdit4.Size = new System.Drawing.Size(180, 60);
		this.sparklineEdit4.TabIndex = 4;
		// 
		// sparklineEdit5
		// 
		this.sparklineEdit5.Location = new System.Drawing.Point(189, 3);
		this.sparklineEdit5.Name = "sparklineEdit5";
		this.sparklineEdit5.Properties.View = lineSparklineView2;
		this.sparklineEdit5.Size = new System.Drawing.Size(180, 60);
		this.sparklineEdit5.TabIndex = 5;
		// 
		// sparklineEdit6
		// 
		this.sparklineEdit6.Location = new System.Drawing.Point(189, 69);
		this.sparklineEdit6.Name = "sparklineEdit6";
		areaSparklineView2.HighlightNegativePoints = true;
		areaSparklineView2.ShowMarkers = true;
		this.sparklineEdit6.Properties.View = areaSparklineView2;
		this.sparklineEdit6.Size = new System.Drawing.Size(180, 60);
		this.sparklineEdit6.TabIndex = 6;
		// 
		// xtraTabControl1
		// 
		this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.xtraTabControl1.Location = new System.Drawing.Point(20, 20);
		this.xtraTabControl1.Name = "xtraTabControl1";
		this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
		this.xtraTabControl1.Size = new System.Drawing.Size(711, 463);
		this.xtraTabControl1.TabIndex = 7;
		this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xtraTabPage1});
		// 
		// xtraTabPage1
		// 
		this.xtraTabPage1.AutoScroll = true;
		this.xtraTabPage1.Controls.Add(this.skinRootPanel1);
		this.xtraTabPage1.Name = "xtraTabPage1";
		this.xtraTabPage1.Size = new System.Drawing.Size(705, 435);
		this.xtraTabPage1.Text = "MAIN";
		// 
		// skinRootPanel1
		// 
		this.skinRootPanel1.Controls.Add(this.panelControl1);
		this.skinRootPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.skinRootPanel1.Location = new System.Drawing.Point(0, 0);
		this.skinRootPanel1.Name = "skinRootPanel1";
		this.skinRootPanel1.Padding = new System.Windows.Forms.Padding(10);
		this.skinRootPanel1.Size = new System.Drawing.Size(705, 435);
		this.skinRootPanel1.TabIndex = 8;
		// 
		// panelControl1
		// 
		this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panelControl1.Controls.Add(this.sparklineEdit6);
		this.panelControl1.Controls.Add(this.sparklineEdit5);
		this.panelControl1.Controls.Add(this.sparklineEdit4);
		this.panelControl1.Controls.Add(this.sparklineEdit3);
		this.panelControl1.Controls.Add(this.sparklineEdit2);
		this.panelControl1.Controls.Add(this.sparklineEdit1);
		this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelControl1.Location = new System.Drawing.Point(10, 10);
		this.panelControl1.Name = "panelControl1";
		this.panelControl1.Size = new System.Drawing.Size(685, 415);
		this.panelControl1.TabIndex = 0;
		// 
		// PreviewSparkline
		// 
		this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(97)))), ((int)(((byte)(97)))));
		this.Appearance.Options.UseBackColor = true;
		this.Controls.Add(this.xtraTabControl1);
		this.Name = "PreviewSparkline";
		this.Size = new System.Drawing.Size(751, 503);
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit1.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit2.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit3.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit4.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit5.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.sparklineEdit6.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
		this.xtraTabControl1.ResumeLayout(false);
		this.xtraTabPage1.ResumeLayout(false);
		this.skinRootPanel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
		this.ResumeLayout(false);
	}
	DevExpress.XtraEditors.SparklineEdit sparklineEdit1;
	DevExpress.XtraEditors.SparklineEdit sparklineEdit2;
	DevExpress.XtraEditors.SparklineEdit sparklineEdit3;
	DevExpress.XtraEditors.SparklineEdit sparklineEdit4;
	DevExpress.XtraEditors.SparklineEdit sparklineEdit5;
	DevExpress.XtraEditors.SparklineEdit sparklineEdit6;
	private Common.SkinXtraTabControl xtraTabControl1;
	private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
	private Common.SkinRootPanel skinRootPanel1;
	private DevExpress.XtraEditors.PanelControl panelControl1;
	private IContainer components = null;
	protected override void Dispose(bool disposing) {
		if(disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	#endregion
	#region UpdateLookAndFeel
	public override void UpdateLookAndFeel(DevExpress.LookAndFeel.UserLookAndFeel skinLookAndFeel) {
		base.UpdateLookAndFeel(skinLookAndFeel);
		// Runs after the base update so the root panel and the editors inside it also pick up the
		// new look and feel.
		this.UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, this.skinRootPanel1);
	}
	#endregion
}
#endregion

}
