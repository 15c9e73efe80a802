/*
 * Checks that every navigation root and every registered skin product resolves through ViewLocator
 * to a PreviewObjectBase type. In a MainForm started on a new project, it then checks that
 * focusing an element of each product activates that product's preview, and that an edit message
 * restyles the open live preview window.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using SkinEditor.Common;
using SkinEditor.Preview;
using SkinEditor.View;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	// The product previews of a skin tab, found by product id the way the tab's document manager finds them.
	public class PreviewTests : ProgramTest {
		MainForm form;

		/// <summary>
		/// Close returns at once when no form was started, as in the first test.
		/// </summary>
		public override void Dispose() {
			ProgramSetup.Close(form);
			base.Dispose();
		}
		static void AssertPreview(string productId) {
			// The product id is the assertion's message, so a failure names the product.
			Assert.True(typeof(PreviewObjectBase).IsAssignableFrom(ViewLocator.ResolveViewType(productId)), productId);
		}

		[Fact]
		public void EveryNavigationRootAndTemplateProductHasAPreview() {
			foreach(RootSortInfo root in NavigationHelper.RootSortList)
				AssertPreview(root.Name);
			foreach(SkinContainer container in SkinManager.Default.Skins)
				foreach(Skin skin in container.GetSkins())
					AssertPreview(skin.ProductId.ToString());
		}

		[Fact]
		public void SelectingAnElementShowsItsProductsPreview() {
			form = ProgramSetup.StartMainForm(ProgramSetup.CreateProject(location, "Previews", "Previews One"));
			var tree = MVVMContext.FromControl(ProgramSetup.Find<SkinItemNavigationView>(form)).GetViewModel<SkinItemNavigationViewModel>();
			var view = ProgramSetup.Find<SkinProductPreviewView>(form);
			var preview = MVVMContext.FromControl(view).GetViewModel<SkinProductPreviewViewModel>();
			Assert.Equal(0, SkinProductPreviewViewModel.LockerPreviewCounter);
			foreach(var root in tree.Items.Where(x => x.Item is Skin)) {
				// The first element wrapper of the same product; pumping after the selection lets
				// the preview switch arrive.
				var wrapper = tree.Items.First(x => x.ProductID == root.ProductID && x.Item is SkinElement);
				tree.Selection = new Selection(wrapper, new[] { wrapper }, false);
				ProgramSetup.Pump();
				Assert.Equal(root.ProductID, preview.ActivePreview.Id);
				// Exactly one preview control of the resolved type is visible; other previews may
				// exist but stay hidden.
				Assert.Single(ProgramSetup.All(view).Where(c => c is PreviewObjectBase), c => c.GetType() == ViewLocator.ResolveViewType(root.ProductID) && c.Visible);
			}
		}

		[Fact]
		public void AnEditRestylesTheLivePreviewOfTheSameSkin() {
			form = ProgramSetup.StartMainForm(ProgramSetup.CreateProject(location, "Live", "Live One"));
			var item = ProgramSetup.Find<SkinItemView>(form).ViewModel;
			item.ShowPreview();
			ProgramSetup.Pump();
			var live = Application.OpenForms.OfType<LivePreviewFormBase>().Single();
			// The live window is a separate open form, so it is closed even when an assertion
			// fails.
			try {
				// What each edit sends to its tab, e.g. a pasted glyph; the first one gives the window the skin's name.
				Messenger.Default.Send("Update LookAndFeelPreview", item);
				// The counter is attached after the first send, so only the second send's
				// restyling counts.
				int restyled = 0;
				live.LookAndFeel.StyleChanged += (s, e) => restyled++;
				Messenger.Default.Send("Update LookAndFeelPreview", item);
				Assert.NotEqual(0, restyled);
			} finally {
				live.Close();
			}
		}
	}
}
