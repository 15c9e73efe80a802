/*
 * Hosts any control as the docked content of a modal dialog. The public ShowDialog first runs
 * PrepareForShowDialog, which reads sizing hints when the content implements
 * ISupportDialogParameters. It then calls the internal overload, which parents and docks the
 * content, sets the title and shows the form modally. A resizable dialog turns the content's size
 * limits into form limits and attaches a persistence behavior keyed by the content's type name; a
 * fixed dialog has its size pinned. The IDialogForm members forward to the form's own Close,
 * Closing and Closed.
 */
using DevExpress.Utils.MVVM.Services;
using DevExpress.XtraLayout;
using System;
using System.Windows.Forms;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Behaviors.Common;
using System.Drawing;
using DevExpress.Utils.BehaviorSource;
using System.ComponentModel;
using DevExpress.Utils.Controls;
using DevExpress.Utils;

namespace SkinEditor.Common {
    public class DialogForm : BaseDialogForm, IDialogForm {
        public DialogForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the caption to display, which is emptied when a caption image replaces the text
        /// on a fixed-size dialog. Content without ISupportDialogParameters leaves size and limits
        /// untouched.
        /// </summary>
        protected string PrepareForShowDialog(Control content, string caption) {
            Content = content;
            this.Text = caption;
            ISupportDialogParameters c = content as ISupportDialogParameters;
            if (c != null) {
                Size = c.FormSize;
                if (!c.AllowFormResize) {
                    AllowResize = false;
                    // Setting minimum and maximum to the same size is what stops the user from
                    // resizing.
                    MaximumSize = MinimumSize = Size;
                    if (c.CaptionImage != null) {
                        TitleImage = c.CaptionImage;
                        caption = string.Empty;
                        CaptionPadding = new Padding(12);
                    }
                }
                else {
                    if (!content.MinimumSize.IsEmpty) {
                        // Adds the form's extra size over the content so content limits become
                        // form limits, and a zero dimension stays zero. Example: form width 520,
                        // content width 500 and content minimum 300 give a form minimum of 320.
                        MinimumSize = new Size(content.MinimumSize.Width == 0 ? 0 : content.MinimumSize.Width + (Width - content.Width), content.MinimumSize.Height == 0 ? 0 : content.MinimumSize.Height + (Height - content.Height));
                    }
                    if (!content.MaximumSize.IsEmpty) {
                        MaximumSize = new Size(content.MaximumSize.Width == 0 ? 0 : content.MaximumSize.Width + (Width - content.Width), content.MaximumSize.Height == 0 ? 0 : content.MaximumSize.Height + (Height - content.Height));
                    }
                    this.behaviorManager1.Attach<PersistenceBehavior>(this, behavior => {
                        // The saved layout file is named after the content type, such as
                        // "MyPanel.xml", so each content type keeps its own size.
                        behavior.Properties.Path = FileSaveHelper.GetDialogSizableFormFullPath(string.Format("{0}.xml", content.GetType().Name));
                        behavior.Properties.StoreChildLayouts = DefaultBoolean.True;
                    });
                }
            }
            return caption;
        }
        internal DialogResult ShowDialog(IWin32Window owner, Control content, string caption) {
            Content = content;
            Content.Parent = this;
            Content.Dock = DockStyle.Fill;
            Title = caption;
            processEscKey = true;
            return base.ShowDialog(owner);
        }
        /// <summary>
        /// Preparation runs first so size limits and the possibly emptied caption are in place
        /// before the content is docked and the form shown.
        /// </summary>
        public virtual DialogResult ShowDialog(IWin32Window owner, Control content, string caption, DialogResult[] buttons) {
            caption = PrepareForShowDialog(content, caption);
            return ShowDialog(owner, content, caption);
        }
        public Control Content { get; set; }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IDialogForm

        void IDialogForm.Close() {
            Close();
        }
        
        event System.ComponentModel.CancelEventHandler IDialogForm.Closing {
            add { this.Closing += value; }
            remove { this.Closing -= value; }
        }

        event System.EventHandler IDialogForm.Closed {
            add { this.Closed += value; }
            remove { this.Closed -= value; }
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private BehaviorManager behaviorManager1;

        #region Component Designer generated code
        /// <summary>
        /// Attaches a snap-window behavior with a 7-pixel snap threshold and sets a 508×560 default
        /// client size, centered on screen.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.Controls.SnapOptions snapOptions1 = new DevExpress.Utils.Controls.SnapOptions();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // DialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            snapOptions1.SnapThreshold = 7;
            this.behaviorManager1.SetBehaviors(this, new DevExpress.Utils.Behaviors.Behavior[] {
            DevExpress.Utils.Behaviors.Common.SnapWindowBehavior.Create(typeof(DevExpress.Utils.BehaviorSource.SnapWindowBehaviorSourceForForm), snapOptions1)});
            this.ClientSize = new System.Drawing.Size(508, 560);
            this.Name = "DialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DialogForm";
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code 
    }
}
