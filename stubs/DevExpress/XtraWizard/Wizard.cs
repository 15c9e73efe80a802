// Stand-in for the DevExpress control library (DevExpress.XtraWizard), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraWizard {
	public enum WizardStyle { Wizard97, WizardAero }

	/// <summary>A page of a wizard: a panel with a caption.</summary>
	public partial class BaseWizardPage : Panel {
		public BaseWizardPage() { Dock = DockStyle.Fill; }
	}
	public partial class WizardPage : BaseWizardPage { public WizardPage() { } }
	public partial class WelcomeWizardPage : BaseWizardPage { public WelcomeWizardPage() { } }
	public partial class CompletionWizardPage : BaseWizardPage { public CompletionWizardPage() { } }

	public partial class WizardPageCollection : Collection<BaseWizardPage> {
		readonly WizardControl owner;
		public WizardPageCollection(WizardControl owner) { this.owner = owner; }
		protected override void InsertItem(int index, BaseWizardPage item) { base.InsertItem(index, item); owner.OnPagesChanged(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); owner.OnPagesChanged(); }
		protected override void ClearItems() { base.ClearItems(); owner.OnPagesChanged(); }
	}

	/// <summary>A wizard: its pages shown one at a time with Back, Next and Finish/Cancel buttons.</summary>
	public partial class WizardControl : Control {
		UserLookAndFeel lookAndFeel;
		readonly Panel host = new Panel { Dock = DockStyle.Fill };
		readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
		readonly Button back = new Button { Text = "< Back" }, next = new Button { Text = "Next >" }, cancel = new Button { Text = "Cancel" };
		int selectedIndex = -1;
		public WizardControl() {
			Pages = new WizardPageCollection(this);
			Dock = DockStyle.Fill;
			buttons.Controls.AddRange(new Control[] { cancel, next, back });
			Controls.Add(host);
			Controls.Add(buttons);
			back.Click += (s, e) => { if(selectedIndex > 0) SelectedPageIndex = selectedIndex - 1; };
			next.Click += (s, e) => {
				if(selectedIndex < Pages.Count - 1) SelectedPageIndex = selectedIndex + 1;
				else CloseForm(DialogResult.OK);
			};
			cancel.Click += (s, e) => CloseForm(DialogResult.Cancel);
		}
		/// <summary>
		/// The look-and-feel object is created on first use but nothing in this stub reads it for
		/// painting, while the real control draws itself with its skin.
		/// </summary>
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public virtual WizardPageCollection Pages { get; private set; }
		/// <summary>
		/// In this stub WizardStyle is only stored and never changes the layout or buttons, unlike
		/// DevExpress, where it switches the wizard between its Wizard97 and Aero looks.
		/// </summary>
		public virtual WizardStyle WizardStyle { get; set; }
		public virtual int SelectedPageIndex {
			get { return selectedIndex; }
			set {
				if(value < 0 || value >= Pages.Count) return;
				selectedIndex = value;
				host.Controls.Clear();
				host.Controls.Add(Pages[value]);
				back.Enabled = value > 0;
				next.Text = value == Pages.Count - 1 ? "Finish" : "Next >";
			}
		}
		public virtual BaseWizardPage SelectedPage { get { return selectedIndex >= 0 && selectedIndex < Pages.Count ? Pages[selectedIndex] : null; } set { SelectedPageIndex = Pages.IndexOf(value); } }
		internal void OnPagesChanged() {
			if(Pages.Count == 0) { selectedIndex = -1; host.Controls.Clear(); }
			else if(selectedIndex < 0 || selectedIndex >= Pages.Count) SelectedPageIndex = 0;
		}
		void CloseForm(DialogResult result) {
			Form f = FindForm();
			if(f != null) { f.DialogResult = result; f.Close(); }
		}
	}
}
