/*
 * Drives the skin editor's main view model through its commands (add, import, rename, compare and
 * activate skin elements) against projects created on disk. Dialogs and message boxes are answered
 * by test services registered in the view model's service container before each command runs.
 * Dialog callbacks fill in the dialog's view model while the command waits, so the command then
 * continues with those values. Most checks reload the project file or read the folders and skin
 * XML from disk, so they test what was saved, not what is in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts with its own MainViewModel
	/// and services.
	/// </summary>
	public class SkinItemJobTests : ProgramTest {
		// Made in the constructor, after the base class has registered the program's services.
		readonly MainViewModel main;

		public SkinItemJobTests() {
			main = ProgramSetup.CreateMainViewModel();
			// Any confirmation a command asks for is answered Yes.
			Services.RegisterService(new TestMessageBoxService(DialogResult.Yes));
		}
		public override void Dispose() {
			// Closes the documents main opened before the base class cleans up.
			main.CloseAll();
			base.Dispose();
		}

		/// <summary>
		/// Services registered in this container are the ones main finds when it looks a service
		/// up.
		/// </summary>
		ServiceContainer Services { get { return ((ISupportServices)main).ServiceContainer; } }
		IEnumerable<string> OpenItems { get { return ProgramSetup.ItemNames(main.GetService<IDocumentManagerService>().Documents); } }
		/// <summary>
		/// Registered under the key "SkinDialogService", so commands that ask for that dialog get
		/// onShow called with the dialog's view model and parameter, and see result as the dialog's
		/// answer.
		/// </summary>
		void OnDialog(Action<object, object> onShow, MessageResult result = MessageResult.OK) {
			Services.RegisterService("SkinDialogService", new TestDialogService(onShow, result));
		}
		static bool HasFolder(string projectFile, string name) {
			// The match ignores case, so "Folded One" and "FOLDED ONE" count as the same folder.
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
			// Opening the new-skin dialog runs the callback above, which names and creates the
			// skin.
			main.OpenLoadedSkinItem();

			// Reloading the project from the file shows the new item was saved, not just added in
			// memory.
			Assert.Contains("Adding Two", SkinProject.LoadProject(file, false).Items.Cast<SkinItem>().Select(i => i.SkinItemName));
			Assert.True(HasFolder(file, "Adding Two"));
			Assert.Contains("Adding Two", OpenItems);
		}

		[Fact]
		public void ImportRegistersTheSkinOfASkinXml() {
			string file = ProgramSetup.CreateProject(location, "Source", "Imported One");
			// Removing the skin first means the assertion below can only pass if Import registers
			// it again.
			SkinManager.Default.Skins.Remove(SkinManager.Default.Skins["Imported One"]);
			string skinXml = ProgramSetup.SkinXmlFile(file);
			// ShowDialog always returns true, so Import reads this skin XML without showing a
			// dialog.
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
				// The same callback answers two dialogs. It sees the project manager first, then
				// the rename editor, whose parameter is an object array that carries the typed
				// name back in its first slot.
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

			// Sorting makes the check independent of the order the items are saved in.
			Assert.Equal(new[] { "Named", "Naming Two" }, SkinProject.LoadProject(file, false).Items.Cast<SkinItem>().Select(i => i.SkinItemName).OrderBy(n => n));
			Assert.True(HasFolder(file, "Named"));
			Assert.False(HasFolder(file, "Naming One"));
		}

		[Fact]
		public void SettingsPageRenameMovesTheSkinFolder() {
			string file = ProgramSetup.CreateProject(location, "Setting", "Setting One");
			main.OpenProjectCore(file);
			var item = (SkinItemViewModel)main.GetService<IDocumentManagerService>().Documents.Single().Content;
			// Yes as the dialog result accepts the settings page with the new name.
			OnDialog((vm, parameter) => ((SkinItemSettingPageViewModel)vm).SkinName = "Settled", MessageResult.Yes);
			item.ShowSkinSettings();

			Assert.Equal("Settled", SkinProject.LoadProject(file, false).Items[0].SkinItemName);
			Assert.True(HasFolder(file, "Settled"));
			Assert.False(HasFolder(file, "Setting One"));
		}

		[Fact]
		public void RenamingABlobSkinInCaseOnlyKeepsItsSkinData() {
			var project = new SkinBlobProject { Location = location, Name = "Cased" };
			project.LoadAndAddSkinItemItem(project.CreateSkinItem("Cased One", SkinManager.DefaultSkinName, System.Drawing.Color.Empty, System.Drawing.Color.Empty, false));
			project.Save();
			main.OpenProjectCore(project.FileName);
			var item = (SkinItemViewModel)main.GetService<IDocumentManagerService>().Documents.Single().Content;
			OnDialog((vm, parameter) => ((SkinItemSettingPageViewModel)vm).SkinName = "CASED ONE", MessageResult.Yes);
			item.ShowSkinSettings();

			string skinData = Path.Combine(Path.GetDirectoryName(project.FileName), "SkinData");
			// File.Exists ignores case on Windows, so these checks show the skin data files
			// survived the case-only rename, not what case their names have.
			Assert.True(File.Exists(Path.Combine(skinData, "cased one.skin.xml")));
			Assert.True(File.Exists(Path.Combine(skinData, "cased one.blob")));
		}

		[Fact]
		public void RenamingASkinInCaseOnlyKeepsItsFolder() {
			string file = ProgramSetup.CreateProject(location, "Folded", "Folded One");
			main.OpenProjectCore(file);
			var item = (SkinItemViewModel)main.GetService<IDocumentManagerService>().Documents.Single().Content;
			OnDialog((vm, parameter) => ((SkinItemSettingPageViewModel)vm).SkinName = "FOLDED ONE", MessageResult.Yes);
			item.ShowSkinSettings();

			// The folder check ignores case, so this passes as long as the folder was not removed
			// or moved away.
			Assert.True(HasFolder(file, "Folded One"));
			Assert.Equal("FOLDED ONE", SkinProject.LoadProject(file, false).Items[0].SkinItemName);
		}

		[Fact]
		public void CompareListsAPropertyWhoseValuesDiffer() {
			string file = ProgramSetup.CreateProject(location, "Comparing", "Compare One", "Compare Two");
			main.OpenProjectCore(file);
			SkinElement element = SkinManager.Default.Skins["Compare Two"].CommonSkin.GetElements().Cast<SkinElement>().First();
			// Only Compare Two changes, so exactly one value should differ from Compare One.
			element.Color.BackColor = System.Drawing.Color.FromArgb(255, 10, 20, 30);
			List<VirtualData> different = null;
			OnDialog((vm, parameter) => {
				// The two skins ticked in the dialog; it shows the different values.
				var compare = (CompareSkinItemViewModel)vm;
				// Sorting by name puts Compare One first, so Values[0] is Compare One and
				// Values[1] is Compare Two.
				compare.SelectedSkins = compare.CompareSkinList.Where(c => c.SkinName.StartsWith("Compare ")).OrderBy(c => c.SkinName).ToList();
				// Captured while the dialog is open, after the selection has filled it.
				different = compare.CompareSource;
			});
			main.CompareSkins();

			// Only the changed colour differs; the rows without values are the products and elements holding it.
			VirtualData row = different.Single(d => d.IsCompareData);
			// 10, 20 and 30 in hex are 0a, 14 and 1e, giving "#0a141e".
			Assert.Equal("#0a141e", row.Values[1]);
			Assert.NotEqual(row.Values[0], row.Values[1]);
		}

		[Fact]
		public void AnActivatedElementIsInTheSkinXmlAfterSaveAll() {
			string file = ProgramSetup.CreateProject(location, "Activating", "Activating One");
			// A real main form is started, so its view model comes from the form's MVVM context,
			// not from main.
			var form = ProgramSetup.StartMainForm(file);
			try {
				var window = form.mvvmContext1.GetViewModel<MainViewModel>();
				((ISupportServices)window).ServiceContainer.RegisterService(new TestMessageBoxService(DialogResult.Yes));
				// The skin lacks an element its template has (as a skin made before the template gained it).
				Skin own = SkinManager.Default.Skins["Activating One"].CommonSkin;
				// The last element is taken out so the skin lacks it, while its template still has
				// it.
				SkinElement missing = own.GetElements().Cast<SkinElement>().Last();
				// The element's opening tag, searched for as plain text in the saved XML.
				string element = "<Element name=\"" + missing.ElementName + "\">";
				own.RemoveElement(missing);
				window.SelectedProject.Save();
				// Confirms the removal reached the file before Activate is tried.
				Assert.DoesNotContain(element, SkinXml(file));

				// The Activate window lists the element for the open skin and its template; it is ticked and activated.
				window.Activate();
				// Single also checks that exactly one window was opened.
				IDocument activateWindow = window.WindowedDialogFormService.Documents.Single();
				var activate = (ActivateSkinElementsOrPropertiesViewModel)activateWindow.Content;
				activate.ActivateList.Single(a => a.Name == missing.ElementName).ShouldActivate = true;
				activate.Activate();
				activateWindow.Close();
				// SaveAll writes the activated element back to the skin XML.
				window.SaveAll();

				Assert.Contains(element, SkinXml(file));
			}
			finally {
				ProgramSetup.Close(form);
			}
		}

		[Fact]
		public void TheActivateWindowOpensAndActivatesNothingBeforeAProjectIs() {
			// No project file is given, so no project is open.
			var form = ProgramSetup.StartMainForm();
			try {
				var window = form.mvvmContext1.GetViewModel<MainViewModel>();
				window.Activate();
				IDocument activateWindow = window.WindowedDialogFormService.Documents.Single();
				var activate = (ActivateSkinElementsOrPropertiesViewModel)activateWindow.Content;
				Assert.Empty(activate.OwnSkinList);
				// With nothing listed, Activate must finish without throwing.
				activate.Activate();
				activateWindow.Close();
			}
			finally {
				ProgramSetup.Close(form);
			}
		}
		static string SkinXml(string projectFile) {
			return File.ReadAllText(ProgramSetup.SkinXmlFile(projectFile));
		}
	}
	/// <summary>
	/// Acts as both the open-file dialog and the chosen file, returning itself as File and as the
	/// only entry in Files.
	/// </summary>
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
		/// <summary>
		/// Reads the real file, so it throws if the path does not exist, even though Exists always
		/// says true.
		/// </summary>
		public long Length { get { return new FileInfo(path).Length; } }
	}
}
