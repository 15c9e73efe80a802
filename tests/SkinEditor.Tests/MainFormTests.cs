/*
 * Starts MainForm on a two-item project and checks that each document opened hosts a SkinItemView
 * whose ViewModel is that document's content.
 */
using System.Linq;
using DevExpress.Mvvm;
using SkinEditor.View;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	public class MainFormTests : ProgramTest {
		[Fact]
		public void StartingWithAProjectPathOpensATabPerSkinItem() {
			string file = ProgramSetup.CreateProject(location, "Started", "Started One", "Started Two");
			using(var form = ProgramSetup.StartMainForm(file)) {
				var documents = form.mvvmContext1.GetService<IDocumentManagerService>().Documents.ToList();
				Assert.Equal(2, documents.Count);
				// Each tab hosts the item's SkinItemView.
				Assert.All(documents, d => Assert.NotNull(ProgramSetup.Find<SkinItemView>(form, v => v.ViewModel == d.Content)));
				// The documents are closed before the form is disposed at the end of the using
				// block.
				form.mvvmContext1.GetViewModel<MainViewModel>().CloseAll();
			}
		}
	}
}
