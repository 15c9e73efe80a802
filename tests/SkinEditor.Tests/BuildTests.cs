/*
 * Drives the program's build and export paths end to end against projects created under the test's
 * `location` folder. Two tests invoke the assembly's entry point directly with a project path and
 * a build switch, then read its int result, which is 1 for a built project and 0 for a missing
 * one. Two others open a project in a main view model and call Export. The dialog service
 * registered under "SkinDialogService" then runs the export dialog's commands inside Export, and
 * TestFolderService supplies the resources folder. TestDialogService answers each dialog with a
 * fixed result after running its callback synchronously.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Mvvm;
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using SkinEditor.View;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	public class BuildTests : ProgramTest {
		/// <summary>
		/// The string array is wrapped as the single argument of Main, and the result is cast to
		/// int; the project path comes first and the switch after it.
		/// </summary>
		static int RunProgram(params string[] args) {
			return (int)typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
		}

		[Fact]
		public void SilentBuildWritesAnAssemblyThatLoadsBack() {
			string file = ProgramSetup.CreateProject(location, "Built", "Built One");
			// The value the project holds: an element colour changed and saved.
			var project = SkinProject.LoadProject(file, false);
			// The build is given only the project file path, so the colour change must be saved to
			// disk before it can reach the built assembly.
			SkinElement element = project.Items[0].Container.CommonSkin.GetElements().Cast<SkinElement>().First();
			element.Color.BackColor = Color.FromArgb(255, 10, 20, 30);
			project.Items[0].Save(project.SkinLocation);

			// The third argument is the assembly version, and 1 is the result for a successful
			// build.
			Assert.Equal(1, RunProgram(file, "/build", "21.1.0.0"));
			string dll = Path.Combine(project.SkinLocation, "Built.dll");
			Assert.True(File.Exists(dll));

			// The skin already registered under "Built One" is removed first. LoadFromAssembly
			// then registers the built skin, and GetSkin returns the built skin's element rather
			// than the one loaded with the project.
			SkinManager.Default.Skins.Remove(SkinManager.Default.Skins["Built One"]);
			Assert.True(SkinLoader.LoadFromAssembly(dll));
			SkinElement loaded = SkinManager.Default.GetSkin(SkinProductId.Common, "Built One")[element.ElementName];
			// The colour round-trips: ARGB 255,10,20,30 set in the project comes back from the
			// element in the dll.
			Assert.Equal(Color.FromArgb(255, 10, 20, 30), loaded.Color.BackColor);
		}

		[Fact]
		public void SilentBuildOfAMissingProjectFails() {
			// The path points into a folder that is never created, and the switch is upper case
			// here, so the switch is matched without regard to case.
			Assert.Equal(0, RunProgram(Path.Combine(location, "None", "None.skin"), "/BUILD"));
		}

		[Fact]
		public void ExportCreatesTheAssemblySnippetAndResourceFiles() {
			string file = ProgramSetup.CreateProject(location, "Exported", "Exported One", "Exported Two");
			var main = ProgramSetup.CreateMainViewModel();
			var services = ((ISupportServices)main).ServiceContainer;
			string resources = Path.Combine(location, "Resources");
			// The folder service returns the Resources path as the chosen folder, without showing
			// a dialog, for CreateResources to write into.
			services.RegisterService(new TestFolderService(resources));
			ProjectManagerViewModel export = null;
			// This callback runs while Export shows its dialog, so `export` is set only once
			// Export has run, and the assertions below depend on that.
			services.RegisterService("SkinDialogService", new TestDialogService(vm => {
				// The dialog's Create Assembly and Create Resources buttons, with the project and skin chosen in its lists.
				export = (ProjectManagerViewModel)vm;
				export.SelectedProject = export.Projects.Single();
				export.SelectedSkin = export.SelectedProject.Items[0];
				export.CreateAssembly();
				// The snippet's RTF shows the type qualified by the project name: namespace
				// Exported, class Exported.
				Assert.Contains(@"typeof\cf1 (Exported.\cf3 Exported\cf1 )", export.SnippetText.RtfText);
				export.CreateResources();
			}));
			main.OpenProjectCore(file);
			main.Export();

			Assert.Equal(1, export.ActiveTab);
			// The dll goes beside the project file. Resources are written for both skin items,
			// although only the first was chosen as SelectedSkin.
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "Exported.dll")));
			Assert.True(File.Exists(Path.Combine(resources, "Exported One.skin.xml")));
			Assert.True(File.Exists(Path.Combine(resources, "Exported One.blob")));
			Assert.True(File.Exists(Path.Combine(resources, "Exported Two.skin.xml")));
			Assert.True(File.Exists(Path.Combine(resources, "Exported Two.blob")));
			main.CloseAll();
		}

		[Fact]
		public void ExportVersionPartsStayAtZeroWhenLowered() {
			string file = ProgramSetup.CreateProject(location, "Zero", "Zero One");
			var main = ProgramSetup.CreateMainViewModel();
			((ISupportServices)main).ServiceContainer.RegisterService("SkinDialogService", new TestDialogService(vm => {
				var export = (ProjectManagerViewModel)vm;
				using(var form = new System.Windows.Forms.Form()) {
					var view = new ProjectManagerView();
					MVVMContext.FromControl(view).SetViewModel(typeof(ProjectManagerViewModel), export);
					form.Controls.Add(view);
					form.Show();
					ProgramSetup.Pump();
					// Each version part set to 0, then lowered by a step as its "-" button does.
					foreach(var part in ProgramSetup.All(view).OfType<SpinEdit>()) {
						part.Value = 0;
						part.Value -= part.Properties.Increment;
					}
					export.SelectedProject = export.Projects.Single();
					export.CreateAssembly();
				}
			}));
			main.OpenProjectCore(file);
			main.Export();

			// GetAssemblyName reads the version from the file without loading the assembly.
			Assert.Equal(new Version(0, 0, 0, 0), AssemblyName.GetAssemblyName(Path.Combine(Path.GetDirectoryName(file), "Zero.dll")).Version);
			main.CloseAll();
		}
	}

	// The dialog a view model shows, answered (OK unless told otherwise) after the given action ran on the dialog's view model (and parameter).
	class TestDialogService : IDialogService {
		readonly Action<object, object> onShow;
		readonly MessageResult result;
		/// <summary>
		/// Adapts a callback that only needs the view model by dropping the parameter.
		/// </summary>
		public TestDialogService(Action<object> onShow) : this((vm, parameter) => onShow(vm)) { }
		public TestDialogService(Action<object, object> onShow, MessageResult result = MessageResult.OK) {
			this.onShow = onShow;
			this.result = result;
		}
		/// <summary>
		/// Buttons, title and document type are ignored, and every call returns the same result.
		/// </summary>
		public MessageResult ShowDialog(MessageButton dialogButtons, string title, string documentType, object viewModel, object parameter, object parentViewModel) {
			onShow(viewModel, parameter);
			return result;
		}
	}
	/// <summary>
	/// ShowDialog always reports success, and ResultPath is fixed by the constructor; StartPath is
	/// only stored.
	/// </summary>
	class TestFolderService : IFolderBrowserDialogService {
		public TestFolderService(string path) { ResultPath = path; }
		public string StartPath { get; set; }
		public string ResultPath { get; }
		public bool ShowDialog() { return true; }
	}
}
