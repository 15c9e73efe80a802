namespace SkinEditor {
    partial class StartForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.projectDialogView1 = new SkinEditor.View.ProjectDialogView();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();


            // 
            // projectDialogView1
            // 
            this.projectDialogView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectDialogView1.Location = new System.Drawing.Point(0, 40);
            this.projectDialogView1.Name = "projectDialogView1";
            this.projectDialogView1.Size = new System.Drawing.Size(400, 650);
            this.projectDialogView1.TabIndex = 0;
            // 
            // StartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 690);
            this.Controls.Add(this.projectDialogView1);
            this.Name = "StartForm";
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);

        }


        SkinEditor.View.ProjectDialogView projectDialogView1;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
    }
}
