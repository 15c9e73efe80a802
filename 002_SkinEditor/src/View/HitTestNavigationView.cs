/*
 * Lists the view model's Elements in a list box and keeps
 * HitTestNavigationViewModel.SelectedElement in step with the list's selection. A mouse click on
 * the list runs Navigate. The bindings are made once in OnLoad, and each item shows its element
 * name followed by its product id in brackets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Lists the skin elements under the mouse in the preview; clicking one navigates to it.
    /// </summary>
    [ViewType("HitTestNavigationView")]
    public class HitTestNavigationView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        ListBoxControl lbElements;
        bool isInitialized;

        public HitTestNavigationView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return new Size(400, 400); } }
        #endregion
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<HitTestNavigationViewModel>();
            // The list is bound to the Elements collection the view model holds at load time.
            lbElements.DataSource = fluentAPI.ViewModel.Elements;
            // Each selection change updates SelectedElement; an item that is not a SkinHitTestInfo
            // sets it to null.
            fluentAPI.WithEvent<ListBoxControl, EventArgs>(lbElements, nameof(ListBoxControl.SelectedValueChanged))
                .SetBinding(x => x.SelectedElement, args => lbElements.SelectedItem as SkinHitTestInfo);
            // Every mouse click on the list runs Navigate, including a click on the item that is
            // already selected.
            fluentAPI.WithEvent<ListBoxControl, MouseEventArgs>(lbElements, nameof(ListBoxControl.MouseClick))
                .EventToCommand(x => x.Navigate());
        }
        /// <summary>
        /// Items that are not SkinHitTestInfo keep their default text. For example, element Button
        /// of product Grid shows as "Button (Grid)".
        /// </summary>
        void OnFormatListItem(object sender, ListControlConvertEventArgs e) {
            var info = e.ListItem as SkinHitTestInfo;
            if(info != null)
                e.Value = string.Format("{0} ({1})", info.ElementName, info.ProductId);
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// CLOSE is the only button and carries DialogResult.OK.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = DialogLayout.CreateContext(this, this.components, typeof(HitTestNavigationViewModel));
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.lbElements = DialogLayout.AddFill(body, "ELEMENTS UNDER THE MOUSE", new ListBoxControl());
            this.lbElements.Format += OnFormatListItem;
            DialogLayout.AddButton(bar, "CLOSE", DialogResult.OK);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "HitTestNavigationView";
            this.Size = new Size(400, 360);
        }
    }
}
