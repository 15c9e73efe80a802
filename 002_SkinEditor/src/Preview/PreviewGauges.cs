/*
 * Shows a gauge control inside a tab page, root panel and split panel so the skin being edited can
 * be previewed on it. The constructor builds the control tree, adds a default circular gauge to
 * the gauge control, and sets the gauge container to clear itself on restore. StorePreview saves
 * the gauge's layout and style into two memory streams in a PreviewSyncInfo under fixed keys, and
 * RestorePreview reads those same keys back, so both methods must agree on the key names. The side
 * button opens the preset manager and loads a chosen preset into the same gauge control.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils.MVVM.UI;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Presets.PresetManager;
using DevExpress.XtraEditors.Controls;
using SkinEditor.Preview.Common;
using DevExpress.LookAndFeel;
namespace SkinEditor.Preview {
    [ViewType("Gauges")]
    public class PreviewGauges : PreviewObjectBase, ISupportUpdateLookAndFeel {
        private SplitContainerControl splitContainerControlGauge;
        private GaugeControl gaugeControl;
        private SimpleButton btnChooseStyle;
        private SkinXtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private SkinRootPanel skinRootPanel1;
        private PanelControl panelControl1;
        private IContainer components;

        public PreviewGauges() {
            this.InitializeComponent();
            this.BorderStyle = BorderStyles.Default;
            // Must run after InitializeComponent, because it adds to gaugeControl, which that
            // method creates.
            CreateDefaultGauge();
            ((DevExpress.XtraGauges.Base.IGaugeContainer)gaugeControl).ForceClearOnRestore = true;
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.splitContainerControlGauge = new DevExpress.XtraEditors.SplitContainerControl();
            this.gaugeControl = new DevExpress.XtraGauges.Win.GaugeControl();
            this.btnChooseStyle = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new SkinEditor.Preview.Common.SkinXtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.skinRootPanel1 = new SkinEditor.Preview.Common.SkinRootPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlGauge)).BeginInit();
            this.splitContainerControlGauge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.skinRootPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControlGauge
            // 
            this.splitContainerControlGauge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControlGauge.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControlGauge.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControlGauge.Name = "splitContainerControlGauge";
            // 
            // splitContainerControlGauge.Panel1
            // 
            this.splitContainerControlGauge.Panel1.Controls.Add(this.gaugeControl);
            this.splitContainerControlGauge.Panel1.Text = "Panel1";
            // 
            // splitContainerControlGauge.Panel2
            // 
            this.splitContainerControlGauge.Panel2.Controls.Add(this.btnChooseStyle);
            this.splitContainerControlGauge.Panel2.Text = "Panel2";
            this.splitContainerControlGauge.Size = new System.Drawing.Size(576, 381);
            this.splitContainerControlGauge.SplitterPosition = 144;
            this.splitContainerControlGauge.TabIndex = 1;
            this.splitContainerControlGauge.Text = "splitContainerControlGauge";
            // 
            // gaugeControl
            // 
            this.gaugeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeControl.LayoutPadding = new DevExpress.XtraGauges.Core.Base.Thickness(25);
            this.gaugeControl.Location = new System.Drawing.Point(0, 0);
            this.gaugeControl.Name = "gaugeControl";
            this.gaugeControl.Size = new System.Drawing.Size(427, 381);
            this.gaugeControl.TabIndex = 0;
            // 
            // btnChooseStyle
            // 
            this.btnChooseStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnChooseStyle.Location = new System.Drawing.Point(0, 0);
            this.btnChooseStyle.Name = "btnChooseStyle";
            this.btnChooseStyle.Size = new System.Drawing.Size(144, 25);
            this.btnChooseStyle.TabIndex = 5;
            this.btnChooseStyle.Text = "Choose Gauge...";
            this.btnChooseStyle.Click += new System.EventHandler(this.btnChooseGauge_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(20, 20);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(602, 429);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.skinRootPanel1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(596, 401);
            this.xtraTabPage1.Text = "MAIN";
            // 
            // skinRootPanel1
            // 
            this.skinRootPanel1.Controls.Add(this.panelControl1);
            this.skinRootPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinRootPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinRootPanel1.Name = "skinRootPanel1";
            this.skinRootPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.skinRootPanel1.Size = new System.Drawing.Size(596, 401);
            this.skinRootPanel1.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.splitContainerControlGauge);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(10, 10);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(576, 381);
            this.panelControl1.TabIndex = 0;
            // 
            // PreviewGauges
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(97)))), ((int)(((byte)(97)))));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "PreviewGauges";
            this.Size = new System.Drawing.Size(642, 469);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlGauge)).EndInit();
            this.splitContainerControlGauge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.skinRootPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            // Passes the skin on to the root panel and its child controls, so the whole tab
            // content follows the edited skin and not only this control.
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel1);
        }
        public override object StorePreview() {
            PreviewSyncInfo info = new PreviewSyncInfo();
            MemoryStream stream1 = new MemoryStream();
            MemoryStream stream2 = new MemoryStream();
            // Layout and style go to separate streams, which are left positioned at their end
            // after writing.
            gaugeControl.SaveLayoutToStream(stream1);
            gaugeControl.SaveStyleToStream(stream2);
            info.Store("gaugeControl.layout", stream1);
            info.Store("gaugeControl.style", stream2);
            return info;
        }
        public override void RestorePreview(object storeObject) {
            PreviewSyncInfo info = storeObject as PreviewSyncInfo;
            // Anything other than a PreviewSyncInfo, including null, leaves the gauge unchanged.
            if(info == null) return;
            MemoryStream stream1 = info.Restore<MemoryStream>("gaugeControl.layout");
            MemoryStream stream2 = info.Restore<MemoryStream>("gaugeControl.style");
            // Rewinds both streams to the start; a stream that has just been written sits at its
            // end, and reading from there would load no data.
            stream2.Position = 0;
            stream1.Position = 0;
            gaugeControl.RestoreLayoutFromStream(stream1);
            gaugeControl.RestoreStyleFromStream(stream2);
            stream2.Close(); stream2.Dispose();
            stream1.Close(); stream1.Dispose();
        }
        void btnChooseGauge_Click(object sender, EventArgs e) {
            using(PresetManagerForm form = new PresetManagerForm(gaugeControl)) {
                form.InitCurrentPreset(gaugeControl);
                form.ShowDialog();
                // The preset is applied only when the dialog closes with OK and a preset was
                // picked; cancelling leaves the current gauge as it was.
                if(form.TargetPreset != null && form.DialogResult == DialogResult.OK) {
                    using(MemoryStream stream = new MemoryStream(form.TargetPreset.LayoutInfo)) {
                        // Loads the preset's LayoutInfo bytes straight into gaugeControl under the
                        // "IGaugeContainer" name, replacing its layout; Invalidate then forces a
                        // repaint.
                        new BinaryXtraSerializer().DeserializeObject(gaugeControl, stream, "IGaugeContainer");
                        gaugeControl.Invalidate();
                        stream.Close();
                    }
                }
            }
        }
        void CreateDefaultGauge() {
            CircularGauge circularGauge4 = new CircularGauge();
            //
            // gaugeControl
            // 
            this.gaugeControl.Gauges.Add(circularGauge4);
            // 
            // labelComponent
            //
            DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent = new LabelComponent("labelComponent");
            labelComponent.AppearanceText.Font = new System.Drawing.Font("Segoe UI", 27.75F);
            labelComponent.AppearanceText.TextBrush = BrushObject.Empty;
            labelComponent.Size = new System.Drawing.SizeF(140F, 60F);
            // The label text is fixed and does not follow the scale's Value of 20.
            labelComponent.Text = "910";
            labelComponent.ZOrder = -1001;
            // 
            // arcScaleComponent
            //
            ArcScaleComponent arcScaleComponent = new ArcScaleComponent("arcScaleComponent");
            arcScaleComponent.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            arcScaleComponent.EndAngle = 90F;
            // With both tick counts at 0, the scale draws no ticks, so the range bar is the only
            // visual for the value.
            arcScaleComponent.MajorTickCount = 0;
            arcScaleComponent.MaxValue = 100F;
            arcScaleComponent.MinorTickCount = 0;
            // StartAngle -270 to EndAngle 90 sweeps 360 degrees, a full circle; with MaxValue 100
            // and Value 20, the bar fills one fifth of it, 72 degrees, if the minimum is 0.
            arcScaleComponent.StartAngle = -270F;
            arcScaleComponent.Value = 20F;
            // 
            // arcScaleRangeBarComponent
            // 
            ArcScaleRangeBarComponent arcScaleRangeBarComponent = new ArcScaleRangeBarComponent("arcScaleRangeBarComponent");
            // Tying the range bar to this scale makes it draw along the scale's arc and follow its
            // Value.
            arcScaleRangeBarComponent.ArcScale = arcScaleComponent;
            arcScaleRangeBarComponent.RoundedCaps = true;
            arcScaleRangeBarComponent.ShowBackground = true;
            arcScaleRangeBarComponent.StartOffset = 80F;
            arcScaleRangeBarComponent.ZOrder = -10;
            // 
            // circularGauge
            // 
            circularGauge4.Bounds = new System.Drawing.Rectangle(6, 6, 248, 248);
            // Components only become part of the gauge once added to its Labels, RangeBars and
            // Scales collections.
            circularGauge4.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
            labelComponent});
            circularGauge4.Name = "circularGauge4";
            circularGauge4.RangeBars.AddRange(new ArcScaleRangeBarComponent[] { arcScaleRangeBarComponent });
            circularGauge4.Scales.AddRange(new ArcScaleComponent[] {
            arcScaleComponent});
        }
    }
}
