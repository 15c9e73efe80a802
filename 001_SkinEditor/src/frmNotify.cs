/*
 * Info dialog that shows the generated assembly file and sample Main code registering the skin
 * class, as rich text filled in by GenerateText. Its Close button is both the accept button and an
 * OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.SkinControls;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.LookAndFeel;

using DevExpress.XtraBars;

using DevExpress.Utils;
using SkinEditor.Properties;
using DevExpress.Utils.About;

namespace SkinEditor {
	public class frmNotify : DevExpress.XtraEditors.XtraForm {
		private const string crlf = "\r\n";
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		public System.Windows.Forms.RichTextBox rbText;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// RTF template; &lt;Asm&gt; and &lt;Class&gt; are the only placeholders replaced.
		/// </summary>
		private string templateText = @"{\rtf1\ansi\deff0\deflang1049{\fonttbl{\f0\fnil\fprq1\fcharset204{\*\fname Courier New;}}{\f1\fnil\fprq1\fcharset0 Courier New;}{\f2\fswiss\fcharset204{\*\fname Arial;}}}
{\colortbl ;\red0\green128\blue0;\red0\green0\blue255;}
\viewkind4\uc1\pard\f0\fs20 Assembly generated\f0 !\par
File: <Asm>\par\par
\cf1 //Recommended code for skin initialization\par
\cf0 [STAThread]\par
\cf2 static\cf0  \cf2 void\cf0  Main(\cf2 string\cf0 [] args) \{\par
\tab <Class>.Register(); \cf1//Register!\cf0\par
\tab Application.Run(\cf2 new\cf0  Form1(args));\par
\}\par\f2\par}";
		public frmNotify() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only the designer container is disposed here; the controls are disposed by the base
			// form.
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.rbText = new System.Windows.Forms.RichTextBox();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbText
			// 
			this.rbText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rbText.Name = "rbText";
			this.rbText.Size = new System.Drawing.Size(514, 222);
			this.rbText.TabIndex = 1;
			this.rbText.Text = "";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.AddRange(new System.Windows.Forms.Control[] {this.simpleButton1});
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.Location = new System.Drawing.Point(0, 222);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(514, 48);
			this.panelControl1.TabIndex = 0;
			this.panelControl1.Text = "panelControl1";
			// 
			// simpleButton1
			// 
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton1.Location = new System.Drawing.Point(211, 13);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.TabIndex = 0;
			this.simpleButton1.Text = "Close";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// frmNotify
			// 
			this.AcceptButton = this.simpleButton1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(514, 270);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.rbText,
																		  this.panelControl1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmNotify";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Info";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Closing here ends the dialog with the button's OK result.
		/// </summary>
		private void simpleButton1_Click(object sender, System.EventArgs e) {
			Close();
		}
		/// <summary>
		/// Fills in the full class name and assembly file name, then renders the result as RTF.
		/// </summary>
		public void GenerateText(SkinAssemblyBuilderArgs args) {
			string str = templateText;
			str = str.Replace("<Class>", args.FullClassName);
			str = str.Replace("<Asm>", args.AsmFileName);
			rbText.Rtf = str;
		}
	}
}
