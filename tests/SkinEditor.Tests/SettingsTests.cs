/*
 * Each test changes settings through the settings dialog's view model or the shared service,
 * writes them to the settings file, and checks what a freshly built service reads back from that
 * file. The shared service is fetched from the default container on every access, so the tests and
 * the dialog see the same live values. Dispose resets those values to defaults so that a setting
 * saved by one test does not reach the next.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using SkinEditor.Common;
using SkinEditor.Services;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	public class SettingsTests : ProgramTest {
		static ISkinEditorSettingService Settings { get { return ServiceContainer.Default.GetService<ISkinEditorSettingService>(); } }

		public override void Dispose() {
			Settings.ResetToDefault();
			base.Dispose();
		}
		// The settings as the next start reads them: its list starts empty and a new service loads the file.
		static SkinEditorSettingService NextStart() {
			SkinEditorSettingService.SettingList.Clear();
			return new SkinEditorSettingService();
		}

		[Fact]
		public void ASavedSettingIsReadBackByANewService() {
			var dialog = ViewModelSource.Create<SkinEditorSettingsViewModel>();
			dialog.AutoSave = false;
			dialog.Save();
			string saved = File.ReadAllText(FileSaveHelper.SettingsFullPath);
			// Changing the live service may rewrite the file, so the text saved just before is
			// written back. A false AutoSave at the next start can then only come from the file.
			Settings.AutoSave = true;
			File.WriteAllText(FileSaveHelper.SettingsFullPath, saved);

			Assert.False(NextStart().AutoSave);
		}

		[Fact]
		public void ResetToDefaultRestoresASavedSetting() {
			var dialog = ViewModelSource.Create<SkinEditorSettingsViewModel>();
			dialog.ShowHiddenSkinElement = true;
			dialog.Save();
			Assert.True(NextStart().ShowHiddenSkinElement);

			// The dialog's reset clears both its own value and the saved file, as the next start
			// shows.
			dialog.ResetToDefault();
			Assert.False(dialog.ShowHiddenSkinElement);
			Assert.False(NextStart().ShowHiddenSkinElement);
		}

		[Fact]
		public void AnOldVersionSettingsFileIsUpgradedAtStart() {
			// The file carries an older version marker and AutoSave False, which the upgrade must
			// keep.
			File.WriteAllText(FileSaveHelper.SettingsFullPath, "<SkinEditor Version=\"1.0\"><Property Name=\"AutoSave\">False</Property><Property Name=\"SettingsVersion\">100</Property></SkinEditor>");
			Assert.True(NextStart().ShouldUpdateSettingsVersion());

			// The start-up question is answered Yes.
			var timer = new Timer { Interval = 100, Enabled = true };
			// The tick runs on the UI thread while the modal box pumps messages, and setting
			// DialogResult on a shown modal form closes it.
			timer.Tick += (s, e) => Application.OpenForms.OfType<SkinMessageBox>().ToList().ForEach(box => box.DialogResult = DialogResult.Yes);
			ViewModelSource.Create<MainViewModel>().UpdateSettingsVersion();
			timer.Dispose();

			// Yes keeps the old settings in a copy beside them before the upgrade.
			Assert.NotEmpty(Directory.GetFiles(Path.GetDirectoryName(FileSaveHelper.SettingsFullPath), "SkinEditor_*.settings"));
			var upgraded = NextStart();
			Assert.False(upgraded.ShouldUpdateSettingsVersion());
			Assert.False(upgraded.AutoSave);
		}

		[Fact]
		public void AnExternalPreviewAddedAndMovedUpKeepsItsOrderInItsFile() {
			var dialog = ViewModelSource.Create<SkinEditorSettingsViewModel>();
			foreach(string name in new[] { "First.exe", "Second.exe" }) {
				((ISupportServices)dialog).ServiceContainer.RegisterService(new TestOpenFileService(Path.Combine(location, name)));
				dialog.AddNewExternalPreview();
			}
			// The last added entry, Second.exe, becomes first when moved up, so the file must list
			// Second before First.
			dialog.FocusedExternalPreviewFiles = dialog.ExternalPreviewFiles.Last();
			dialog.MoveUpExternalPreview();
			dialog.Save();

			var names = XDocument.Load(FileSaveHelper.ExternalPreviewFileLocation).Descendants("Property").Where(p => (string)p.Attribute("Name") == "PreviewName").Select(p => p.Value);
			Assert.Equal(new[] { "Second.exe", "First.exe" }, names);
		}

		[Fact]
		public void ResetToDefaultQuestionClosedWithoutYesKeepsTheSettings() {
			var dialog = ViewModelSource.Create<SkinEditorSettingsViewModel>();
			dialog.ShowHiddenSkinElement = true;
			dialog.Save();
			using(var form = new Form { Width = 900, Height = 700 }) {
				var view = new SkinEditor.View.SkinEditorSettingsView { Dock = DockStyle.Fill };
				form.Controls.Add(view);
				form.Show();
				ProgramSetup.Pump();
				var reset = ProgramSetup.Find<Button>(view, b => b.Text == "RESET TO DEFAULT");
				// The question is closed with Cancel (window closed, not answered).
				ProgramSetup.Answering(DialogResult.Cancel, () => reset.PerformClick());
			}
			// Cancel leaves both the live value and the saved file as they were.
			Assert.True(Settings.ShowHiddenSkinElement);
			Assert.True(NextStart().ShowHiddenSkinElement);
		}
	}
}
