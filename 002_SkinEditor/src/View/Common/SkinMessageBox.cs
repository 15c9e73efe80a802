/*
 * Borderless dialog that shows a message with a yes button and optional no and cancel buttons, and
 * returns the chosen button's DialogResult. The constructor fills in texts and hides buttons.
 * Those visibility flags later decide what Escape does. The top 20-pixel strip acts as a caption
 * for dragging, and non-client double-clicks are swallowed. When a splash screen manager exists,
 * the wait image is closed on load and shown again once the window handle is destroyed.
 */
using SkinEditor.Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using SkinEditor.Properties;

namespace SkinEditor.View.Common
{
    public class SkinMessageBox : XtraForm
    {
        /// <summary>
        /// Decided once, at construction, so that OnLoad and OnHandleDestroyed make the same
        /// close-then-reshow choice.
        /// </summary>
        bool shouldShowHideWaitImage;

        public SkinMessageBox()
        {
            this.InitializeComponent();
            this.Icon = Resources.SkinEditorIcon;
            FormBorderEffect = FormBorderEffect.Shadow;
            shouldShowHideWaitImage = SplashScreenManager.Default != null;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// A null or empty button text keeps the designer text ("YES", "NO", "CANCEL"), so callers
        /// can override only some captions.
        /// </summary>
        public SkinMessageBox(string messageBoxText, string yesButtonText, string noButtonText, string cancelButtonText, bool cancelButtonVisible, bool noButtonVisible) : this()
        {
            contentLabelControl.Text = messageBoxText;

            if (!string.IsNullOrEmpty(yesButtonText))
            {
                yesSimpleButton.Text = yesButtonText;
            }

            if (!string.IsNullOrEmpty(noButtonText))
            {
                noSimpleButton.Text = noButtonText;
            }

            if (!string.IsNullOrEmpty(cancelButtonText))
            {
                cancelSimpleButton.Text = cancelButtonText;
            }

            // Hiding content keeps the layout item in place and only hides its button;
            // ProcessDialogKey reads these same flags for Escape.
            cancelButtonLCI.ContentVisible = cancelButtonVisible;
            noButtonLCI.ContentVisible = noButtonVisible;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Lets the layout control size itself to its content; the form is itself AutoSize with
            // GrowAndShrink.
            this.layoutControl1.AutoSize = true;
            if (shouldShowHideWaitImage)
            {
                SkinSplashScreenManager.CloseSkinWaitImage();
            }
        }

        /// <summary>
        /// Shows again, captioned "LOADING", the wait image that OnLoad closed.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            if (shouldShowHideWaitImage)
            {
                SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
            }
        }

        const int WM_NCHITTEST = 0x84;
        const int WM_NCLBUTTONDBLCLK = 0xA3;

        // The result of the hit testing returned by the computed lParam position
        const int HTCAPTION = 2;

        /// <summary>
        /// Hit tests inside the strip are answered here and skip base processing; all other hit
        /// tests fall through to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCHITTEST)
            {
                if (DoNCHitTest(ref m)) return;
            }

            // Prevent double clicks
            else if (m.Msg == WM_NCLBUTTONDBLCLK)
            {
                // Returning without base.WndProc drops non-client double-clicks, so a double-click
                // on the fake caption gets no default handling.
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Handles the NCHitTest by returning HTCAPTION on a certain area on the window.
        /// </summary>
        /// <param name="m">The parameter of _WndProc_ that contains the referenced message.</param>
        protected virtual bool DoNCHitTest(ref Message m)
        {
            // The draggable rectangle is in form coordinates, so the cursor point from lParam is
            // first passed through WinAPIHelper with the form's handle.
            Point cursorPoint = WinAPIHelper.PointToFormBounds(Handle, WinAPIHelper.GetPoint(m.LParam));
            // Matches the form's 20-pixel top padding above the layout control. For example, y =
            // 10 yields HTCAPTION, while y = 25 returns false.
            Rectangle draggableArea = new Rectangle(0, 0, Width, 20);

            if (draggableArea.Contains(cursorPoint))
            {
                m.Result = new IntPtr(HTCAPTION);
                return true;
            }
            return false;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                // Enter always gives the yes button's result, because the buttons never take focus
                // (AllowFocus is false).
                this.DialogResult = this.yesSimpleButton.DialogResult;
                return true;
            }

            if (keyData == Keys.Escape)
            {
                // Escape prefers Cancel, then No; if both are hidden, Escape goes to the base
                // handler and the dialog stays open.
                if (cancelButtonLCI.ContentVisible)
                {
                    this.DialogResult = this.cancelSimpleButton.DialogResult;
                    return true;
                }

                if (noButtonLCI.ContentVisible)
                {
                    this.DialogResult = this.noSimpleButton.DialogResult;
                    return true;
                }
            }

            return base.ProcessDialogKey(keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private SkinLayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LabelControl contentLabelControl;
        private LayoutControlItem labelLCI;
        private SkinSimpleButton cancelSimpleButton;
        private SkinSimpleButton noSimpleButton;
        private SkinDropDownButton yesSimpleButton;
        private LayoutControlItem yesButtonLCI;
        private LayoutControlItem noButtonLCI;
        private LayoutControlItem cancelButtonLCI;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlGroup layoutControlGroup2;

        private void InitializeComponent()
        {
            DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition3 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            this.layoutControl1 = new SkinEditor.Common.SkinLayoutControl();
            this.cancelSimpleButton = new SkinEditor.View.Common.SkinSimpleButton();
            this.noSimpleButton = new SkinEditor.View.Common.SkinSimpleButton();
            this.contentLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.yesSimpleButton = new SkinEditor.View.Common.SkinDropDownButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.yesButtonLCI = new DevExpress.XtraLayout.LayoutControlItem();
            this.noButtonLCI = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonLCI = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.labelLCI = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yesButtonLCI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noButtonLCI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLCI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelLCI)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.cancelSimpleButton);
            this.layoutControl1.Controls.Add(this.noSimpleButton);
            this.layoutControl1.Controls.Add(this.contentLabelControl);
            this.layoutControl1.Controls.Add(this.yesSimpleButton);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 20);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1024, 181, 650, 400);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(497, 228);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.AllowFocus = false;
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Location = new System.Drawing.Point(22, 176);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.cancelSimpleButton.Size = new System.Drawing.Size(100, 30);
            this.cancelSimpleButton.StyleController = this.layoutControl1;
            this.cancelSimpleButton.TabIndex = 6;
            this.cancelSimpleButton.Text = "CANCEL";
            // 
            // noSimpleButton
            // 
            this.noSimpleButton.AllowFocus = false;
            this.noSimpleButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.noSimpleButton.Location = new System.Drawing.Point(271, 176);
            this.noSimpleButton.Name = "noSimpleButton";
            this.noSimpleButton.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.noSimpleButton.Size = new System.Drawing.Size(100, 30);
            this.noSimpleButton.StyleController = this.layoutControl1;
            this.noSimpleButton.TabIndex = 5;
            this.noSimpleButton.Text = "NO";
            // 
            // contentLabelControl
            // 
            this.contentLabelControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.contentLabelControl.Appearance.Options.UseFont = true;
            this.contentLabelControl.Appearance.Options.UseTextOptions = true;
            this.contentLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.contentLabelControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.contentLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.contentLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.contentLabelControl.Location = new System.Drawing.Point(83, 50);
            this.contentLabelControl.MaximumSize = new System.Drawing.Size(0, 500);
            this.contentLabelControl.MinimumSize = new System.Drawing.Size(330, 0);
            this.contentLabelControl.Name = "contentLabelControl";
            this.contentLabelControl.Size = new System.Drawing.Size(330, 54);
            this.contentLabelControl.StyleController = this.layoutControl1;
            this.contentLabelControl.TabIndex = 4;
            this.contentLabelControl.Text = "Text";
            // 
            // yesSimpleButton
            // 
            this.yesSimpleButton.AllowFocus = false;
            this.yesSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.yesSimpleButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.yesSimpleButton.Location = new System.Drawing.Point(375, 176);
            this.yesSimpleButton.Name = "yesSimpleButton";
            this.yesSimpleButton.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.yesSimpleButton.Size = new System.Drawing.Size(100, 30);
            this.yesSimpleButton.StyleController = this.layoutControl1;
            this.yesSimpleButton.TabIndex = 4;
            this.yesSimpleButton.Text = "YES";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroup1.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.yesButtonLCI,
            this.noButtonLCI,
            this.cancelButtonLCI,
            this.emptySpaceItem2,
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 20, 20, 20);
            this.layoutControlGroup1.Size = new System.Drawing.Size(497, 228);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // yesButtonLCI
            // 
            this.yesButtonLCI.Control = this.yesSimpleButton;
            this.yesButtonLCI.CustomizationFormText = "layoutControlItem2";
            this.yesButtonLCI.Location = new System.Drawing.Point(353, 154);
            this.yesButtonLCI.Name = "yesButtonLCI";
            this.yesButtonLCI.Size = new System.Drawing.Size(104, 34);
            this.yesButtonLCI.TextSize = new System.Drawing.Size(0, 0);
            this.yesButtonLCI.TextVisible = false;
            // 
            // noButtonLCI
            // 
            this.noButtonLCI.Control = this.noSimpleButton;
            this.noButtonLCI.Location = new System.Drawing.Point(249, 154);
            this.noButtonLCI.Name = "noButtonLCI";
            this.noButtonLCI.Size = new System.Drawing.Size(104, 34);
            this.noButtonLCI.TextSize = new System.Drawing.Size(0, 0);
            this.noButtonLCI.TextVisible = false;
            // 
            // cancelButtonLCI
            // 
            this.cancelButtonLCI.Control = this.cancelSimpleButton;
            this.cancelButtonLCI.Location = new System.Drawing.Point(0, 154);
            this.cancelButtonLCI.Name = "cancelButtonLCI";
            this.cancelButtonLCI.Size = new System.Drawing.Size(104, 34);
            this.cancelButtonLCI.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonLCI.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(104, 154);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(100, 34);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(145, 34);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.labelLCI});
            this.layoutControlGroup2.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            columnDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition1.Width = 50D;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition2.Width = 430D;
            columnDefinition3.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition3.Width = 50D;
            this.layoutControlGroup2.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition1,
            columnDefinition2,
            columnDefinition3});
            rowDefinition1.Height = 154D;
            rowDefinition1.SizeType = System.Windows.Forms.SizeType.AutoSize;
            this.layoutControlGroup2.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition1});
            this.layoutControlGroup2.Size = new System.Drawing.Size(457, 154);
            // 
            // labelLCI
            // 
            this.labelLCI.Control = this.contentLabelControl;
            this.labelLCI.Location = new System.Drawing.Point(13, 0);
            this.labelLCI.Name = "labelLCI";
            this.labelLCI.OptionsTableLayoutItem.ColumnIndex = 1;
            this.labelLCI.Padding = new DevExpress.XtraLayout.Utils.Padding(50, 50, 30, 70);
            this.labelLCI.Size = new System.Drawing.Size(430, 154);
            this.labelLCI.TextSize = new System.Drawing.Size(0, 0);
            this.labelLCI.TextVisible = false;
            // 
            // SkinMessageBox
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(497, 248);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(470, 224);
            this.Name = "SkinMessageBox";
            this.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SkinMessageBox";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yesButtonLCI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noButtonLCI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLCI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelLCI)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
