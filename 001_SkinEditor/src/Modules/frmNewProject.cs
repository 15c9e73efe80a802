/*
 * A DevExpress dialog that gathers settings either for a new skin project or for adding a skin to
 * an existing one. The constructor picks the mode, fills the template list from
 * SkinManager.Default.Skins, suggests a free project name and centres the form on its parent.
 * Changing the template or the Descendant check box regenerates the suggested skin name. The
 * validation handlers replace a rejected name with a generated one. UpdateProject then writes the
 * entered values to Project and adds one SkinItem built from Template and SkinName.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.Skins;

namespace SkinEditor.Modules {
	public class frmNewProject : DevExpress.XtraEditors.XtraForm {
		/// <summary>Folder new projects are placed in and project dialogs start from.</summary>
		public static string DefaultFolderPath { get { return Application.StartupPath; } }
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.ComboBoxEdit ceSkins;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.TextEdit teName;
		private DevExpress.XtraEditors.ButtonEdit beLocation;
		private DevExpress.XtraEditors.TextEdit teSkin;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lbProjName;
		private System.Windows.Forms.Label lbLocation;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.CheckEdit ceDescendant;
		private System.ComponentModel.Container components = null;

		private bool	isNewProject = false;
		private SkinProject project;

		public SkinProject Project {
			get { return project; }
		}
		public frmNewProject(System.Windows.Forms.Form parent) : this(parent, true, null) {
		}
		/// <summary>
		/// A null project forces new-project mode even when newProject is false, so add mode needs
		/// an existing project to be passed in.
		/// </summary>
		public frmNewProject(System.Windows.Forms.Form parent, bool newProject, SkinProject project) {
			if (project == null || newProject) {
				project = new SkinProject();
				newProject = true;
			}
			this.isNewProject = newProject;
			this.project = project;
			InitializeComponent();
			foreach(SkinContainer cont in SkinManager.Default.Skins) {
				ceSkins.Properties.Items.Add(cont.SkinName);
			}
			// Makes the first registered skin the default template.
			ceSkins.SelectedIndex = 0;
			beLocation.Text = Application.StartupPath;
			lbLocation.Text = Project.Location;
			if (newProject) {
				Project.Name = GetNameByDir(beLocation.Text);
			}
			teName.Text = Project.Name;
			Text = newProject ? "New Project" : "Add Skin";
			lbProjName.Text = Project.Name;
			// In new mode the editable name and location boxes are shown. In add mode, bold labels
			// in the same positions show the project's fixed values instead.
			teName.Visible = beLocation.Visible = newProject;
			lbProjName.Visible = lbLocation.Visible = !newProject;
			// StartPosition is Manual, so centring is done here. For example, a parent with Left
			// 100 and Width 800 and a form 520 wide gives Left = 100 + 140 = 240.
			Left = parent.Left + (parent.Width - Width) / 2;
			Top = parent.Top + (parent.Height - Height) / 2;
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			label1 = new System.Windows.Forms.Label();
			ceSkins = new DevExpress.XtraEditors.ComboBoxEdit();
			simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			teName = new DevExpress.XtraEditors.TextEdit();
			beLocation = new DevExpress.XtraEditors.ButtonEdit();
			teSkin = new DevExpress.XtraEditors.TextEdit();
			label4 = new System.Windows.Forms.Label();
			lbProjName = new System.Windows.Forms.Label();
			lbLocation = new System.Windows.Forms.Label();
			panelControl1 = new DevExpress.XtraEditors.PanelControl();
			ceDescendant = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.ceSkins.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.beLocation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSkin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ceDescendant.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Template Skin: ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ceSkins
			// 
			this.ceSkins.EditValue = "";
			this.ceSkins.Location = new System.Drawing.Point(108, 104);
			this.ceSkins.Name = "ceSkins";
			this.ceSkins.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																				 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
																																				 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "&Import...", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Alt))});
			this.ceSkins.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.ceSkins.Properties.ValidateOnEnterKey = true;
			this.ceSkins.Size = new System.Drawing.Size(392, 20);
			this.ceSkins.TabIndex = 2;
			this.ceSkins.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ceSkins_ButtonClick);
			this.ceSkins.EditValueChanged += new System.EventHandler(this.ceSkins_EditValueChanged);
			// 
			// simpleButton1
			// 
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton1.Location = new System.Drawing.Point(344, 200);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(75, 27);
			this.simpleButton1.TabIndex = 5;
			this.simpleButton1.Text = "OK";
			// 
			// simpleButton2
			// 
			this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton2.Location = new System.Drawing.Point(428, 200);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(75, 27);
			this.simpleButton2.TabIndex = 6;
			this.simpleButton2.Text = "&Cancel";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 4;
			this.label2.Text = "Project Name: ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 44);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 23);
			this.label3.TabIndex = 5;
			this.label3.Text = "Location: ";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// teName
			// 
			this.teName.EditValue = "";
			this.teName.Location = new System.Drawing.Point(108, 8);
			this.teName.Name = "teName";
			this.teName.Properties.Mask.EditMask = "[a-zA-Z0-9_\\-]+";
			this.teName.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.teName.Properties.ValidateOnEnterKey = true;
			this.teName.Size = new System.Drawing.Size(392, 20);
			this.teName.TabIndex = 0;
			this.teName.Validated += new System.EventHandler(this.teName_Validated);
			// 
			// beLocation
			// 
			this.beLocation.EditValue = "";
			this.beLocation.Location = new System.Drawing.Point(108, 44);
			this.beLocation.Name = "beLocation";
			this.beLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "&Browse...", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt))});
			this.beLocation.Properties.ValidateOnEnterKey = true;
			this.beLocation.Size = new System.Drawing.Size(392, 22);
			this.beLocation.TabIndex = 1;
			this.beLocation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beLocation_ButtonClick);
			this.beLocation.EditValueChanged += new System.EventHandler(this.beLocation_EditValueChanged);
			// 
			// teSkin
			// 
			this.teSkin.EditValue = "";
			this.teSkin.Location = new System.Drawing.Point(108, 156);
			this.teSkin.Name = "teSkin";
			this.teSkin.Properties.Mask.EditMask = "[a-zA-Z0-9_\\- ]+";
			this.teSkin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.teSkin.Properties.ValidateOnEnterKey = true;
			this.teSkin.Size = new System.Drawing.Size(392, 20);
			this.teSkin.TabIndex = 4;
			this.teSkin.Validated += new System.EventHandler(this.teSkin_Validated);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 156);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 23);
			this.label4.TabIndex = 7;
			this.label4.Text = "Skin Name: ";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbProjName
			// 
			this.lbProjName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
			this.lbProjName.Location = new System.Drawing.Point(108, 8);
			this.lbProjName.Name = "lbProjName";
			this.lbProjName.Size = new System.Drawing.Size(392, 23);
			this.lbProjName.TabIndex = 8;
			this.lbProjName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbLocation
			// 
			this.lbLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
			this.lbLocation.Location = new System.Drawing.Point(108, 44);
			this.lbLocation.Name = "lbLocation";
			this.lbLocation.Size = new System.Drawing.Size(392, 23);
			this.lbLocation.TabIndex = 9;
			this.lbLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelControl1
			// 
			this.panelControl1.Location = new System.Drawing.Point(8, 84);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(496, 3);
			this.panelControl1.TabIndex = 10;
			this.panelControl1.Text = "panelControl1";
			// 
			// ceDescendant
			// 
			this.ceDescendant.EditValue = true;
			this.ceDescendant.Location = new System.Drawing.Point(108, 132);
			this.ceDescendant.Name = "ceDescendant";
			this.ceDescendant.Properties.Caption = "Descendant";
			this.ceDescendant.Size = new System.Drawing.Size(336, 18);
			this.ceDescendant.TabIndex = 11;
			this.ceDescendant.CheckedChanged += new System.EventHandler(this.ceDescendant_CheckedChanged);
			// 
			// frmNewProject
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.simpleButton2;
			this.ClientSize = new System.Drawing.Size(514, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.ceDescendant,
																																	this.panelControl1,
																																	this.teSkin,
																																	this.label4,
																																	this.beLocation,
																																	this.teName,
																																	this.label3,
																																	this.label2,
																																	this.simpleButton2,
																																	this.simpleButton1,
																																	this.ceSkins,
																																	this.label1,
																																	this.lbProjName,
																																	this.lbLocation});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmNewProject";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Project";
			((System.ComponentModel.ISupportInitialize)(this.ceSkins.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.beLocation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSkin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ceDescendant.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		public string Template {
			get { return ceSkins.Text; }
		}
		public string SkinName {
			get { return teSkin.Text; }
		}
		/// <summary>
		/// Location and AssemblyName change only in new mode. Name is always taken from teName,
		/// which in add mode still holds the name the constructor copied in. OnLoaded is called on
		/// the item after it has been added to the project.
		/// </summary>
		public void UpdateProject(){
			if(this.isNewProject) Project.Location = beLocation.Text;
			Project.Name = teName.Text;
			if(this.isNewProject){
				Project.AssemblyName = teName.Text;
			}
			SkinItem item = new SkinItem(SkinName, Template, Color.Empty, Color.Empty, false);
			Project.AddItem(item);
			item.OnLoaded();
		}
		/// <summary>
		/// A project name is accepted only while no folder named dir\name exists yet.
		/// </summary>
		private bool CorrectName(string dir, string name) {
			return !Directory.Exists(Path.Combine(dir, name));
		}
		/// <summary>
		/// Compares case-sensitively against the SkinItemName of every item already in the project.
		/// </summary>
		private bool CorrectSkinName(string name) {
			foreach(SkinItem item in Project.Items) {
				if(item.SkinItemName == name) return false;
			}
			return true;
		}
		/// <summary>
		/// Tries SkinProject1 up to SkinProject999 and returns the first without a folder. If all
		/// 999 are taken, a GUID string is used.
		/// </summary>
		private string GetNameByDir(string dir) {
			for(int i = 1; i < 1000; i++) {
				string projname = string.Format("SkinProject{0}", i);
				if(CorrectName(dir, projname)) return projname;
			}
			return Guid.NewGuid().ToString();
		}
		/// <summary>
		/// For a template named Blue this yields MySkin_Blue1, or MySkin_Blue2 if that name is
		/// taken, up to 999 before falling back to a GUID.
		/// </summary>
		private string GetSkinNameByTemplate(string template) {
			for(int i = 1; i < 1000; i++) {
				string skinname = string.Format("MySkin_{0}{1}", template, i);
				if(CorrectSkinName(skinname)) return skinname;
			}
			return Guid.NewGuid().ToString();
		}
		/// <summary>
		/// OK stays enabled only while the location text names an existing directory.
		/// </summary>
		private void CheckDir() {
			this.simpleButton1.Enabled = Directory.Exists(beLocation.Text);
		}
		/// <summary>
		/// A blank name or one whose folder already exists shows an error and is replaced with a
		/// fresh generated name.
		/// </summary>
		private void teName_Validated(object sender, EventArgs e) {
			string msg = "";
			if(teName.Text.Trim().Length <= 0) {
				msg = "The project name should consist of one or more characters.";
			}else if(!CorrectName(beLocation.Text, teName.Text)) {
				msg = "This project already exists.";
			}
			if(msg != "") {
				XtraMessageBox.Show(this, msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				teName.Text = GetNameByDir(beLocation.Text);
			}
		}
		private void teSkin_Validated(object sender, EventArgs e) {
			string msg = "";
			if(SkinName.Trim().Length <= 0) {
				msg = "The skin name should consist of one or more characters.";
			}else if(!CorrectSkinName(SkinName)) {
				msg = "This skin name already exists.";
			}
			if(msg != "") {
				XtraMessageBox.Show(this, msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				teSkin.Text = GetSkinNameByTemplate(ceSkins.Text);
			}
		}
		private void beLocation_EditValueChanged(object sender, System.EventArgs e) {
			CheckDir();
		}
		private void beLocation_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			ShowFolderDialog dialog = new ShowFolderDialog();
			dialog.ShowDialog(this.beLocation.Text);
			// An empty result leaves the current location unchanged.
			if(dialog.InitFolder != string.Empty) {
				this.beLocation.Text = dialog.InitFolder;
			}
			CheckDir();
		}
		private void ceSkins_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
		}
		/// <summary>
		/// A template name not found in the skin manager is ignored. A descendant is possible only
		/// from a non-embedded skin that is not already one of the project's items. When it is
		/// possible, the box is re-checked; when not, it is disabled and keeps its state.
		/// </summary>
		private void ceSkins_EditValueChanged(object sender, System.EventArgs e) {
			SkinContainer container = SkinManager.Default.Skins[ceSkins.Text];
			if(container == null) return;
			bool descEnabled = !container.IsEmbedded && project.Items.IndexOf(ceSkins.Text) == -1;
			ceDescendant.Enabled = descEnabled;
			if(descEnabled) ceDescendant.Checked = true;
			SetSkinName();
		}
		/// <summary>
		/// A descendant gets a unique generated name; otherwise the skin name equals the template
		/// name.
		/// </summary>
		private void SetSkinName() {
			if(ceDescendant.Checked) {
				teSkin.Text = GetSkinNameByTemplate(this.ceSkins.Text);
			}else teSkin.Text = this.ceSkins.Text;
		}
		/// <summary>
		/// The skin name can be edited only for a descendant.
		/// </summary>
		private void ceDescendant_CheckedChanged(object sender, System.EventArgs e) {
			this.teSkin.Enabled = this.ceDescendant.Checked;
			SetSkinName();
		}
		/// <summary>
		/// Reuses the designer folder editor to show a folder browser outside a property grid,
		/// passing a null context.
		/// </summary>
		public class ShowFolderDialog : System.Windows.Forms.Design.FolderNameEditor {
			public string InitFolder = string.Empty;
			public void ShowDialog(string name) {
				object obj = this.EditValue(null, name);
				this.InitFolder = obj.ToString();
			}
		}
	}
}
