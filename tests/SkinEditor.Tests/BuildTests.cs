using System;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Skins;
using Xunit;

namespace SkinEditor.Tests {
	public class BuildTests : IDisposable {
		readonly string location = ProgramSetup.NewLocation();

		public BuildTests() {
			ProgramSetup.RegisterServices();
		}
		public void Dispose() {
			if(Directory.Exists(location)) Directory.Delete(location, true);
		}

		static int RunProgram(params string[] args) {
			return (int)typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
		}

		[Fact]
		public void SilentBuildWritesAnAssemblyThatLoadsBack() {
			string file = ProgramSetup.CreateProject(location, "Built", "Built One");
			// The value the project holds: an element colour changed and saved.
			var project = SkinProject.LoadProject(file, false);
			SkinElement element = project.Items[0].Container.CommonSkin.GetElements().Cast<SkinElement>().First();
			element.Color.BackColor = Color.FromArgb(255, 10, 20, 30);
			project.Items[0].Save(project.SkinLocation);

			Assert.Equal(1, RunProgram(file, "/build", "21.1.0.0"));
			string dll = Path.Combine(project.SkinLocation, "Built.dll");
			Assert.True(File.Exists(dll));

			SkinManager.Default.Skins.Remove(SkinManager.Default.Skins["Built One"]);
			Assert.True(SkinLoader.LoadFromAssembly(dll));
			SkinElement loaded = SkinManager.Default.GetSkin(SkinProductId.Common, "Built One")[element.ElementName];
			Assert.Equal(Color.FromArgb(255, 10, 20, 30), loaded.Color.BackColor);
		}

		[Fact]
		public void SilentBuildOfAMissingProjectFails() {
			Assert.Equal(0, RunProgram(Path.Combine(location, "None", "None.skin"), "/BUILD"));
		}
	}
}
