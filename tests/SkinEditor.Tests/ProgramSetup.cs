using System;
using System.Drawing;
using System.IO;
using DevExpress.LookAndFeel;
using DevExpress.Mvvm;
using DevExpress.Skins;
using DevExpress.Skins.Info;
using DevExpress.UserSkins;
using SkinEditor.Services;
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
		public static string NewLocation() {
			return Path.Combine(Path.GetTempPath(), "SkinEditorTests", Guid.NewGuid().ToString("N"));
		}
	}
}
