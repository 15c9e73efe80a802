/*
 * Shows a tab control beside a fixed-width side panel of editors, so a skin's tab headers can be
 * previewed under different settings. The constructor builds the controls and fills the editors
 * from the tab control's current values. Each editor's change event then writes one property of
 * the tab control. UpdateLookAndFeel points the tab control and the editors at the skin being
 * edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraNavBar;
using DevExpress.Data;
using DevExpress.XtraScheduler.Printing;
using SkinEditor;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.Utils;
namespace SkinEditor.Preview {
	[DevExpress.Utils.MVVM.UI.ViewType("Tab")]
	public class PreviewTab : PreviewObjectBase {
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private Label label1;
		private DevExpress.XtraEditors.SpinEdit seCount;
		private DevExpress.XtraEditors.CheckEdit ceMultiLine;
        private DevExpress.XtraEditors.ComboBoxEdit cbClosePageButtonsShowMode;
        private Label label2;
        private Label label3;
        private RadioGroup rgLocation;
        private RadioGroup rgOrientation;
        private Label label4;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True only while InitEditors fills the radio groups, so their SelectedIndexChanged
        /// handlers don't write back the values just read from the tab control.
        /// </summary>
        bool initEditors;
		public PreviewTab() {
			InitializeComponent();
            this.splitContainerControl1.Panel2.SizeChanged += new EventHandler(splitContainerControl1_Panel2_SizeChanged);
			// The designer sets the count to 1 before the change handler is attached; setting 3
			// here raises EditValueChanged, so seCount_EditValueChanged creates the first three
			// pages.
			this.seCount.Value = 3;
            InitEditors();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.rgLocation = new DevExpress.XtraEditors.RadioGroup();
            this.label1 = new System.Windows.Forms.Label();
            this.ceMultiLine = new DevExpress.XtraEditors.CheckEdit();
            this.seCount = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbClosePageButtonsShowMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rgOrientation = new DevExpress.XtraEditors.RadioGroup();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMultiLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbClosePageButtonsShowMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgOrientation.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.splitContainerControl1.Panel1.Controls.Add(this.xtraTabControl1);
            this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.rgOrientation);
            this.splitContainerControl1.Panel2.Controls.Add(this.label4);
            this.splitContainerControl1.Panel2.Controls.Add(this.rgLocation);
            this.splitContainerControl1.Panel2.Controls.Add(this.label1);
            this.splitContainerControl1.Panel2.Controls.Add(this.ceMultiLine);
            this.splitContainerControl1.Panel2.Controls.Add(this.seCount);
            this.splitContainerControl1.Panel2.Controls.Add(this.label2);
            this.splitContainerControl1.Panel2.Controls.Add(this.label3);
            this.splitContainerControl1.Panel2.Controls.Add(this.cbClosePageButtonsShowMode);
            this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(556, 346);
            this.splitContainerControl1.SplitterPosition = 156;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderButtons = ((DevExpress.XtraTab.TabButtons)(((DevExpress.XtraTab.TabButtons.Prev | DevExpress.XtraTab.TabButtons.Next) 
            | DevExpress.XtraTab.TabButtons.Close)));
            this.xtraTabControl1.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Size = new System.Drawing.Size(394, 346);
            this.xtraTabControl1.TabIndex = 0;
            // 
            // rgLocation
            // 
            this.rgLocation.Location = new System.Drawing.Point(8, 24);
            this.rgLocation.Name = "rgLocation";
            this.rgLocation.Properties.Columns = 1;
            this.rgLocation.Size = new System.Drawing.Size(136, 84);
            this.rgLocation.TabIndex = 1;
            this.rgLocation.SelectedIndexChanged += new System.EventHandler(this.rgLocation_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 218);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "TabPages Count:";
            // 
            // ceMultiLine
            // 
            this.ceMultiLine.Location = new System.Drawing.Point(8, 262);
            this.ceMultiLine.Name = "ceMultiLine";
            this.ceMultiLine.Properties.Caption = "MultiLine";
            this.ceMultiLine.Size = new System.Drawing.Size(124, 19);
            this.ceMultiLine.TabIndex = 4;
            this.ceMultiLine.CheckedChanged += new System.EventHandler(this.ceMultiLine_CheckedChanged);
            // 
            // seCount
            // 
            this.seCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCount.Location = new System.Drawing.Point(8, 238);
            this.seCount.Name = "seCount";
            this.seCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.seCount.Properties.IsFloatValue = false;
            this.seCount.Properties.Mask.EditMask = "N00";
            this.seCount.Properties.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.seCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCount.Size = new System.Drawing.Size(132, 20);
            this.seCount.TabIndex = 3;
            this.seCount.EditValueChanged += new System.EventHandler(this.seCount_EditValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "Header Location:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 294);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "ClosePageButtons:";
            // 
            // cbClosePageButtonsShowMode
            // 
            this.cbClosePageButtonsShowMode.Location = new System.Drawing.Point(8, 316);
            this.cbClosePageButtonsShowMode.Name = "cbClosePageButtonsShowMode";
            this.cbClosePageButtonsShowMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbClosePageButtonsShowMode.Size = new System.Drawing.Size(132, 20);
            this.cbClosePageButtonsShowMode.TabIndex = 5;
            this.cbClosePageButtonsShowMode.EditValueChanged += new System.EventHandler(this.cbClosePageButtonsShowMode_CheckedChanged);
            // 
            // rgOrientation
            // 
            this.rgOrientation.Location = new System.Drawing.Point(9, 131);
            this.rgOrientation.Name = "rgOrientation";
            this.rgOrientation.Properties.Columns = 1;
            this.rgOrientation.Size = new System.Drawing.Size(136, 84);
            this.rgOrientation.TabIndex = 7;
            this.rgOrientation.SelectedIndexChanged += new System.EventHandler(this.rgOrientation_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "Header Orientation";
            // 
            // PreviewTab
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "PreviewTab";
            this.Size = new System.Drawing.Size(556, 346);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMultiLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbClosePageButtonsShowMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgOrientation.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private void InitEditors() {
            this.initEditors = true;
            Array values = Enum.GetValues(typeof(TabHeaderLocation));
            foreach(object enumValue in values) {
                this.rgLocation.Properties.Items.Add(new RadioGroupItem(enumValue, enumValue.ToString()));
            }
            this.rgLocation.EditValue = this.xtraTabControl1.HeaderLocation;
            values = Enum.GetValues(typeof(TabOrientation));
            foreach(object enumValue in values) {
                this.rgOrientation.Properties.Items.Add(new RadioGroupItem(enumValue, enumValue.ToString()));
            }
            this.rgOrientation.EditValue = this.xtraTabControl1.HeaderOrientation;
            values = Enum.GetValues(typeof(ClosePageButtonShowMode));
            foreach(object enumValue in values) {
                // The combo holds enum names as text, so cbClosePageButtonsShowMode_CheckedChanged
                // parses them back with Enum.Parse; the radio groups hold the enum values
                // themselves and are read with a plain cast.
                this.cbClosePageButtonsShowMode.Properties.Items.Add(enumValue.ToString());
            }
            this.cbClosePageButtonsShowMode.EditValue = this.xtraTabControl1.ClosePageButtonShowMode;
            this.initEditors = false;
        }
        #region Editors
        /// <summary>
        /// Parents the split container and tab control to the edited skin's look and feel, then
        /// hands the editor panel to the base helper for its child controls.
        /// </summary>
        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            this.splitContainerControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            this.xtraTabControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            SetChildControlsLookAndFeel(skinLookAndFeel, this.splitContainerControl1.Panel2);
        }
        void splitContainerControl1_Panel2_SizeChanged(object sender, EventArgs e) {
            // Leaves the same margin on both sides as seCount's left offset: a 156-pixel panel
            // with seCount at x=8 gives editors 140 pixels wide.
            int editorWidth = splitContainerControl1.Panel2.Width - seCount.Left * 2;
            this.seCount.Width = this.ceMultiLine.Width = this.rgLocation.Width = this.cbClosePageButtonsShowMode.Width = editorWidth;
        }
        private void seCount_EditValueChanged(object sender, EventArgs e) {
            // BeginUpdate batches the clear and re-add into one layout pass; EndUpdate runs in
            // finally so the control is not left suspended if adding fails. The spin editor limits
            // the count to 1..9, so pages run from XtraTabPage1 to at most XtraTabPage9.
            this.xtraTabControl1.BeginUpdate();
            try {
                this.xtraTabControl1.TabPages.Clear();
                for(int i = 0; i < this.seCount.Value; i++) {
                    this.xtraTabControl1.TabPages.Add(string.Format("XtraTabPage{0}", i + 1));
                }

            } finally {
                this.xtraTabControl1.EndUpdate();
            }
        }

        private void cbClosePageButtonsShowMode_CheckedChanged(object sender, EventArgs e) {
            ClosePageButtonShowMode mode = (ClosePageButtonShowMode)Enum.Parse(typeof(ClosePageButtonShowMode), this.cbClosePageButtonsShowMode.EditValue.ToString());
            this.xtraTabControl1.ClosePageButtonShowMode = mode;
        }


        private void ceMultiLine_CheckedChanged(object sender, EventArgs e) {
            // MultiLine takes a DefaultBoolean, so the checkbox maps only to True or False, never
            // Default.
            this.xtraTabControl1.MultiLine = this.ceMultiLine.Checked ? DefaultBoolean.True : DefaultBoolean.False;
        }

        private void rgLocation_SelectedIndexChanged(object sender, EventArgs e) {
            if(initEditors) return;
            this.xtraTabControl1.HeaderLocation = (TabHeaderLocation)this.rgLocation.EditValue;
        }

        private void rgOrientation_SelectedIndexChanged(object sender, EventArgs e) {
            if(initEditors) return;
            this.xtraTabControl1.HeaderOrientation = (TabOrientation)this.rgOrientation.EditValue;
        }
        #endregion
    }
}
