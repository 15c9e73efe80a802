/*
 * Shows a preview of a checked list box filled with random strings, with a search box and
 * scroll-bar annotations for focused, checked, selected and search-result items. The constructor
 * generates SEED strings from a Random with a fixed seed, so the list is the same on every run,
 * then attaches the behavior and sets the search text. Scroll position and selection are applied
 * in OnLoad between BeginUpdate and EndUpdate. Checks are applied the first time the control
 * raises ResetItemsCheck, after which the handler removes itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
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


namespace ScrollAnnotations.Preview {
    using DevExpress.Utils.Behaviors;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;



    /// <summary>
    /// Extension on Random that builds a string of the requested length. Each character is picked
    /// independently from chars, so a length of 0 gives an empty string.
    /// </summary>
    public static class StringGenerator
    {
       public static string String(this Random random, int length)
        {
            return new string(Enumerable.Repeat(chars, length)
              .Select(s => s[random.Next(s.Length)]).ToArray());
        }
        /// <summary>
        /// 36 candidates: the uppercase letters A to Z and the digits 0 to 9.
        /// </summary>
        const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
    }

    public class ListBoxAnnotations : XtraUserControl
    {
        /// <summary>
        /// Serves both as the Random seed and as the item count, giving 1000 list items.
        /// </summary>
        const int SEED = 1000;
        /// <summary>
        /// A fixed seed makes the generated strings repeat identically between runs.
        /// </summary>
        readonly Random rnd = new Random(SEED);

        IDisposable behavior;

        System.ComponentModel.IContainer components = null;

        public ListBoxAnnotations()
        {
            InitializeComponent();

            string[] objects = new string[SEED];

            for (int i = 0; i < objects.Length; i++)
                objects[i] = rnd.String(10);


            this.checkedListBoxControl1.DataSource = objects;
            behavior = AttachScrollAnnotations();

            // Subscribed after DataSource is assigned; the handler sets the initial checks.
            checkedListBoxControl1.ResetItemsCheck += OnResetItemsCheck;




            this.searchControl1.Text = "aa";

        }



        IDisposable AttachScrollAnnotations()
        {

            return BehaviorManager.Default.Attach<ScrollAnnotationsBehavior>(checkedListBoxControl1, (settings) =>
            {
                settings.Properties.Type = ScrollAnnotationType.Focused |
                    ScrollAnnotationType.Checked |
                   ScrollAnnotationType.Selected |
                    ScrollAnnotationType.SearchResults;


            });
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);


            // BeginUpdate batches the scroll and selection changes below until EndUpdate.
            checkedListBoxControl1.BeginUpdate();

            // Scrolls so that item 50 is the first visible row, then focuses item 53 within that
            // view.
            checkedListBoxControl1.TopIndex = 50;
            checkedListBoxControl1.SelectedIndex = 53;


           
            // Selects two blocks of 100 items each, indices 100 to 199 and 410 to 509. Both fall
            // inside the 1000 generated items.
            for (int i = 0; i < 100; i++)
            {
                checkedListBoxControl1.SetSelected(100 + i, true);
                checkedListBoxControl1.SetSelected(410 + i, true);
            }

            checkedListBoxControl1.EndUpdate();



        }





        void OnResetItemsCheck(object sender, EventArgs e)
        {
            // Unsubscribing first makes the checks run only once, even if the event is raised
            // again.
            checkedListBoxControl1.ResetItemsCheck -= OnResetItemsCheck;

            // With no items there is nothing to check, and the fixed indices below would be out of
            // range.
            if (checkedListBoxControl1.ItemCount == 0)
                return;


            // Checks items 5 to 9 here and items 825 to 899 in the next loop.
            for (int i = 0; i < 5; i++)
                checkedListBoxControl1.SetItemChecked(5 + i, true);

            for (int i = 0; i < 75; i++)
                checkedListBoxControl1.SetItemChecked(825 + i, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing && behavior != null)
            {
                // Releases the scroll annotation behavior after the designer components.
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
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.searchControl1 = new DevExpress.XtraEditors.SearchControl();


            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).BeginInit();

            this.SuspendLayout();




            // checkedListBoxControl1
            this.checkedListBoxControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxControl1.Location = new System.Drawing.Point(0, 20);
            this.checkedListBoxControl1.Margin = new System.Windows.Forms.Padding(0);
            this.checkedListBoxControl1.Name = "checkedListBoxControl1";
            this.checkedListBoxControl1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.checkedListBoxControl1.Size = new System.Drawing.Size(251, 176);
            this.checkedListBoxControl1.TabIndex = 0;





            // searchControl1
            this.searchControl1.Client = this.checkedListBoxControl1;
            this.searchControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchControl1.Location = new System.Drawing.Point(0, 0);
            this.searchControl1.Margin = new System.Windows.Forms.Padding(0);
            this.searchControl1.Name = "searchControl1";
            // 
            // searchControl1.Properties
            // 
            this.searchControl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {

            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl1.Properties.Client = this.checkedListBoxControl1;

            this.searchControl1.Size = new System.Drawing.Size(251, 20);
            this.searchControl1.TabIndex = 1;




            // ListBoxAnnotations
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkedListBoxControl1);
            this.Controls.Add(this.searchControl1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ListBoxAnnotations";
            this.Size = new System.Drawing.Size(251, 196);

            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).EndInit();


            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Public so code outside the control can reach the list and the search box.
        /// </summary>
        public CheckedListBoxControl checkedListBoxControl1;
        public SearchControl searchControl1;
    }
}
