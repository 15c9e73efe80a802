/*
 * A dialog for the properties of a SkinProject that works on a clone of it: the constructor copies
 * the project with Clone into previewProject, fills the labels and text boxes from it and centres
 * itself on the parent. The text boxes write their trimmed values into the clone when they
 * validate. The skin list adds skins through frmNewProject, deletes them, and renames them with a
 * hidden text box placed over the Rename button. The project passed in is changed only by
 * UpdateProject, which Assigns the clone into it, so the caller has to call it, for example after
 * OK.
 */
namespace SkinEditor.Modules {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using DevExpress.XtraEditors;

    public class frmProjectProperties : XtraForm {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbProjName;
        private System.Windows.Forms.Label lbLocation;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ListBoxControl lbItems;
        private DevExpress.XtraEditors.SimpleButton sbAdd;
        private DevExpress.XtraEditors.SimpleButton sbDelete;
        private DevExpress.XtraEditors.SimpleButton sbRename;
        /// <summary>
        /// The project passed to the constructor; only UpdateProject writes to it.
        /// </summary>
        private SkinProject project;
        private DevExpress.XtraEditors.TextEdit teRename;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit teAssembly;
        private DevExpress.XtraEditors.TextEdit teClass;
        private DevExpress.XtraEditors.TextEdit teExtraNamespace;
        /// <summary>
        /// The working copy that every handler reads and edits.
        /// </summary>
        private SkinProject previewProject;

        public SkinProject Project {
            get { return project; }
        }

        private System.ComponentModel.Container components = null;

        public frmProjectProperties(Form parent, SkinProject project) {
            this.project = project;
            this.previewProject = project.Clone();
            InitializeComponent();
            // InitSkinList reads previewProject and fills lbItems, so it must come after the clone
            // and after InitializeComponent.
            InitSkinList();
            lbProjName.Text = previewProject.Name;
            lbLocation.Text = previewProject.Location;
            teAssembly.Text = previewProject.AssemblyName;
            teClass.Text = previewProject.ClassName;
            teExtraNamespace.Text = previewProject.ExtraNamespace;
            // StartPosition is Manual, so these values are kept. For example, a parent at Left 100
            // and 800 wide with a dialog 480 wide gives 100 + (800 - 480) / 2 = 260.
            Left = parent.Left + (parent.Width - Width) / 2;
            Top = parent.Top + (parent.Height - Height) / 2;
        }

        protected override void Dispose( bool disposing ) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbProjName = new System.Windows.Forms.Label();
            this.lbLocation = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbItems = new DevExpress.XtraEditors.ListBoxControl();
            this.sbAdd = new DevExpress.XtraEditors.SimpleButton();
            this.sbDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbRename = new DevExpress.XtraEditors.SimpleButton();
            this.teRename = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.teAssembly = new DevExpress.XtraEditors.TextEdit();
            this.teClass = new DevExpress.XtraEditors.TextEdit();
            this.teExtraNamespace = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAssembly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teExtraNamespace.Properties)).BeginInit();
            base.SuspendLayout();
            this.panelControl1.Location = new System.Drawing.Point(8, 204);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(456, 3);
            this.panelControl1.TabIndex = 11;
            this.panelControl1.Text = "panelControl1";
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(388, 495);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 31);
            this.simpleButton2.TabIndex = 8;
            this.simpleButton2.Text = "&Cancel";
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(304, 495);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 31);
            this.simpleButton1.TabIndex = 7;
            this.simpleButton1.Text = "OK";
            this.label3.Location = new System.Drawing.Point(12, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 26);
            this.label3.TabIndex = 15;
            this.label3.Text = "Location: ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 27);
            this.label2.TabIndex = 14;
            this.label2.Text = "Project Name: ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbProjName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
            this.lbProjName.Location = new System.Drawing.Point(108, 9);
            this.lbProjName.Name = "lbProjName";
            this.lbProjName.Size = new System.Drawing.Size(356, 27);
            this.lbProjName.TabIndex = 16;
            this.lbProjName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
            this.lbLocation.Location = new System.Drawing.Point(108, 42);
            this.lbLocation.Name = "lbLocation";
            this.lbLocation.Size = new System.Drawing.Size(356, 26);
            this.lbLocation.TabIndex = 17;
            this.lbLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(12, 222);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 19);
            this.label1.TabIndex = 18;
            this.label1.Text = "Skin Names: ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbItems.ItemHeight = 15;
            this.lbItems.Location = new System.Drawing.Point(16, 245);
            this.lbItems.Name = "lbItems";
            this.lbItems.Size = new System.Drawing.Size(200, 209);
            this.lbItems.TabIndex = 3;
            this.lbItems.SelectedIndexChanged += new System.EventHandler(this.lbItems_SelectedIndexChanged);
            this.sbAdd.Location = new System.Drawing.Point(224, 245);
            this.sbAdd.Name = "sbAdd";
            this.sbAdd.Size = new System.Drawing.Size(108, 32);
            this.sbAdd.TabIndex = 4;
            this.sbAdd.Text = "&Add New Skin";
            this.sbAdd.Click += new System.EventHandler(this.sbAdd_Click);
            this.sbDelete.Enabled = false;
            this.sbDelete.Location = new System.Drawing.Point(224, 282);
            this.sbDelete.Name = "sbDelete";
            this.sbDelete.Size = new System.Drawing.Size(108, 32);
            this.sbDelete.TabIndex = 5;
            this.sbDelete.Text = "&Delete";
            this.sbDelete.Click += new System.EventHandler(this.sbDelete_Click);
            this.sbRename.Enabled = false;
            this.sbRename.Location = new System.Drawing.Point(224, 319);
            this.sbRename.Name = "sbRename";
            this.sbRename.Size = new System.Drawing.Size(108, 32);
            this.sbRename.TabIndex = 6;
            this.sbRename.Text = "&Rename";
            this.sbRename.Click += new System.EventHandler(this.sbRename_Click);
            this.teRename.EditValue = "";
            this.teRename.Location = new System.Drawing.Point(224, 324);
            this.teRename.Name = "teRename";
            this.teRename.Properties.Mask.EditMask = "[a-zA-Z0-9_\\- ]+";
            this.teRename.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teRename.Properties.ValidateOnEnterKey = true;
            this.teRename.Size = new System.Drawing.Size(180, 20);
            this.teRename.TabIndex = 23;
            this.teRename.TabStop = false;
            this.teRename.Visible = false;
            this.teRename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.teRename_KeyDown);
            this.teRename.Validated += new System.EventHandler(this.teRename_Validated);
            this.label4.Location = new System.Drawing.Point(12, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 26);
            this.label4.TabIndex = 24;
            this.label4.Text = "Assembly Name: ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Location = new System.Drawing.Point(12, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 27);
            this.label5.TabIndex = 25;
            this.label5.Text = "Class Name: ";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Location = new System.Drawing.Point(12, 162);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 27);
            this.label6.TabIndex = 26;
            this.label6.Text = "Extra Namespace: ";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.teAssembly.EditValue = "";
            this.teAssembly.Location = new System.Drawing.Point(108, 79);
            this.teAssembly.Name = "teAssembly";
            this.teAssembly.Properties.Mask.EditMask = "[a-zA-Z0-9_\\-.]+";
            this.teAssembly.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teAssembly.Properties.ValidateOnEnterKey = true;
            this.teAssembly.Size = new System.Drawing.Size(352, 20);
            this.teAssembly.TabIndex = 0;
            this.teAssembly.Validated += new System.EventHandler(this.teAssembly_Validated);
            this.teClass.EditValue = "";
            this.teClass.Location = new System.Drawing.Point(108, 120);
            this.teClass.Name = "teClass";
            this.teClass.Properties.Mask.EditMask = "[a-zA-Z_]+";
            this.teClass.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teClass.Properties.ValidateOnEnterKey = true;
            this.teClass.Size = new System.Drawing.Size(352, 20);
            this.teClass.TabIndex = 1;
            this.teClass.Validated += new System.EventHandler(this.teClass_Validated);
            this.teExtraNamespace.EditValue = "";
            this.teExtraNamespace.Location = new System.Drawing.Point(108, 162);
            this.teExtraNamespace.Name = "teExtraNamespace";
            this.teExtraNamespace.Properties.Mask.EditMask = "[a-zA-Z_]+";
            this.teExtraNamespace.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teExtraNamespace.Properties.ValidateOnEnterKey = true;
            this.teExtraNamespace.Size = new System.Drawing.Size(352, 20);
            this.teExtraNamespace.TabIndex = 2;
            this.teExtraNamespace.Validated += new System.EventHandler(this.teExtraNamespace_Validated);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            base.CancelButton = this.simpleButton2;
            base.ClientSize = new System.Drawing.Size(470, 532);
            base.Controls.AddRange(new System.Windows.Forms.Control[] {this.teExtraNamespace, this.teClass, this.teAssembly, this.label6, this.label5, this.label4, this.sbRename, this.sbDelete, this.sbAdd, this.lbItems, this.label1, this.label3, this.label2, this.lbProjName, this.lbLocation, this.simpleButton2, this.simpleButton1, this.panelControl1, this.teRename});
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            base.Name = "frmProjectProperties";
            base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Project Properties";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAssembly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teExtraNamespace.Properties)).EndInit();
            base.ResumeLayout(false);
        }

        private void InitSkinList() {
            InitSkinList(null);
        }
        /// <summary>
        /// Rebuilds the list from previewProject. The item to reselect is the argument if given,
        /// otherwise the current selection, otherwise the first item. EndUpdate sits in finally so
        /// repainting resumes even if filling the list throws.
        /// </summary>
        private void InitSkinList(object selectedItem) {
            object prevItem = selectedItem;
            if (prevItem == null)
                prevItem = lbItems.SelectedItem;
            lbItems.BeginUpdate();
            try {
                lbItems.Items.Clear();
                foreach (SkinItem item in previewProject.Items) {
                    lbItems.Items.Add(item);
                }
                if (prevItem != null)
                    lbItems.SelectedItem = prevItem;
                else if (lbItems.Items.Count > 0)
                    lbItems.SelectedIndex = 0;
            }
            finally {
                lbItems.EndUpdate();
            }
        }
        /// <summary>
        /// Compares each item's ToString text with the name and selects the first match. With no
        /// match, the selection stays as it was.
        /// </summary>
        private void FindSkinByName(string name) {
            for (int i = 0; i < lbItems.ItemCount; i++) {
                if (lbItems.Items[i].ToString() == name) {
                    lbItems.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// A read-only project disables all three buttons. Otherwise Rename needs a selection, and
        /// Delete needs more than one item, so the last skin can't be removed.
        /// </summary>
        private void EnabledButtons() {
            if (previewProject.ReadOnly) {
                sbRename.Enabled = sbDelete.Enabled = sbAdd.Enabled = false;
                return;
            }
            sbRename.Enabled = lbItems.SelectedIndex >= 0;
            sbDelete.Enabled = lbItems.ItemCount > 1;
        }
        private void lbItems_SelectedIndexChanged(object sender, EventArgs e) {
            EnabledButtons();
        }

        private void sbAdd_Click(object sender, EventArgs e) {
            // After OK, the dialog's own UpdateProject adds the skin to previewProject; the list
            // is then rebuilt and the new skin selected by name.
            frmNewProject dlg = new frmNewProject(this, false, previewProject);
            if (dlg.ShowDialog() == DialogResult.OK) {
                dlg.UpdateProject();
                InitSkinList();
                FindSkinByName(dlg.SkinName);
            }
        }

        private void sbDelete_Click(object sender, EventArgs e) {
            SkinItem item = lbItems.SelectedItem as SkinItem;
            if (item == null) return;
            // The project entry is found by skin name. The list box item is removed separately so
            // the two stay in step without a rebuild.
            previewProject.Items.RemoveAt(previewProject.Items.IndexOf(item.SkinItemName));
            lbItems.Items.Remove(item);
            EnabledButtons();
        }

        private void sbRename_Click(object sender, EventArgs e) {
            SkinItem item = lbItems.SelectedItem as SkinItem;
            if (item == null) return;
            teRename.Text = item.SkinItemName;
            // teRename lies over the button's area; the new name is applied in teRename_Validated,
            // not here.
            sbRename.Visible = false;
            teRename.Visible = true;
            teRename.Focus();
        }

        /// <summary>
        /// Returns an error message, or an empty string when the name is acceptable. The trimmed
        /// text is used only for the length check, so "   " fails, while the duplicate check
        /// compares the untrimmed name.
        /// </summary>
        private string CorrectSkinName(string name) {
            string str = name.Trim();
            if (str.Length < 1) return "The skin name should consist of one or more characters.";
            foreach (SkinItem item in previewProject.Items) {
                if (item.SkinItemName == name) return "This skin name already exists.";
            }
            return "";
        }
        private void teRename_Validated(object sender, EventArgs e) {
            SkinItem item = lbItems.SelectedItem as SkinItem;
            if (item == null) return;
            string s = CorrectSkinName(teRename.Text);
            // An unchanged name would match its own item in the duplicate check, so that error is
            // cleared.
            if (teRename.Text == item.SkinItemName) s = "";
            if (s == "") {
                item.Rename(teRename.Text);
                teRename.Visible = false;
                sbRename.Visible = true;
                lbItems.Refresh();
            }
            else {
                XtraMessageBox.Show(this, s, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Focus goes back to the editor so the user stays in the rename until the name is
                // accepted.
                teRename.Focus();
            }
        }
        private void teRename_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            SkinItem item = lbItems.SelectedItem as SkinItem;
            if (item == null) return;
            // Escape restores the current name, which then passes validation as unchanged.
            if (e.KeyData == Keys.Escape) teRename.Text = item.SkinItemName;
        }
        public void UpdateProject()
        {
            // Copies the edited clone into the original project.
            Project.Assign(previewProject);
        }

        private void teAssembly_Validated(object sender, System.EventArgs e)
        {
            // The masks limit which characters can be typed; trimming here removes leading and
            // trailing spaces before storing.
            previewProject.AssemblyName = teAssembly.Text.Trim();
        }

        private void teClass_Validated(object sender, System.EventArgs e)
        {
            previewProject.ClassName = teClass.Text.Trim();
        }

        private void teExtraNamespace_Validated(object sender, System.EventArgs e)
        {
            previewProject.ExtraNamespace = teExtraNamespace.Text.Trim();
        }
    }
}
