/*
 * Opens projects through a main view model from ProgramSetup, with no form. The tests check that
 * opening makes one document per skin item, keyed by the item itself. They also check that an
 * undo-stack entry makes an item savable and that Save writes the skin file.
 */
using System.IO;
using System.Linq;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using SkinEditor.Services;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	public class MainViewModelTests : ProgramTest {
		[Fact]
		public void OpeningAProjectMakesADocumentPerSkinItem() {
			string file = ProgramSetup.CreateProject(location, "Pair", "Pair One", "Pair Two");
			var main = ProgramSetup.CreateMainViewModel();
			main.OpenProjectCore(file);

			var documents = main.GetService<IDocumentManagerService>().Documents.ToList();
			Assert.Equal(new[] { "Pair One", "Pair Two" }, ProgramSetup.ItemNames(documents));
			// Each document's Id is the same object as its view model's Item.
			Assert.All(documents, d => Assert.Same(((SkinItemViewModel)d.Content).Item, d.Id));
			main.CloseAll();
		}

		[Fact]
		public void AnUndoableElementChangeIsSavedBySave() {
			string file = ProgramSetup.CreateProject(location, "Single", "Single One");
			var main = ProgramSetup.CreateMainViewModel();
			main.OpenProjectCore(file);
			var itemViewModel = (SkinItemViewModel)main.GetService<IDocumentManagerService>().Documents.Single().Content;
			// Just after opening, nothing can be saved.
			Assert.False(itemViewModel.CanSave());

			// A property edit as the properties panel makes it: the value changes and the old one goes on the undo stack.
			SkinElement element = itemViewModel.Item.Container.CommonSkin.GetElements().Cast<SkinElement>().First();
			var oldColor = element.Color.BackColor;
			element.Color.BackColor = System.Drawing.Color.FromArgb(255, 1, 2, 3);
			// The undo action swaps values: it applies the stored colour and returns the current
			// one.
			main.GetService<IUndoManager>().AddToUndoStack(element, "BackColor", (owner, value, parameters) => {
				var current = element.Color.BackColor;
				element.Color.BackColor = (System.Drawing.Color)value;
				return current;
			}, oldColor);
			Assert.True(itemViewModel.CanSave());

			string skinFile = ProgramSetup.SkinXmlFile(file);
			string before = File.ReadAllText(skinFile);
			itemViewModel.Save();
			Assert.NotEqual(before, File.ReadAllText(skinFile));
			// After saving, CanSave is false again and the skin file on disk has changed.
			Assert.False(itemViewModel.CanSave());
			main.CloseAll();
		}
	}
}
