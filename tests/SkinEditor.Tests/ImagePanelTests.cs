/*
 * Tests the image panel of a skin tab through the view model that ImageViewModel returns, for the
 * element named "Button". It also covers the `form` that hosts the panel's ImageView. Images come
 * from generated PNG and SVG files under `location`: they are loaded, dropped, copied, removed,
 * saved, or rewritten on disk for the file watcher to reload. FiveStatePng writes a single-colour
 * 20×100 strip that loads as five state images, so checking pixel (5,90) shows which file's colour
 * the element now has. The last two tests use the SVG primitive workshop, whose loading task must
 * be started before its lists fill.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm.POCO;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using SkinEditor.Model;
using SkinEditor.View;
using SkinEditor.View.Dialogs;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	// The image panel of a skin tab, driven through the view models MainForm joins.
	public class ImagePanelTests : ImagePanelTest {
		/// <summary>
		/// The file is named after the colour, for example "Red.png", so several colours can share
		/// one folder.
		/// </summary>
		static string FiveStatePng(string folder, Color color) {
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, color.Name + ".png");
			using(var bitmap = new Bitmap(20, 100)) {
				// The whole strip is one colour, so any pixel identifies the source file.
				using(var g = Graphics.FromImage(bitmap)) g.Clear(color);
				bitmap.Save(path, ImageFormat.Png);
			}
			return path;
		}

		[Fact]
		public void ALoadedFiveStatePngIsTheElementImageAndItsFileAfterSave() {
			var vm = ImageViewModel();
			Assert.Equal("Button", vm.Element.ElementName);
			vm.LoadImageFromFile(FiveStatePng(Path.Combine(location, "in"), Color.Red));
			// A 20×100 strip gives five state images, and the count string reports 5.
			Assert.Equal(5, vm.StateImages.Count);
			Assert.Equal("5 IMAGE(S)", vm.ImageAndGlyphCountString);
			vm.GetParentViewModel<SkinItemViewModel>().Save();

			// Index 0 gives the file of the first image, which Save wrote under the project's
			// location.
			string file = SkinElementImageViewModel.GetImageFileNameBySkinElement(vm.Element, vm.GetParentViewModel<SkinItemViewModel>(), 0);
			Assert.StartsWith(location, file);
			using(var saved = new Bitmap(file)) Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(5, 90).ToArgb());
		}

		[Fact]
		public void AnImageCopiedBeforeItsSkinWasRenamedDoesNotClearTheTarget() {
			var vm = ImageViewModel();
			var item = vm.GetParentViewModel<SkinItemViewModel>();
			vm.CopyImage();
			// The skin item is renamed between copy and paste, and the paste still leaves an
			// image.
			item.Item.Rename("Images Two");
			vm.PasteImage();
			Assert.NotNull(vm.Element.Image.Image);
		}

		[Fact]
		public void RemoveClearsTheImageAndDeletesItsFile() {
			var vm = ImageViewModel();
			vm.GetParentViewModel<SkinItemViewModel>().Save();
			string file = SkinElementImageViewModel.GetImageFileNameBySkinElement(vm.Element, vm.GetParentViewModel<SkinItemViewModel>(), 0);
			Assert.True(File.Exists(file));
			// Removing both clears the element's Image and deletes the saved file.
			vm.RemoveImage();
			Assert.Null(vm.Element.Image);
			Assert.False(File.Exists(file));
		}

		[Fact]
		public void AFileChangedOnDiskIsReloadedByTheWatcher() {
			var vm = ImageViewModel();
			var item = vm.GetParentViewModel<SkinItemViewModel>();
			item.Save();
			string file = SkinElementImageViewModel.GetImageFileNameBySkinElement(vm.Element, item, 0);
			// The saved file is overwritten in place with blue.
			File.Copy(FiveStatePng(Path.Combine(location, "in"), Color.Blue), file, true);
			// Waits for the image and for the end of the project's reload, which the program marks on a timer after the watcher's last event.
			for(int i = 0; i < 200 && (i < 10 || item.ProjectModel.IsLoadingFiles || ((Bitmap)vm.Element.Image.Image).GetPixel(5, 90).ToArgb() != Color.Blue.ToArgb()); i++) {
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)vm.Element.Image.Image).GetPixel(5, 90).ToArgb());
		}

		[Fact]
		public void AnSvgFileWithoutAnIndexChangedOnDiskIsReloadedByTheWatcher() {
			var vm = ImageViewModel();
			var item = vm.GetParentViewModel<SkinItemViewModel>();
			item.Save();
			string png = SkinElementImageViewModel.GetImageFileNameBySkinElement(vm.Element, item, 0);
			// An SVG named after the element with no "[index]", as an external editor may save it.
			File.WriteAllText(Path.Combine(Path.GetDirectoryName(png), "button.svg"), "<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 32 32\" width=\"32\" height=\"32\"><rect x=\"2\" y=\"2\" width=\"28\" height=\"28\" fill=\"#3399FF\" /></svg>");
			// The same bounds as above apply; the loop ends once the element holds an SVG and
			// loading has finished.
			for(int i = 0; i < 200 && (i < 10 || item.ProjectModel.IsLoadingFiles || !vm.Element.Image.HasSvgImage); i++) {
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			Assert.True(vm.Element.Image.HasSvgImage);
			// UpdateFileCounter is back to 0 once the reload has ended.
			Assert.Equal(0, item.ProjectModel.UpdateFileCounter);
		}

		[Fact]
		public void AnSvgFileLoadsAsTheElementImageAndIsWrittenOnSave() {
			var vm = ImageViewModel();
			string svg = Path.Combine(location, "in", "star.svg");
			Directory.CreateDirectory(Path.GetDirectoryName(svg));
			File.WriteAllText(svg, "<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 32 32\" width=\"32\" height=\"32\"><rect x=\"2\" y=\"2\" width=\"28\" height=\"28\" fill=\"#3399FF\" /></svg>");
			// The image size comes from the SVG's width and height of 32.
			vm.LoadImageFromFile(svg);
			Assert.True(vm.Element.Image.HasSvgImage);
			Assert.Equal(new Size(32, 32), vm.SelectedStateImage.ImageSize);
			vm.GetParentViewModel<SkinItemViewModel>().Save();
			// On save the file is named after the element in lower case, with index [0] and an
			// .svg extension.
			Assert.EndsWith("button[0].svg", SkinElementImageViewModel.GetImageFileNameBySkinElement(vm.Element, vm.GetParentViewModel<SkinItemViewModel>(), 0));
			Assert.Contains("#3399FF", File.ReadAllText(SkinElementImageViewModel.GetImageFileNameBySkinElement(vm.Element, vm.GetParentViewModel<SkinItemViewModel>(), 0)));
		}

		[Fact]
		public void AFileDroppedOnTheImageViewBecomesTheElementImage() {
			var vm = ImageViewModel();
			var imageView = ProgramSetup.Find<SkinEditor.Modules.ImageView>(form);
			var data = new DataObject();
			data.SetFileDropList(new System.Collections.Specialized.StringCollection { FiveStatePng(Path.Combine(location, "in"), Color.Yellow) });
			// OnDragDrop is protected, so it is invoked through reflection; the drop carries a
			// Copy effect at 10,10 with no keys held.
			var onDragDrop = typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			onDragDrop.Invoke(imageView, new object[] { new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.Copy) });
			Assert.Equal(Color.Yellow.ToArgb(), ((Bitmap)vm.Element.Image.Image).GetPixel(5, 90).ToArgb());
		}

		[Fact]
		public void TheWorkshopListsTheEmbeddedPrimitives() {
			// Program.Main starts the loading task once at start-up.
			if(SvgPrimitiveCollectionViewModel.FillImagesTask.Status == System.Threading.Tasks.TaskStatus.Created) SvgPrimitiveCollectionViewModel.FillImagesTask.Start();
			var vm = ViewModelSource.Create<SvgPrimitiveCollectionViewModel>();
			Assert.Contains(vm.Images, p => p.SvgName == "Image B1 R0_NoBorder" && p.Image.Width > 0);
			Assert.Contains(vm.Glyphs, p => p.SvgName == "Glyph_States-Stars 10");
		}

		[Fact]
		public void ACategoryTickedInTheWorkshopLeavesOnlyItsGlyphs() {
			if(SvgPrimitiveCollectionViewModel.FillImagesTask.Status == System.Threading.Tasks.TaskStatus.Created) SvgPrimitiveCollectionViewModel.FillImagesTask.Start();
			// DefaultCollection is shared, so finally disposes it and clears the field for a fresh
			// one later.
			var workshop = SvgPrimitiveCollectionView.DefaultCollection;
			try {
				workshop.Show();
				// Page index 1 is selected, and messages are pumped before the filter and grid are
				// looked up.
				ProgramSetup.Find<TabPane>(workshop).SelectedPageIndex = 1;
				ProgramSetup.Pump();
				var category = ProgramSetup.Find<CheckedListBoxControl>(ProgramSetup.Find<FilterUIEditorContainerEdit>(workshop, e => e.Name == "CategoryFilterUIEditorContainerEdit"));
				// The "States" item is found by its display text and ticked.
				category.SetItemChecked(category.Items.Cast<object>().ToList().FindIndex(i => category.GetItemText(i) == "States"), true);
				var glyphs = (ColumnView)ProgramSetup.Find<GridControl>(workshop, g => g.Name == "glyphGridControl").MainView;
				// Only the single glyph in that category remains in the grid.
				Assert.Equal(new[] { "Glyph_States-Stars 10" }, Enumerable.Range(0, glyphs.RowCount).Select(h => ((SvgPrimitive)glyphs.GetRow(h)).SvgName));
			} finally {
				workshop.Dispose();
				SvgPrimitiveCollectionView.defaultCollection = null;
			}
		}
	}
}
