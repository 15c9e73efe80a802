using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using SkinEditor.Services;
using SkinEditor.View;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	// The properties panel of a skin tab, driven the way the tab joins it: the main form opens the project,
	// the navigation's focused element reaches the panel's view model, and edits go through the grid.
	public class PropertyGridTests : ProgramTest {
		MainForm form;

		public override void Dispose() {
			// Disposed without closing: closing asks whether to save the changes the test left.
			form?.Dispose();
			base.Dispose();
		}

		// Opens the project and shows the Common skin's Button element of the given item in its properties panel.
		(SkinPropertiesViewModel, SkinPropertyGridControl, SkinElement) OpenButton(string file, string itemName) {
			if(form == null)
				form = ProgramSetup.StartMainForm(file);
			form.mvvmContext1.GetService<IDocumentManagerService>().Documents.Single(d => ((SkinItemViewModel)d.Content).Item.SkinItemName == itemName).Show();
			ProgramSetup.Pump();
			var itemView = ProgramSetup.All(form).OfType<SkinItemView>().Single(v => v.ViewModel.Item.SkinItemName == itemName);
			var navigation = MVVMContext.FromControl(ProgramSetup.Find<SkinItemNavigationView>(itemView)).GetViewModel<SkinItemNavigationViewModel>();
			var button = navigation.Items.First(w => w.Item is SkinElement && w.Name == "Button");
			var view = ProgramSetup.Find<SkinPropertiesView>(itemView);
			var viewModel = MVVMContext.FromControl(view).GetViewModel<SkinPropertiesViewModel>();
			// Selected in the tree: the navigation's messenger hands the focused element to the panel.
			navigation.Selection = new Selection(button, new[] { button }, false);
			ProgramSetup.Pump();
			return (viewModel, ProgramSetup.Find<SkinPropertyGridControl>(view), (SkinElement)button.Item);
		}

		// Edits a row as a user does: focus it, open its editor, type, post.
		static void Edit(SkinPropertyGridControl grid, string fieldName, string text) {
			grid.ExpandAllRows();
			grid.FocusedRow = grid.GetRowByFieldName(fieldName);
			grid.MakeRowVisible(grid.FocusedRow);
			grid.ShowEditor();
			grid.EditingValue = text;
			grid.PostEditor();
		}
		const string ContentMargins = "SizeWrapper→ContentMarginsSkin:Common;SkinElement:Button";

		[Fact]
		public void AnEditedValueIsWrittenSavedAndUndone() {
			string file = ProgramSetup.CreateProject(location, "Edit", "Edit One");
			var (viewModel, grid, button) = OpenButton(file, "Edit One");
			Edit(grid, ContentMargins, "4, 4, 4, 4");
			Assert.Equal(new SkinPaddingEdges(4), button.Info.ContentMargins);

			var item = ((SkinItemViewModel)viewModel.ParentViewModel);
			item.Save();
			string skinFile = ProgramSetup.SkinXmlFile(file);
			Assert.Contains("<ContentMargins>4, 4, 4, 4</ContentMargins>", File.ReadAllText(skinFile));

			form.mvvmContext1.GetService<IUndoManager>().Undo(button);
			Assert.Equal(new SkinPaddingEdges(5), button.Info.ContentMargins);
		}

		[Fact]
		public void AValuePastedToSkinsLandsInTheOtherItem() {
			string file = ProgramSetup.CreateProject(location, "Paste", "Paste One", "Paste Two");
			var (target, _, targetButton) = OpenButton(file, "Paste Two");
			var (viewModel, grid, button) = OpenButton(file, "Paste One");
			Edit(grid, "AllowTouchSkin:Common;SkinElement:Button", "False");
			grid.NavigateTo("→AllowTouch");
			viewModel.CopyValue();
			((ISupportServices)viewModel).ServiceContainer.RegisterService("SkinDialogService", new TestDialogService(vm => ((FilterSkinItemCollectionViewModel)vm).SelectAll()));
			viewModel.PasteValueToSkins();
			Assert.Equal(false, targetButton.Properties.GetHash()["AllowTouch"]);
		}

		[Fact]
		public void APropertyRemovedFromSkinsLeavesAnUnshownItemAndIsUndone() {
			string file = ProgramSetup.CreateProject(location, "Remove", "Remove One", "Remove Two");
			var (viewModel, grid, button) = OpenButton(file, "Remove One");
			Edit(grid, "AllowTouchSkin:Common;SkinElement:Button", "False");
			grid.NavigateTo("→AllowTouch");
			viewModel.CopyValue();
			((ISupportServices)viewModel).ServiceContainer.RegisterService("SkinDialogService", new TestDialogService(vm => ((FilterSkinItemCollectionViewModel)vm).SelectAll()));
			viewModel.PasteValueToSkins();
			var two = ((SkinItemViewModel)viewModel.ParentViewModel).Item.Project.Items.Single(i => i.SkinItemName == "Remove Two");
			var targetButton = two.Container.GetSkin(SkinProductId.Common)["Button"];
			Assert.True(targetButton.Properties.GetHash().Contains("AllowTouch"));
			// What Remove with Shift sends to each chosen skin (SkinPropertiesViewModel.DeactivateProperties); "Remove Two" was never shown, so its panel has no element.
			Messenger.Default.Send(new DeactivatePropertyInfo(two, false, SkinProductId.Common, "Button", viewModel.SelectedRows), two);
			Assert.False(targetButton.Properties.GetHash().Contains("AllowTouch"));
			form.mvvmContext1.GetService<IUndoManager>().Undo(targetButton);
			Assert.True(targetButton.Properties.GetHash().Contains("AllowTouch"));
		}

		[Fact]
		public void APropertyPickedInFindEverythingIsFocusedInItsRow() {
			string file = ProgramSetup.CreateProject(location, "Find", "Find One");
			var (viewModel, grid, button) = OpenButton(file, "Find One");
			// Renamed as the grid's Rename stores it: the alias under the property's key, which Find Everything lists.
			var settings = ServiceContainer.Default.GetService<ISkinEditorSettingService>();
			string key = button.GetPropertyKey("ContentMargins" + button.GetPropertyKey());
			settings.AddProperty(key, SkinEditorSettingType.PropertyDisplayNameAttribute, "Answer Margins");
			try {
				var find = ViewModelSource.Create<FindEverythingViewModel>();
				find.SetParentViewModel(viewModel.ParentViewModel);
				find.SelectedElement = find.AliasElements.Single(s => s.Key == key);
				find.Navigate();
				ProgramSetup.Pump();
				Assert.Equal(ContentMargins, grid.FocusedRow?.Properties.FieldName);
			} finally {
				settings.RemoveProperty(key, SkinEditorSettingType.PropertyDisplayNameAttribute);
			}
		}

		[Fact]
		public void PastingAPropertyTheElementHasIsRefused() {
			string file = ProgramSetup.CreateProject(location, "Refuse", "Refuse One");
			var (viewModel, grid, button) = OpenButton(file, "Refuse One");
			grid.NavigateTo("→AllowTouch");
			viewModel.CopyProperties();
			int count = button.Properties.GetHash().Count;
			string shown = null;
			// The code refuses with its own modal message box; the timer reads and closes it.
			using(var timer = new Timer { Interval = 100 }) {
				timer.Tick += (s, e) => { foreach(var f in Application.OpenForms.OfType<SkinEditor.View.Common.SkinMessageBox>().ToList()) { shown = f.GetType().Name; f.Close(); } };
				timer.Start();
				viewModel.PasteProperties();
			}
			Assert.Equal("SkinMessageBox", shown);
			Assert.Equal(count, button.Properties.GetHash().Count);
		}
	}
}
