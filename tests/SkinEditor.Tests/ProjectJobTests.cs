/*
 * Runs whole project jobs in a MainForm started without a project: creating, opening a big project
 * with an item filter, opening from the start form, saving as a skin blob, autosave, and closing
 * with changes. Dialogs are answered in three ways: a TestDialogService on the form's MVVM
 * context, timers that find a dialog view among the open forms while its modal loop runs, or the
 * replacement open and save services at the end. SkinManager.Default and ServiceContainer.Default
 * are process-wide, so tests free skin names in the first and restore replaced services in the
 * second.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using SkinEditor.Common;
using SkinEditor.Services;
using SkinEditor.View;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	public class ProjectJobTests : ProgramTest {
		readonly MainForm form;

		public ProjectJobTests() {
			// The base class only picks the folder path; it is created here so projects can be
			// written into it.
			Directory.CreateDirectory(location);
			form = ProgramSetup.StartMainForm();
		}
		public override void Dispose() {
			// Documents are closed through the view model before the form is disposed and the
			// folder removed.
			Main.CloseAll();
			form.Dispose();
			base.Dispose();
		}

		MainViewModel Main { get { return form.mvvmContext1.GetViewModel<MainViewModel>(); } }
		IDocumentManagerService Documents { get { return form.mvvmContext1.GetService<IDocumentManagerService>(); } }
		// Answers the view model's dialog (as the user would) by running the action on its view model.
		void OnDialog(Action<object> onShow) {
			form.mvvmContext1.RegisterService("SkinDialogService", new TestDialogService(onShow));
		}
		// Runs the action on the first dialog form the program shows, from inside its modal loop.
		static void WhenDialogShown<T>(Action<T> action) where T : Control {
			// A WinForms timer ticks on the UI thread, also while a modal dialog's loop runs. That
			// is why it can reach a dialog that ShowDialog is blocking on.
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) => {
				// Looks through every open form for the first control of type T; while none is
				// open the tick does nothing and the timer keeps waiting.
				T view = Application.OpenForms.Cast<Form>().Select(f => ProgramSetup.Find<T>(f)).FirstOrDefault(v => v != null);
				if(view == null) return;
				// Disposing the timer before the action means the action runs only once.
				timer.Dispose();
				action(view);
			};
			timer.Start();
		}

		[Fact]
		public void NewProjectWritesTheProjectAndItsItemFolders() {
			// The default item's name must be free: a skin of that name left registered by an earlier run would refuse the project.
			SkinManager.Default.Skins.Remove(SkinManager.Default.Skins["My " + SkinManager.DefaultSkinName]);
			// The handler fills in the dialog that Main.CreateProject shows and creates the
			// project from it.
			OnDialog(vm => {
				var newProject = (NewSkinProjectViewModel)vm;
				newProject.Location = location;
				newProject.ProjectName = "Fresh";
				newProject.CreateProject();
			});
			Main.CreateProject();

			// The project is written to <location>/<name>/<name>.skin.
			string file = Path.Combine(location, "Fresh", "Fresh.skin");
			Assert.Equal(file, Main.SelectedProject.FileName);
			var reloaded = SkinProject.LoadProject(file, false);
			Assert.Equal("My " + SkinManager.DefaultSkinName, reloaded.Items[0].SkinItemName);
			// One item, so exactly one skin.xml under the project's folder and one tab open.
			Assert.Single(Directory.GetFiles(Path.Combine(location, "Fresh"), "skin.xml", SearchOption.AllDirectories));
			Assert.Single(Documents.Documents);
		}

		[Fact]
		public void OpeningABigProjectOpensOnlyTheChosenItems() {
			string file = ProgramSetup.CreateProject(location, "Big", "Big 1", "Big 2", "Big 3", "Big 4", "Big 5");
			Main.CloseAll();
			foreach(string name in new[] { "Big 1", "Big 2", "Big 3", "Big 4", "Big 5" })
				SkinManager.Default.Skins.Remove(SkinManager.Default.Skins[name]);
			WhenDialogShown<FilterSkinItemCollectionView>(view => {
				var filter = view.mvvmContext.GetViewModel<FilterSkinItemCollectionViewModel>();
				// Selection is cleared first so only Big 2 and Big 4 end up ticked.
				filter.ClearSelection();
				filter.Collection.Where(w => w.SkinItem.SkinItemName == "Big 2" || w.SkinItem.SkinItemName == "Big 4").ToList().ForEach(w => w.Selected = true);
				view.btnApply.PerformClick();
			});
			Main.OpenProjectCore(file);
			ProgramSetup.Pump();

			// ItemNames sorts the names, so the order the tabs opened in does not matter.
			Assert.Equal(new[] { "Big 2", "Big 4" }, ProgramSetup.ItemNames(Documents.Documents));
		}

		[Fact]
		public void TheStartFormOpensOnlyTheTickedSkinsOfABigProject() {
			string file = ProgramSetup.CreateProject(location, "Wide", "Wide 1", "Wide 2", "Wide 3", "Wide 4", "Wide 5");
			foreach(string name in new[] { "Wide 1", "Wide 2", "Wide 3", "Wide 4", "Wide 5" })
				SkinManager.Default.Skins.Remove(SkinManager.Default.Skins[name]);
			var openService = ServiceContainer.Default.GetService<IOpenSkinProjectDialogService>();
			// The open dialog picks the big project; the original service is registered again in
			// finally.
			ServiceContainer.Default.RegisterService(new TestOpenProjectService(file), true);
			var startForm = new StartForm();
			MainForm opened = null;
			try {
				// On the recent page the user opens the big project, then ticks two skins in the filter that replaces the list.
				WhenDialogShown<RecentProjectView>(view => {
					ProgramSetup.Find<SkinSimpleButton>(view, b => b.Text == "OPEN OTHER PROJECT...").PerformClick();
					int shown = 0, ticks = 0;
					var timer = new Timer { Interval = 100 };
					timer.Tick += (s, e) => {
						var filter = view.filterSkinItemCollectionView1.mvvmContext.GetViewModel<FilterSkinItemCollectionViewModel>();
						// Ready means the result area is shown and the filter has a non-empty
						// collection.
						bool ready = view.resultLCI.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always && filter != null && filter.Collection != null && filter.Collection.Any();
						shown = ready ? shown + 1 : 0;
						// Ready has to hold on three ticks in a row, since the counter drops to 0
						// otherwise. After 300 ticks, about 30 seconds at 100 ms, the wait gives
						// up.
						if(shown < 3 && ++ticks < 300) return;
						timer.Dispose();
						// Giving up closes the start form, so ShowDialog returns something other
						// than OK and the assertion fails.
						if(shown < 3) { startForm.Close(); return; }
						filter.ClearSelection();
						filter.Collection.Where(w => w.SkinItem.SkinItemName == "Wide 2" || w.SkinItem.SkinItemName == "Wide 4").ToList().ForEach(w => w.Selected = true);
						view.filterSkinItemCollectionView1.btnApply.PerformClick();
					};
					timer.Start();
				});
				Assert.Equal(DialogResult.OK, startForm.ShowDialog());
				// The start form keeps the main window it opened.
				opened = startForm.mainForm;
				var documents = opened.mvvmContext1.GetService<IDocumentManagerService>().Documents;
				Assert.Equal(new[] { "Wide 2", "Wide 4" }, ProgramSetup.ItemNames(documents));
			} finally {
				ServiceContainer.Default.RegisterService(openService, true);
				if(opened != null) {
					// The opened window is not the fixture's form, so it is closed here.
					opened.mvvmContext1.GetViewModel<MainViewModel>().CloseAll();
					opened.Dispose();
				}
				startForm.Dispose();
			}
		}

		[Fact]
		public void SaveAsSkinBlobWritesSkinDataThatLoadsBack() {
			string file = ProgramSetup.CreateProject(location, "Plain", "Plain One");
			Main.OpenProjectCore(file);
			// The chosen file names the new project; it is written into a folder of that name.
			form.mvvmContext1.RegisterService(new TestSaveProjectService(Path.Combine(location, "Blobbed.skinblob")));
			// The chosen file location/Blobbed.skinblob ends up as
			// location/Blobbed/Blobbed.skinblob.
			string blobFile = Path.Combine(location, "Blobbed", "Blobbed.skinblob");
			Main.SaveAs();

			// Each item is written to SkinData as an XML file and a blob named after the item in
			// lower case.
			Assert.True(File.Exists(Path.Combine(location, "Blobbed", "SkinData", "plain one.skin.xml")));
			Assert.True(File.Exists(Path.Combine(location, "Blobbed", "SkinData", "plain one.blob")));
			Main.CloseAll();
			// The project is closed first, then loaded back from the blob file.
			var reloaded = SkinProject.LoadProject(blobFile, false);
			Assert.IsType<SkinBlobProject>(reloaded);
			Assert.NotNull(reloaded.Items[0].Container.CommonSkin);
		}

		[Fact]
		public void AutoSaveWritesANumberedCopy() {
			string file = ProgramSetup.CreateProject(location, "Kept", "Kept One");
			Main.OpenProjectCore(file);
			// The settings' interval, shortened for the test.
			double interval = AutoSaveService.Timer.Interval;
			// The settings' interval is restored after the wait.
			AutoSaveService.Timer.Interval = 100;
			AutoSaveService.Timer.Start();
			string autoSave = Path.Combine(location, "Kept", "AutoSave");
			// Waits up to 100 rounds of pump plus 50 ms, at least 5 seconds, for a numbered copy
			// in the AutoSave folder.
			for(int i = 0; i < 100 && !(Directory.Exists(autoSave) && Directory.GetFiles(autoSave, "Kept_*.skin", SearchOption.AllDirectories).Any()); i++) {
				ProgramSetup.Pump();
				System.Threading.Thread.Sleep(50);
			}
			AutoSaveService.Timer.Stop();
			AutoSaveService.Timer.Interval = interval;
			// The first copy found has to be named Kept_ followed by a digit from 0 to 5.
			Assert.Matches(@"Kept_[0-5]\.skin$", Directory.GetFiles(autoSave, "Kept_*.skin", SearchOption.AllDirectories).First());
		}

		[Fact]
		public void ClosingAnUnsavedTabWithNoRestoresADeletedImage() {
			string file = ProgramSetup.CreateProject(location, "Undone", "Undone One");
			Main.OpenProjectCore(file);
			var item = (SkinItemViewModel)Documents.Documents.Single().Content;
			string image = Directory.GetFiles(Path.GetDirectoryName(file), "*.png", SearchOption.AllDirectories).First();
			// An image removed in the session: its backup is made, the file deleted, the skin changed.
			FileSaveHelper.CreateBakFile(image);
			File.Delete(image);
			// The undo entry leaves the tab with unsaved changes, so closing asks whether to save.
			Main.GetService<IUndoManager>().AddToUndoStack(item.Item.Container.CommonSkin, "Image", (owner, value, parameters) => value, null);
			// Ten rounds of pump plus 50 ms let the change reach the views.
			for(int i = 0; i < 10; i++) { ProgramSetup.Pump(); System.Threading.Thread.Sleep(50); }
			// The close prompt is asked through the application-wide message box service.
			ProgramSetup.Answering(DialogResult.No, () => Main.Close());

			// Answering No restores the deleted image from its backup and closes the tab.
			Assert.True(File.Exists(image));
			Assert.Empty(Documents.Documents);
		}
	}
	// The open dialog in which the user picks the given file.
	class TestOpenProjectService : IOpenSkinProjectDialogService {
		readonly string chosen;
		public TestOpenProjectService(string chosen) { this.chosen = chosen; }
		public string FileName { get; private set; }
		public DialogResult OpenProject() {
			// FileName is set only when the dialog is shown, as a real choice would set it.
			FileName = chosen;
			return DialogResult.OK;
		}
	}
	// The save dialog in which the user picks the given file.
	class TestSaveProjectService : ISaveSkinProjectDialogService {
		readonly string chosen;
		public TestSaveProjectService(string chosen) { this.chosen = chosen; }
		public string FileName { get; set; }
		public DialogResult SaveProject() {
			// The chosen path is returned as the file name with OK.
			FileName = chosen;
			return DialogResult.OK;
		}
	}
}
