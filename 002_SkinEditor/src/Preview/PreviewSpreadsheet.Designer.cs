using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraSpreadsheet;
using SkinEditor.Preview.Common;

namespace SkinEditor.Preview {
    [ViewType("Spreadsheet")]
    partial class PreviewSpreadsheet {
        private System.ComponentModel.IContainer components;
        private SpreadsheetControl spreadsheet;
        private RibbonControl ribbonControl1;
        private RibbonPage ribbonPage1;
        private SkinRootPanel skinRootPanel1;
        private BarAndDockingController barAndDockingController1;

        public PreviewSpreadsheet() {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.barAndDockingController1 = new BarAndDockingController(this.components);
            this.skinRootPanel1 = new SkinRootPanel();
            this.ribbonControl1 = new RibbonControl();
            this.ribbonPage1 = new RibbonPage();
            this.spreadsheet = new SpreadsheetControl();
            this.skinRootPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Controller = this.barAndDockingController1;
            this.ribbonControl1.Dock = DockStyle.Top;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new RibbonPage[] { this.ribbonPage1 });
            this.ribbonPage1.Text = "Home";
            // 
            // spreadsheet
            // 
            this.spreadsheet.Dock = DockStyle.Fill;
            this.spreadsheet.Name = "spreadsheet";
            // 
            // skinRootPanel1
            // 
            this.skinRootPanel1.Controls.Add(this.spreadsheet);
            this.skinRootPanel1.Controls.Add(this.ribbonControl1);
            this.skinRootPanel1.Dock = DockStyle.Fill;
            this.skinRootPanel1.Name = "skinRootPanel1";
            // 
            // PreviewSpreadsheet
            // 
            this.Controls.Add(this.skinRootPanel1);
            this.Name = "PreviewSpreadsheet";
            this.Size = new Size(900, 600);
            this.skinRootPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
