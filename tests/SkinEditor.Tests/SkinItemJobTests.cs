using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils.MVVM.Services;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	public class SkinItemJobTests : IDisposable {
		readonly string location = ProgramSetup.NewLocation();
		readonly MainViewModel main;

		public SkinItemJobTests() {
			ProgramSetup.RegisterServices();
			main = ViewModelSource.Create<MainViewModel>();
			Services.RegisterService(DocumentManagerService.Create(new TabControl()));
			Services.RegisterService(new TestMessageBoxService(DialogResult.Yes));
		}
		public void Dispose() {
			main.CloseAll();
			if(Directory.Exists(location)) Directory.Delete(location, true);
		}

		ServiceContainer Services { get { return ((ISupportServices)main).ServiceContainer; } }
		IEnumerable<string> OpenItems { get { return main.GetService<IDocumentManagerService>().Documents.Select(d => ((SkinItemViewModel)d.Content).Item.SkinItemName); } }
		void OnDialog(Action<object, object> onShow) {
			Services.RegisterService("SkinDialogService", new TestDialogService((vm, parameter) => onShow(vm, parameter)));
		}
		static bool HasFolder(string projectFile, string name) {
			return Directory.GetDirectories(Path.GetDirectoryName(projectFile)).Any(d => string.Equals(Path.GetFileName(d), name, StringComparison.OrdinalIgnoreCase));
		}

		[Fact]
		public void AddSkinWritesItsFolderAndItem() {
			string file = ProgramSetup.CreateProject(location, "Adding", "Adding One");
			main.OpenProjectCore(file);
			OnDialog((vm, parameter) => {
				var newSkin = (NewSkinItemViewModel)vm;
				newSkin.SkinName = "Adding Two";
				newSkin.CreateSkin();
			});
			main.OpenLoadedSkinItem();

			Assert.Contains("Adding Two", SkinProject.LoadProject(file, false).Items.Cast<SkinItem>().Select(i => i.SkinItemName));
			Assert.True(HasFolder(file, "Adding Two"));
			Assert.Contains("Adding Two", OpenItems);
		}

		[Fact]
		public void ImportRegistersTheSkinOfASkinXml() {
			string file = ProgramSetup.CreateProject(location, "Source", "Imported One");
			SkinManager.Default.Skins.Remove(SkinManager.Default.Skins["Imported One"]);
			string skinXml = Directory.GetFiles(Path.GetDirectoryName(file), "skin.xml", SearchOption.AllDirectories).Single();
			Services.RegisterService(new TestOpenFileService(skinXml));
			main.Import();

			Assert.NotNull(SkinManager.Default.Skins["Imported One"]);
		}

		[Fact]
		public void ProjectManagerRenameRenamesTheFolderAndTheItem() {
			string file = ProgramSetup.CreateProject(location, "Naming", "Naming One", "Naming Two");
			main.OpenProjectCore(file);
			OnDialog((vm, parameter) => {
				var manager = vm as ProjectManagerViewModel;
				if(manager == null) {
					// The rename editor: the new name typed.
					((object[])parameter)[0] = "Named";
					return;
				}
				manager.SelectedProject = manager.Projects.Single();
				manager.SelectedSkin = manager.SelectedProject.Items.Cast<SkinItem>().First(i => i.SkinItemName == "Naming One");
				manager.RenameSkinItem();
			});
			main.ProjectManager();

			Assert.Equal(new[] { "Named", "Naming Two" }, SkinProject.LoadProject(file, false).Items.Cast<SkinItem>().Select(i => i.SkinItemName).OrderBy(n => n));
			Assert.True(HasFolder(file, "Named"));
			Assert.False(HasFolder(file, "Naming One"));
		}
	}
	class TestOpenFileService : IOpenFileDialogService, IFileInfo {
		readonly string path;
		public TestOpenFileService(string path) { this.path = path; }
		public string Filter { get; set; }
		public string Title { get; set; }
		public bool Multiselect { get; set; }
		public int FilterIndex { get; set; }
		public IFileInfo File { get { return this; } }
		public IEnumerable<IFileInfo> Files { get { return new[] { this }; } }
		public bool ShowDialog(string directoryName = null) { return true; }
		public string Name { get { return Path.GetFileName(path); } }
		public string DirectoryName { get { return Path.GetDirectoryName(path); } }
		public bool Exists { get { return true; } }
		public long Length { get { return new FileInfo(path).Length; } }
	}
}
