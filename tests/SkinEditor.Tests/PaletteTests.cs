/*
 * Checks palette and colorization editing of a skin tab through the view models of a started main
 * window. ImageViewModel opens a one-item project with Common's Button focused. Each test opens an
 * editor from the item view model and gets the dialog's view model through LastWindow. It then
 * changes colours, saves the editor and then the item, and checks either the skin model or the
 * skin.xml files SavedSkinXml reads from the test's folder. Editors with state tabs are reached
 * through their "TabPane" document manager after a Pump. Two tests check that a colorization
 * change is reverted by UndoSelectedItem.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using SkinEditor.View;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	// The palette editors and colour flags of a skin tab, driven through the view models MainForm joins.
	public class PaletteTests : ImagePanelTest {
		// The view model of the last window the item's windowed-dialog service opened.
		static T LastWindow<T>(object owner) {
			// Takes the last document of the owner's "WindowedDialogFormService" manager, so it
			// has to be called right after the command that opened that window.
			return (T)((ISupportServices)owner).ServiceContainer.GetService<IDocumentManagerService>("WindowedDialogFormService").Documents.Last().Content;
		}
		string SavedSkinXml() {
			// Joins the text of every skin.xml at any depth under the test's folder. With more
			// than one file the result is several XML documents one after another, so callers
			// strip the declarations and wrap the text in one root before parsing.
			return string.Concat(Directory.GetFiles(location, "skin.xml", SearchOption.AllDirectories).Select(File.ReadAllText));
		}

		[Fact]
		public void AColourAddedInTheCommonPaletteEditorIsInThePaletteAfterSave() {
			var item = ImageViewModel().GetParentViewModel<SkinItemViewModel>();
			item.EditCommonPalette();
			var editor = LastWindow<CommonSkinPaletteEditorViewModel>(item);
			editor.AddColor();
			editor.SelectedColor.Name = "Accent";
			editor.SelectedColor.Value = Color.Red;
			editor.Save();
			item.Save();
			// Wrapping in <r> lets one parse cover every saved file; any Color element named
			// Accent in any of them passes.
			Assert.Contains(XDocument.Parse("<r>" + SavedSkinXml().Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "") + "</r>").Descendants("Color"), c => (string)c.Attribute("name") == "Accent");
		}

		[Fact]
		public void AGradientKeepsTwoStopsAndAnAddedStopIsKept() {
			var item = ImageViewModel().GetParentViewModel<SkinItemViewModel>();
			item.EditCommonPalette();
			var editor = LastWindow<CommonSkinPaletteEditorViewModel>(item);
			editor.AddBrush();
			editor.EditGradient();
			var gradient = LastWindow<GradientEditorViewModel>(editor);
			// A new brush's gradient has only its two starting stops, and removing one of them is
			// refused.
			Assert.False(gradient.CanRemoveStop());
			gradient.AddStop();
			// With a third stop removing is allowed, and removing it brings the count back to two.
			Assert.True(gradient.CanRemoveStop());
			gradient.RemoveStop();
			Assert.False(gradient.CanRemoveStop());
			gradient.AddStop();
			gradient.SelectedStop.Color = Color.Lime;
			// The stop added last is lime at offset 50.
			gradient.SelectedStop.Offset = 50;
			gradient.Save();
			editor.Save();
			// Read from the model, not the file: the brush added above is the last colour of the
			// default palette.
			var stops = item.Item.Container.CommonSkin.SvgPalettes[Skin.DefaultSkinPaletteName].Colors.Last().Gradient.Stops;
			Assert.Equal(3, stops.Count);
			// Three stops means the two kept ones plus the added one, which the assertion expects
			// at index 1. StopColor is an HTML colour string, so it is compared by ARGB after
			// ColorTranslator.FromHtml.
			Assert.Equal(Color.Lime.ToArgb(), ColorTranslator.FromHtml(stops[1].StopColor).ToArgb());
		}

		[Fact]
		public void AColourDuplicatedFromEachPaletteIsAddedToAPaletteThatLacksIt() {
			var item = ImageViewModel().GetParentViewModel<SkinItemViewModel>();
			// A second palette, keyed (1, "Dark"), that has no Accent colour.
			item.Item.Container.CommonSkin.CustomSvgPalettes.Add(new DevExpress.Utils.Svg.SvgPaletteKey(1, "Dark"), new DevExpress.Utils.Svg.SvgPalette());
			item.EditCommonPalette();
			var editor = LastWindow<CommonSkinPaletteEditorViewModel>(item);
			editor.AddColor();
			editor.SelectedColor.Name = "Accent";
			editor.SelectedColor.Value = Color.Red;
			((ISupportServices)editor).ServiceContainer.RegisterService("SkinDialogService", new TestDialogService(vm => {
				var duplicate = (DuplicatePaletteColorViewModel)vm;
				duplicate.ColorName = "Accent Copy";
				duplicate.UseTargetAsSource = true;
			}));
			editor.Duplicate();
			editor.Save();
			// The Dark palette is the only custom one, so Single finds it; its copy carries
			// Accent's red value.
			Assert.Equal(Color.Red.ToArgb(), item.Item.Container.CommonSkin.CustomSvgPalettes.Values.Single()["Accent Copy"].Value.ToArgb());
		}

		[Fact]
		public void AColourSetForOneOfTwoShapesOfAClassIsSavedForBoth() {
			var vm = ImageViewModel();
			var item = vm.GetParentViewModel<SkinItemViewModel>();
			string svg = Path.Combine(location, "glyph.svg");
			// Two rectangles share the class Blue, so both map to one palette colour.
			File.WriteAllText(svg, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" viewBox=\"0 0 32 32\"><rect class=\"Blue\" x=\"0\" y=\"0\" width=\"16\" height=\"32\" fill=\"#1177D7\" /><rect class=\"Blue\" x=\"16\" y=\"0\" width=\"16\" height=\"32\" fill=\"#1177D7\" /></svg>");
			vm.LoadGlyphFromFile(svg);
			// The glyph is saved and the project reopened, so the shapes come back from the
			// written skin.
			item.Save();
			// The glyph as the saved skin gives it back: the project opened again, Button focused.
			string projectFile = item.Item.Project.FileName;
			ProgramSetup.Close(form);
			form = ProgramSetup.StartMainForm(projectFile);
			var navigation = MVVMContext.FromControl(ProgramSetup.Find<SkinItemNavigationView>(form)).GetViewModel<SkinItemNavigationViewModel>();
			var button = navigation.Items.First(x => x.Item is SkinElement e && e.ElementName == "Button" && x.ProductID == SkinProductId.Common.ToString());
			navigation.Selection = new Selection(button, new[] { button }, false);
			ProgramSetup.Pump();
			vm = MVVMContext.FromControl(ProgramSetup.Find<SkinElementImageView>(form)).GetViewModel<SkinElementImageViewModel>();
			item = vm.GetParentViewModel<SkinItemViewModel>();
			navigation.EditSvgImageAndGlyphStates();
			var editor = LastWindow<PaletteEditorViewModel>(item);
			// The pump lets the editor create its state tabs before the "TabPane" documents are
			// read.
			ProgramSetup.Pump();
			// The state at index 1 is the one the test calls hot.
			var hot = ((ISupportServices)editor).ServiceContainer.GetService<IDocumentManagerService>("TabPane").Documents.Select(d => d.Content).Cast<ItemStatePaletteViewModel>().First(s => s.Index == 1);
			var shapes = hot.Elements.Where(e => e.IsGlyph).ToList();
			Assert.Equal(2, shapes.Count);
			hot.SelectedElement = shapes[0].Element;
			hot.CustomColor = Color.Red;
			hot.SelectedElement = shapes[1].Element;
			// The second shape's colour is set last, so lime is expected for every Blue colour of
			// that state.
			hot.CustomColor = Color.Lime;
			editor.Save();
			// Assert.All holds for every colour named Blue in the palette of that state, not just
			// one.
			Assert.All(vm.Element.Glyph.SvgPalettes[hot.Index].Colors.Where(c => c.Name == "Blue"), c => Assert.Equal(Color.Lime.ToArgb(), c.Value.ToArgb()));
		}

		[Fact]
		public void AColorizationSetOnAGlyphOnlyStateIsTheGlyphsAfterSave() {
			var vm = ImageViewModel();
			string png = Path.Combine(location, "glyph.png");
			// A blank 20 by 100 PNG written to the test's folder.
			using(var bitmap = new Bitmap(20, 100)) bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
			// A five-state glyph on an image cut down to two states: rows 2 to 4 are the glyph's.
			vm.LoadGlyphFromFile(png);
			vm.Element.Image.ImageCount = 2;
			vm.LoadGlyphFromFile(png);
			Assert.Equal(5, vm.StateImages.Count);
			vm.StateImages[3].ColorizationMode = SkinImageColorizationMode.Color1;
			vm.GetParentViewModel<SkinItemViewModel>().Save();
			var glyph = XDocument.Parse("<r>" + SavedSkinXml().Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "") + "</r>").Descendants("Glyph").First(g => ((string)g.Attribute("colorizationModes") ?? "").Contains("Color1"));
			// colorizationModes is a comma-separated list with one entry per state, so Color1 has
			// to be at position 3, the state set above.
			Assert.Equal("Color1", ((string)glyph.Attribute("colorizationModes")).Split(',')[3]);
		}

		[Fact]
		public void AStateColorizationSetToColor1IsUndone() {
			var vm = ImageViewModel();
			vm.StateImages[1].ColorizationMode = SkinImageColorizationMode.Color1;
			// The mode is written into the element's image at once, before any save.
			Assert.Equal(SkinImageColorizationMode.Color1, vm.Element.Image.ImageColorizationModes[1]);
			vm.GetParentViewModel<SkinItemViewModel>().UndoSelectedItem();
			// One undo brings state 1 back to Original.
			Assert.Equal(SkinImageColorizationMode.Original, vm.Element.Image.ImageColorizationModes[1]);
		}

		[Fact]
		public void AnIconPaletteColourSetForAStateIsInTheElementAfterSave() {
			var vm = ImageViewModel();
			var item = vm.GetParentViewModel<SkinItemViewModel>();
			item.ShowIconSvgPaletteForSelectedItem();
			var editor = LastWindow<IconPaletteEditorViewModel>(item);
			// The pump lets the state tabs be created.
			ProgramSetup.Pump();
			var states = ((ISupportServices)editor).ServiceContainer.GetService<IDocumentManagerService>("TabPane").Documents.Select(d => d.Content).Cast<IconStatePaletteEditorViewModel>().ToList();
			var hot = states.First(s => s.StateName == "Hot");
			var view = ProgramSetup.Find<IconStateView>(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last());
			var grid = ProgramSetup.Find<System.Windows.Forms.PropertyGrid>(view);
			// The Hot state's page shows an object in its property grid.
			Assert.NotNull(grid.SelectedObject);
			hot.RedColor.Value = Color.Blue;
			editor.Save();
			// The editor's Save writes the colour into the element's palette named Hot.
			Assert.Equal(Color.Blue.ToArgb(), vm.Element.SvgPalettes["Hot"]["Red"].Value.ToArgb());
			// The edit leaves the item with something to save.
			Assert.True(item.CanSave());
			item.Save();
			Assert.Contains("name=\"Hot\"", SavedSkinXml());
		}

		[Fact]
		public void AStateColourChangedInThePaletteEditorIsInTheElementAfterSave() {
			var vm = ImageViewModel();
			var item = vm.GetParentViewModel<SkinItemViewModel>();
			string svg = Path.Combine(location, "glyph.svg");
			// One rectangle of class Blue, so the state palette gets a single colour.
			File.WriteAllText(svg, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\" viewBox=\"0 0 16 16\"><rect class=\"Blue\" x=\"0\" y=\"0\" width=\"16\" height=\"16\" fill=\"#1177D7\" /></svg>");
			vm.LoadGlyphFromFile(svg);
			MVVMContext.FromControl(ProgramSetup.Find<SkinItemNavigationView>(form)).GetViewModel<SkinItemNavigationViewModel>().EditSvgImageAndGlyphStates();
			var editor = LastWindow<PaletteEditorViewModel>(item);
			ProgramSetup.Pump();
			var hot = ((ISupportServices)editor).ServiceContainer.GetService<IDocumentManagerService>("TabPane").Documents.Select(d => d.Content).Cast<ItemStatePaletteViewModel>().First(s => s.Index == 1);
			hot.SelectedElement = hot.Elements.First(e => e.IsGlyph).Element;
			hot.CustomColor = Color.Red;
			editor.Save();
			// Single: the glyph's palette for that state holds just the one colour, now red.
			Assert.Equal(Color.Red.ToArgb(), vm.Element.Glyph.SvgPalettes[hot.Index].Colors.Single().Value.ToArgb());
			item.Save();
			// The saved skin is expected to hold the colour written as its name.
			Assert.Contains("value=\"Red\"", SavedSkinXml());
		}

		[Fact]
		public void AShapeClickedInTheStatePreviewIsTheStatesSelectedShape() {
			var vm = ImageViewModel();
			string svg = Path.Combine(location, "glyph.svg");
			// Left half of class Blue, right half of class Black.
			File.WriteAllText(svg, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" viewBox=\"0 0 32 32\"><rect class=\"Blue\" x=\"0\" y=\"0\" width=\"16\" height=\"32\" fill=\"#1177D7\" /><rect class=\"Black\" x=\"16\" y=\"0\" width=\"16\" height=\"32\" fill=\"#727272\" /></svg>");
			vm.LoadGlyphFromFile(svg);
			MVVMContext.FromControl(ProgramSetup.Find<SkinItemNavigationView>(form)).GetViewModel<SkinItemNavigationViewModel>().EditSvgImageAndGlyphStates();
			ProgramSetup.Pump();
			// Only the visible state page is taken.
			var page = ProgramSetup.Find<ItemStatePaletteView>(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last(), p => p.Visible);
			var viewer = ProgramSetup.Find<DevExpress.Utils.Svg.SvgImageViewer>(page);
			// A click just right of the middle of the centred glyph (its right shape), then one just left of it (its left shape).
			foreach(var click in new[] { new { dx = 4, shape = "Black" }, new { dx = -4, shape = "Blue" } }) {
				// OnMouseDown is protected on Control, so it is invoked through reflection to
				// simulate a press on the viewer.
				typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(viewer, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, viewer.Width / 2 + click.dx, viewer.Height / 2, 0) });
				// After each click the page's view model has selected the shape under the point.
				Assert.Equal(click.shape, MVVMContext.FromControl(page).GetViewModel<ItemStatePaletteViewModel>().SelectedElement?.StyleName);
			}
		}

		[Fact]
		public void AnElementColorizationChosenInTheRibbonIsUndone() {
			var vm = ImageViewModel();
			var item = vm.GetParentViewModel<SkinItemViewModel>();
			item.ColorizationModeSelectedItem = SkinEditor.Common.ColorizationMode.Color2;
			// Two choices in a row, so two undo steps exist.
			item.ColorizationModeSelectedItem = SkinEditor.Common.ColorizationMode.Color1;
			Assert.True(vm.Element.Properties.GetBoolean(Skin.OptUseColor));
			// One undo reverts only the last choice, back to Color2.
			item.UndoSelectedItem();
			Assert.Equal(SkinEditor.Common.ColorizationMode.Color2, item.ColorizationModeSelectedItem);
			Assert.True(vm.Element.Properties.GetBoolean(Skin.OptUseColor2));
			// The undo removes the Color1 flag from the properties altogether rather than setting
			// it to false.
			Assert.False(vm.Element.Properties.ContainsProperty(Skin.OptUseColor));
		}
	}
}
