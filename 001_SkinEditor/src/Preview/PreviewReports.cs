/*
 * Hosts a report designer surface inside a skin preview control. The constructor builds a docked
 * XRDesignPanel and opens the sample report defined by the nested class. UpdateLookAndFeel links
 * the panel's look and feel to the skin passed in, so the designer takes on that skin's
 * appearance. The sample report nests detail report bands three levels deep, with one label placed
 * in the first nested detail band.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;

namespace SkinEditor.Preview {
	[DevExpress.Utils.MVVM.UI.ViewType("Reports")]
	public class PreviewReports : PreviewObjectBase {
		private DevExpress.XtraReports.UserDesigner.XRDesignPanel xrDesignPanel1;
		private System.ComponentModel.IContainer components = null;

		public PreviewReports() {
			InitializeComponent();
			// OpenReport needs the panel that InitializeComponent creates, so these two calls must
			// stay in this order. Each preview instance opens its own new sample report.
			xrDesignPanel1.OpenReport(new XtraReport1());
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.xrDesignPanel1 = new DevExpress.XtraReports.UserDesigner.XRDesignPanel();
			this.SuspendLayout();
			// 
			// xrDesignPanel1
			// 
			this.xrDesignPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xrDesignPanel1.Name = "xrDesignPanel1";
			this.xrDesignPanel1.Size = new System.Drawing.Size(540, 320);
			this.xrDesignPanel1.TabIndex = 0;
			this.xrDesignPanel1.Text = "xrDesignPanel1";
			// 
			// PreviewReports
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.xrDesignPanel1});
			this.Name = "PreviewReports";
			this.Size = new System.Drawing.Size(540, 320);
			this.ResumeLayout(false);

		}

		#endregion

		public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
			base.UpdateLookAndFeel(skinLookAndFeel);
			// Setting ParentLookAndFeel makes the nested designer follow skinLookAndFeel instead
			// of its own look and feel.
			xrDesignPanel1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
		}

		#region '!ReportHeader.rep' #v9.1
		/// <summary>
		/// The top level holds a detail band, a page header and DetailReportLevel0. Each detail
		/// report holds one detail band and, except the deepest, another detail report.
		/// </summary>
		public class XtraReport1 : DevExpress.XtraReports.UI.XtraReport {
			private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
			private DevExpress.XtraReports.UI.XRLabel xrLabel1;
			private System.ComponentModel.Component component;
			private DevExpress.XtraReports.UI.DetailBand DetailLevel0;
			private DevExpress.XtraReports.UI.DetailReportBand DetailReportLevel0;
			private DevExpress.XtraReports.UI.DetailBand DetailLevel1;
			private DevExpress.XtraReports.UI.DetailReportBand DetailReportLevel1;
			private DevExpress.XtraReports.UI.DetailBand DetailLevel2;
			private DevExpress.XtraReports.UI.DetailReportBand DetailReportLevel2;
			private DevExpress.XtraReports.UI.DetailBand DetailLevel3;
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.Container components = null;

			public XtraReport1() {
				//
				// Required for Designer support
				//
				InitializeComponent();
			}

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose(bool disposing) {
				if(disposing && components != null)
					components.Dispose();
				base.Dispose(disposing);
			}
			#region Component Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.DetailLevel0 = new DevExpress.XtraReports.UI.DetailBand();
				this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
				this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
				this.DetailReportLevel0 = new DevExpress.XtraReports.UI.DetailReportBand();
				this.DetailLevel1 = new DevExpress.XtraReports.UI.DetailBand();
				this.DetailReportLevel1 = new DevExpress.XtraReports.UI.DetailReportBand();
				this.DetailLevel2 = new DevExpress.XtraReports.UI.DetailBand();
				this.component = new System.ComponentModel.Component();
				this.DetailReportLevel2 = new DevExpress.XtraReports.UI.DetailReportBand();
				this.DetailLevel3 = new DevExpress.XtraReports.UI.DetailBand();
				((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
				// 
				// DetailLevel0
				// 
				this.DetailLevel0.Height = 42;
				this.DetailLevel0.Name = "DetailLevel0";
				// 
				// xrLabel1
				// 
				this.xrLabel1.BackColor = System.Drawing.Color.White;
				this.xrLabel1.Location = new System.Drawing.Point(217, 17);
				this.xrLabel1.Name = "xrLabel1";
				this.xrLabel1.ParentStyleUsing.UseBackColor = false;
				this.xrLabel1.Size = new System.Drawing.Size(208, 42);
				this.xrLabel1.Text = "Drag&drop this label to see shadows on the rulers...";
				this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
				// 
				// PageHeader
				// 
				this.PageHeader.Height = 30;
				this.PageHeader.Name = "PageHeader";
				// 
				// DetailReportLevel0
				// 
				this.DetailReportLevel0.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.DetailLevel1,
				this.DetailReportLevel1});
				this.DetailReportLevel0.Name = "DetailReportLevel0";
				// 
				// DetailLevel1
				// 
				this.DetailLevel1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				this.xrLabel1});
				this.DetailLevel1.Height = 71;
				this.DetailLevel1.Name = "DetailLevel1";
				// 
				// DetailReportLevel1
				// 
				this.DetailReportLevel1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.DetailLevel2,
				this.DetailReportLevel2});
				this.DetailReportLevel1.Name = "DetailReportLevel1";
				// 
				// DetailLevel2
				// 
				this.DetailLevel2.Height = 50;
				this.DetailLevel2.Name = "DetailLevel2";
				// 
				// DetailReportLevel2
				// 
				this.DetailReportLevel2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.DetailLevel3});
				this.DetailReportLevel2.Name = "DetailReportLevel2";
				// 
				// DetailLevel3
				// 
				this.DetailLevel3.Height = 61;
				this.DetailLevel3.Name = "DetailLevel3";
				// 
				// XtraReport1
				// 

				this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
																			 this.DetailLevel0,
																			 this.PageHeader,
																			 this.DetailReportLevel0});
				this.Name = "XtraReport1";
				((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			}
			#endregion
		}

		#endregion

	}
}
