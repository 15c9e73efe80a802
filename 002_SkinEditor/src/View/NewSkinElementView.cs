/*
 * Binds the new-element form to NewSkinElementViewModel: the element name, the state count, and
 * whether to create a default image and glyph. The state count editor is enabled only while the
 * view model's CreateDefaultGraphics is true, and CREATE runs CreateSkinElement. The bindings are
 * made once in OnLoad, after which the name box takes focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// New element dialog: name, state count and the default SVG image/glyph to create. OK runs
    /// CreateSkinElement, which hands the element back through the parameter array.
    /// </summary>
    [ViewType("NewSkinElementView")]
    public class NewSkinElementView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        TextEdit teElementName;
        SpinEdit seStateCount;
        SkinCheckEdit ceCreateDefaultImage;
        SkinCheckEdit ceCreateDefaultGlyph;
        SkinSimpleButton btnApply;
        bool isInitialized;

        public NewSkinElementView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return false; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return new Size(450, 330); } }
        #endregion
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<NewSkinElementViewModel>();
            fluentAPI.SetBinding(teElementName, x => x.Text, x => x.ElementName);
            fluentAPI.SetBinding(seStateCount, x => x.EditValue, x => x.StateCount);
            fluentAPI.SetBinding(ceCreateDefaultImage, x => x.Checked, x => x.CreateDefaultImage);
            fluentAPI.SetBinding(ceCreateDefaultGlyph, x => x.Checked, x => x.CreateDefaultGlyph);
            // Enabled follows the view model's CreateDefaultGraphics rather than either check box
            // directly, so when the state count can be edited is decided in the view model.
            fluentAPI.SetBinding(seStateCount, x => x.Enabled, x => x.CreateDefaultGraphics);
            // btnApply runs CreateSkinElement and also carries the DialogResult.OK it gets in
            // InitializeComponent.
            fluentAPI.BindCommand(btnApply, x => x.CreateSkinElement());
            // Focus is requested once the bindings are in place, so typing starts in the name box.
            teElementName.Focus();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The check boxes come before the state count, and the state count spin editor is created
        /// with the limits 1 and 20.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = DialogLayout.CreateContext(this, this.components, typeof(NewSkinElementViewModel));
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.teElementName = DialogLayout.AddField(body, "ELEMENT NAME", new TextEdit());
            this.ceCreateDefaultImage = DialogLayout.AddField(body, null, new SkinCheckEdit());
            this.ceCreateDefaultImage.Properties.Caption = "Create default image";
            this.ceCreateDefaultGlyph = DialogLayout.AddField(body, null, new SkinCheckEdit());
            this.ceCreateDefaultGlyph.Properties.Caption = "Create default glyph";
            this.seStateCount = DialogLayout.AddField(body, "STATE COUNT", DialogLayout.CreateSpinEdit(1, 20));
            this.btnApply = DialogLayout.AddButton(bar, "CREATE", DialogResult.OK);
            DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "NewSkinElementView";
            this.Size = new Size(450, 290);
        }
    }
}
