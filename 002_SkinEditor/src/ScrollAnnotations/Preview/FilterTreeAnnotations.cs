/*
 * Shows a preview of a dates filter tree with a search box docked above it and scroll-bar
 * annotations for focused, checked and selected nodes. The constructor builds the designer layout,
 * feeds the tree N consecutive dates, toggles a hash tree entry, seeds the search text and
 * attaches the annotation behavior. The handle returned by Attach is kept in behavior and released
 * in Dispose together with the designer components.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Behaviors.Common;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.Services;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;


namespace ScrollAnnotations.Preview
{
    using DevExpress.Utils.Behaviors;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Filtering.Controls;
    using DevExpress.XtraEditors.Repository;

    public class FilterTreeAnnotations : XtraUserControl
    {
        /// <summary>
        /// Number of dates generated for the tree.
        /// </summary>
        const int N = 9999;

        /// <summary>
        /// Base date from which GetDates counts days.
        /// </summary>
        readonly DateTime start = new DateTime(2000, 1, 1);

        /// <summary>
        /// Handle returned by BehaviorManager.Attach; disposing it is how this control releases the
        /// annotation behavior.
        /// </summary>
        IDisposable behavior;

        System.ComponentModel.IContainer components = null;

        public FilterTreeAnnotations()
        {
            InitializeComponent();

            treeControl.DataSource = GetDates();

            treeControl.HashTree.Toggle(5);
            // The search box matches against the Year, Month and Day members set in the designer.
            this.searchControl1.Text = "2000";

            behavior = AttachScrollAnnotations();
        }

        public object[] GetDates()
        {
            object[] dates = new object[N];

            for(int i = 0; i < dates.Length; i++)
                dates[i] = start.AddDays(i-1).Date;

            return dates;
        }

        IDisposable AttachScrollAnnotations()
        {

            // The Type flags are combined with OR, so all three kinds of rows get marks on the
            // scroll bar.
            return BehaviorManager.Default.Attach<ScrollAnnotationsBehavior>(treeControl, (settings) =>
            {
                settings.Properties.Type = ScrollAnnotationType.Focused
                    | ScrollAnnotationType.Checked
                    | ScrollAnnotationType.Selected;

            });
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The behavior is disposed only on the disposing path, after the designer components
            // and before the base control.
            if (disposing && behavior != null)
            {
                behavior.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeControl = new DevExpress.XtraEditors.Filtering.Controls.DatesFilterTreeControl();
            this.searchControl1 = new DevExpress.XtraEditors.SearchControl();


            ((System.ComponentModel.ISupportInitialize)(this.treeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).BeginInit();

            this.SuspendLayout();




            // treeControl
            this.treeControl.CheckOnClick = true;
            this.treeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeControl.Location = new System.Drawing.Point(0, 20);
            this.treeControl.Margin = new System.Windows.Forms.Padding(0);
            this.treeControl.Name = "treeControl";
            this.treeControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.treeControl.ShowFocusRect = false;
            this.treeControl.Size = new System.Drawing.Size(256, 167);
            this.treeControl.TabIndex = 0;







            // searchControl1
            this.searchControl1.Client = this.treeControl;
            this.searchControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchControl1.Location = new System.Drawing.Point(0, 0);
            this.searchControl1.Margin = new System.Windows.Forms.Padding(0);
            this.searchControl1.Name = "searchControl1";
            // 
            // searchControl1.Properties
            // 
            this.searchControl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.SearchByButton(),
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl1.Properties.Client = this.treeControl;
            this.searchControl1.Properties.SearchByMembers = "Year;Month;Day";
            this.searchControl1.Properties.ShowSearchByButton = true;
            this.searchControl1.Size = new System.Drawing.Size(256, 20);
            this.searchControl1.TabIndex = 1;




            // FilterTreeAnnotations
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeControl);
            this.Controls.Add(this.searchControl1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FilterTreeAnnotations";
            this.Size = new System.Drawing.Size(256, 187);


            ((System.ComponentModel.ISupportInitialize)(this.treeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).EndInit();


            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Public so code outside the control can reach the tree and the search box.
        /// </summary>
        public DatesFilterTreeControl treeControl;
        public SearchControl searchControl1;
    }
}
