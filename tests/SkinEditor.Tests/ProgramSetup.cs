using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Skins.Info;
using DevExpress.UserSkins;
using DevExpress.Utils.MVVM.Services;
using DevExpress.Utils.MVVM;
using SkinEditor.Services;
using SkinEditor.View;
using SkinEditor.ViewModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SkinEditor.Tests {
	// The editor's own skin and the application-wide services, registered the way Program.Main registers them before the first window.
	static class ProgramSetup {
		static bool registered;
		public static void RegisterServices() {
			if(registered) return;
			registered = true;
			// Settings, recent projects and external previews go to a new folder of each test run's own.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "SkinEditorTests", "config-" + Guid.NewGuid().ToString("N")));
			BonusSkins.Register();
			SkinManager.Default.RegisterSkin(new SkinBlobXmlCreator("SkinEditor", "SkinEditor.SkinData.skineditor.SkinData.", typeof(MainForm).Assembly, null));
			UserLookAndFeel.Default.SetSkinStyle("SkinEditor");
			ServiceContainer.Default.RegisterService(new MRUManagerService(), false);
			ServiceContainer.Default.RegisterService(new ExternalPreviewManagerService(), false);
			ServiceContainer.Default.RegisterService(new OpenSkinProjectDialogService(), true);
			ServiceContainer.Default.RegisterService(new SaveSkinProjectDialogService(), true);
			ServiceContainer.Default.RegisterService(new SkinEditorSettingService(), false);
			ServiceContainer.Default.RegisterService(new UndoManagerService(), false);
			ServiceContainer.Default.RegisterService(new StorageService("Software\\SkinEditorTests\\"), false);
			ServiceContainer.Default.RegisterService(new SkinMessageBoxService(), false);
		}
		// A project saved on disk at <location>/<name>/<name>.skin with one item a name, made from the default template.
		public static string CreateProject(string location, string name, params string[] itemNames) {
			var project = new SkinProject { Location = location, Name = name };
			foreach(string itemName in itemNames)
				project.LoadAndAddSkinItemItem(project.CreateSkinItem(itemName, SkinManager.DefaultSkinName, Color.Empty, Color.Empty, false));
			project.Save();
			return project.FileName;
		}
		// The skin.xml of a project with one item.
		public static string SkinXmlFile(string projectFile) {
			return Directory.GetFiles(Path.GetDirectoryName(projectFile), "skin.xml", SearchOption.AllDirectories).Single();
		}
		public static string NewLocation() {
			return Path.Combine(Path.GetTempPath(), "SkinEditorTests", Guid.NewGuid().ToString("N"));
		}
		// The main window started with the command line's arguments (a project file); its Shown step, the project's opening,
		// arrives through the message queue.
		public static MainForm StartMainForm(params string[] args) {
			var form = new MainForm(args);
			form.Show();
			Pump();
			return form;
		}
		// The main view model with its documents in a plain tab control, as a test drives it without a window.
		public static MainViewModel CreateMainViewModel() {
			var main = ViewModelSource.Create<MainViewModel>();
			((ISupportServices)main).ServiceContainer.RegisterService(DocumentManagerService.Create(new TabControl()));
			return main;
		}
		// The names of the skin items the documents show, in order.
		public static IEnumerable<string> ItemNames(IEnumerable<IDocument> documents) {
			return documents.Select(d => ((SkinItemViewModel)d.Content).Item.SkinItemName).OrderBy(n => n);
		}
		public static void Pump() {
			for(int i = 0; i < 20; i++) Application.DoEvents();
		}
		// The controls under root, each before its own children.
		public static IEnumerable<Control> All(Control root) {
			return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}
		public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control {
			return All(root).OfType<T>().FirstOrDefault(c => match == null || match(c));
		}
		// Runs the action while the application-wide message box answers every question with the given button.
		public static void Answering(DialogResult answer, Action action) {
			var messageBox = ServiceContainer.Default.GetService<ISkinMessageBoxService>();
			var answering = new TestMessageBoxService(answer);
			ServiceContainer.Default.UnregisterService(messageBox);
			ServiceContainer.Default.RegisterService(answering, false);
			try {
				action();
			} finally {
				ServiceContainer.Default.UnregisterService(answering);
				ServiceContainer.Default.RegisterService(messageBox, false);
			}
		}
		// Closes the main window; closing with changes asks whether to save them, answered Yes.
		public static void Close(MainForm form) {
			if(form == null) return;
			Answering(DialogResult.Yes, () => form.mvvmContext1.GetViewModel<MainViewModel>().CloseAll());
			form.Dispose();
		}
	}

	// A test of the program: the services Program.Main registers, and a folder of its own for projects, removed afterwards.
	public abstract class ProgramTest : IDisposable {
		protected readonly string location = ProgramSetup.NewLocation();

		protected ProgramTest() {
			ProgramSetup.RegisterServices();
		}
		public virtual void Dispose() {
			if(Directory.Exists(location)) Directory.Delete(location, true);
		}
	}

	// A test of the image panel of a skin tab in the started main window, closed afterwards.
	public abstract class ImagePanelTest : ProgramTest {
		protected MainForm form;

		public override void Dispose() {
			ProgramSetup.Close(form);
			base.Dispose();
		}
		// Opens a one-item project in the main window, focuses the Common skin's Button in the tree and gives the image panel's view model.
		protected SkinElementImageViewModel ImageViewModel() {
			form = ProgramSetup.StartMainForm(ProgramSetup.CreateProject(location, "Images", "Images One"));
			((ISupportServices)form.mvvmContext1.GetViewModel<MainViewModel>()).ServiceContainer.RegisterService(new TestMessageBoxService(DialogResult.Yes));
			var navigationViewModel = MVVMContext.FromControl(ProgramSetup.Find<SkinItemNavigationView>(form)).GetViewModel<SkinItemNavigationViewModel>();
			var wrapper = navigationViewModel.Items.First(x => x.Item is SkinElement e && e.ElementName == "Button" && x.ProductID == SkinProductId.Common.ToString());
			navigationViewModel.Selection = new Selection(wrapper, new[] { wrapper }, false);
			ProgramSetup.Pump();
			return MVVMContext.FromControl(ProgramSetup.Find<SkinElementImageView>(form)).GetViewModel<SkinElementImageViewModel>();
		}
	}

	// The message box answered with a fixed button.
	class TestMessageBoxService : ISkinMessageBoxService {
		readonly DialogResult answer;
		public TestMessageBoxService(DialogResult answer) { this.answer = answer; }
		public DialogResult Show(string messageBoxText) { return answer; }
		public DialogResult Show(string messageBoxText, IWin32Window owner) { return answer; }
		public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText) { return answer; }
		public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText) { return answer; }
		public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText) { return answer; }
		public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText, bool cancelButtonVisible) { return answer; }
		public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText, bool cancelButtonVisible, bool noButtonVisible) { return answer; }
	}
}
