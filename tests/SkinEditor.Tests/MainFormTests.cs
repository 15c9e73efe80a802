using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using SkinEditor.View;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	public class MainFormTests : IDisposable {
		readonly string location = ProgramSetup.NewLocation();

		public MainFormTests() {
			ProgramSetup.RegisterServices();
		}
		public void Dispose() {
			if(Directory.Exists(location)) Directory.Delete(location, true);
		}

		[Fact]
		public void StartingWithAProjectPathOpensATabPerSkinItem() {
			string file = ProgramSetup.CreateProject(location, "Started", "Started One", "Started Two");
			using(var form = new MainForm(new[] { file })) {
				form.Show();
				// Shown, the form's load step, arrives through the message queue.
				for(int i = 0; i < 20; i++) Application.DoEvents();
				var documents = form.mvvmContext1.GetService<IDocumentManagerService>().Documents.ToList();
				Assert.Equal(2, documents.Count);
				// Each tab hosts the item's SkinItemView.
				Assert.All(documents, d => Assert.NotNull(FindView(form, (SkinItemViewModel)d.Content)));
				form.mvvmContext1.GetViewModel<MainViewModel>().CloseAll();
			}
		}

		static SkinItemView FindView(Control root, SkinItemViewModel viewModel) {
			foreach(Control child in root.Controls) {
				if(child is SkinItemView view && view.ViewModel == viewModel) return view;
				var found = FindView(child, viewModel);
				if(found != null) return found;
			}
			return null;
		}
	}
}
