/*
 * Checks that a SkinProject saves to location/Name/Name.skin with its items' skin.xml files below
 * it. LoadProject must read back the item name, template, mask colours and element edits, and must
 * return null for a file with a different root element or an unparsable Predefined flag.
 * WriteProjectFile lays out hand-written project XML in the same folder shape that a save
 * produces.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Skins;
using Xunit;

namespace SkinEditor.Tests {
	public class SkinProjectTests : ProgramTest {
		string WriteProjectFile(string name, string xml) {
			string folder = Path.Combine(location, name);
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, name + ".skin");
			File.WriteAllText(file, xml);
			return file;
		}

		[Fact]
		public void NewProjectIsSavedAndAnEditedPropertyLoadsBack() {
			var project = new SkinProject { Location = location, Name = "Demo" };
			var item = project.CreateSkinItem("My Basic", SkinManager.DefaultSkinName, Color.Empty, Color.Empty, false);
			project.LoadAndAddSkinItemItem(item);
			project.Save();
			Assert.True(File.Exists(Path.Combine(location, "Demo", "Demo.skin")));
			// The item's folder is looked up the way the loader does, without regard to case.
			Assert.Contains(Directory.GetFiles(Path.Combine(location, "Demo"), "skin.xml", SearchOption.AllDirectories),
				f => string.Equals(Path.GetFileName(Path.GetDirectoryName(f)), item.GetDirectoryName(), StringComparison.OrdinalIgnoreCase));

			// Edits made after the first save must reach the file on the second save and come back
			// on load.
			SkinElement element = item.Container.CommonSkin.GetElements().Cast<SkinElement>().First();
			element.Color.BackColor = Color.FromArgb(255, 12, 34, 56);
			item.SkinMaskColor = Color.FromArgb(255, 200, 10, 10);
			project.Save();

			SkinProject loaded = SkinProject.LoadProject(Path.Combine(location, "Demo", "Demo.skin"), false);
			Assert.NotNull(loaded);
			SkinItem loadedItem = loaded.Items.Single();
			Assert.Equal("My Basic", loadedItem.SkinItemName);
			Assert.Equal(SkinManager.DefaultSkinName, loadedItem.TemplateSkinName);
			// Colours are compared by ARGB, since Color equality also compares names and
			// known-colour state, not just channels.
			Assert.Equal(Color.FromArgb(255, 200, 10, 10).ToArgb(), loadedItem.SkinMaskColor.ToArgb());
			Assert.True(loadedItem.SkinMaskColor2.IsEmpty);
			Assert.Equal(Color.FromArgb(255, 12, 34, 56).ToArgb(), loadedItem.Container.CommonSkin[element.ElementName].Color.BackColor.ToArgb());
		}

		[Fact]
		public void ProjectFileWithAnotherRootDoesNotLoad() {
			string file = WriteProjectFile("Bad", "<Skins><Item><ItemName>A</ItemName><TemplateName>A</TemplateName></Item></Skins>");
			Assert.Null(SkinProject.LoadProject(file, false));
		}

		[Fact]
		public void PredefinedFlagThatIsNoBoolDoesNotLoad() {
			// An item whose Predefined value cannot be read as a boolean makes the whole project
			// load return null.
			string file = WriteProjectFile("Odd", "<SkinItems><Item><ItemName>A</ItemName><TemplateName>A</TemplateName><Predefined>maybe</Predefined></Item></SkinItems>");
			Assert.Null(SkinProject.LoadProject(file, false));
		}
	}
}
