using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using DevExpress.XtraVerticalGrid.Rows;
using SkinEditor.Common;
using SkinEditor.Services;
using SkinEditor.View;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	// The properties panel of a skin tab, driven the way the tab joins it: the main form opens the project,
	// the navigation's focused element reaches the panel's view model, and edits go through the grid.
	public class PropertyGridTests : ProgramTest {
		MainForm form;

		public override void Dispose() {
			// Disposed without closing: closing asks whether to save the changes the test left.
			form?.Dispose();
			base.Dispose();
		}

		// Opens the project and shows the Common skin's Button element of the given item in its properties panel.
		(SkinPropertiesViewModel, SkinPropertyGridControl, SkinElement) OpenButton(string file, string itemName) {
			return OpenElement(file, itemName, SkinProductId.Common, "Button");
		}
		(SkinPropertiesViewModel, SkinPropertyGridControl, SkinElement) OpenElement(string file, string itemName, SkinProductId product, string elementName) {
			if(form == null)
				form = ProgramSetup.StartMainForm(file);
			form.mvvmContext1.GetService<IDocumentManagerService>().Documents.Single(d => ((SkinItemViewModel)d.Content).Item.SkinItemName == itemName).Show();
			ProgramSetup.Pump();
			var itemView = ProgramSetup.All(form).OfType<SkinItemView>().Single(v => v.ViewModel.Item.SkinItemName == itemName);
			var navigation = MVVMContext.FromControl(ProgramSetup.Find<SkinItemNavigationView>(itemView)).GetViewModel<SkinItemNavigationViewModel>();
			var button = navigation.Items.First(w => w.Item is SkinElement && w.Name == elementName && w.ProductID == product.ToString());
			var view = ProgramSetup.Find<SkinPropertiesView>(itemView);
			var viewModel = MVVMContext.FromControl(view).GetViewModel<SkinPropertiesViewModel>();
			// Selected in the tree: the navigation's messenger hands the focused element to the panel.
			navigation.Selection = new Selection(button, new[] { button }, false);
			ProgramSetup.Pump();
			return (viewModel, ProgramSetup.Find<SkinPropertyGridControl>(view), (SkinElement)button.Item);
		}

		// Edits a row as a user does: focus it, open its editor, type, post.
		static void Edit(SkinPropertyGridControl grid, string fieldName, string text) {
			grid.ExpandAllRows();
			grid.FocusedRow = grid.GetRowByFieldName(fieldName);
			grid.MakeRowVisible(grid.FocusedRow);
			grid.ShowEditor();
			grid.EditingValue = text;
			grid.PostEditor();
		}
		const string ContentMargins = "SizeWrapper→ContentMarginsSkin:Common;SkinElement:Button";

		// Answers the name dialog with each name in turn, then cancels it.
		class NameDialogs : IDialogService {
			readonly Queue<string> names;
			public NameDialogs(params string[] names) { this.names = new Queue<string>(names); }
			public MessageResult ShowDialog(MessageButton buttons, string title, string documentType, object viewModel, object parameter, object parentViewModel) {
				if(names.Count == 0) return MessageResult.Cancel;
				((object[])parameter)[0] = names.Dequeue();
				return MessageResult.OK;
			}
		}
		// Opens Button with the name dialog answered, its ContentMargins put in a new group of the given name
		// within its own category, and gives that category's caption.
		(SkinPropertiesViewModel, SkinPropertyGridControl, string) ButtonWithGroup(string name, params string[] names) {
			var (viewModel, grid, _) = OpenButton(ProgramSetup.CreateProject(location, name, name + " One"), name + " One");
			((ISupportServices)viewModel).ServiceContainer.RegisterService("SkinDialogService", new NameDialogs(names));
			((ISupportServices)viewModel).ServiceContainer.RegisterService(new TestMessageBoxService(DialogResult.OK));
			string category = Groups(grid);
			grid.NavigateTo("→ContentMargins");
			viewModel.Group();
			ProgramSetup.Pump();
			return (viewModel, grid, category);
		}
		// The captions of the groups above ContentMargins, outermost first.
		static string Groups(SkinPropertyGridControl grid) {
			var groups = new List<string>();
			for(var row = grid.GetRowByFieldName(ContentMargins).ParentRow; row != null; row = row.ParentRow) groups.Insert(0, row.Properties.Caption);
			return string.Join("→", groups);
		}
		// The group row at the path of captions.
		static BaseRow Group(SkinPropertyGridControl grid, string path) {
			BaseRow row = null;
			foreach(string caption in path.Split('→'))
				row = (row == null ? grid.Rows : row.ChildRows).OfType<CategoryRow>().Single(r => r.Properties.Caption == caption);
			return row;
		}
		// The row of another of Button's sizes, e.g. Offset.
		static BaseRow Size(SkinPropertyGridControl grid, string name) {
			return grid.GetRowByFieldName(ContentMargins.Replace("ContentMargins", name));
		}
		// Selects rows as clicks do, the first one focused: the grid's selection reaches the panel's view model.
		static void Select(SkinPropertiesViewModel viewModel, params BaseRow[] rows) {
			var infos = rows.Select(row => new PGRowInfo(null, row)).ToArray();
			viewModel.SelectedInfo = new PropertyGridSelectedInfo(infos[0], infos);
		}

		[Fact]
		public void AnEditedValueIsWrittenSavedAndUndone() {
			string file = ProgramSetup.CreateProject(location, "Edit", "Edit One");
			var (viewModel, grid, button) = OpenButton(file, "Edit One");
			Edit(grid, ContentMargins, "4, 4, 4, 4");
			Assert.Equal(new SkinPaddingEdges(4), button.Info.ContentMargins);

			var item = ((SkinItemViewModel)viewModel.ParentViewModel);
			item.Save();
			string skinFile = ProgramSetup.SkinXmlFile(file);
			Assert.Contains("<ContentMargins>4, 4, 4, 4</ContentMargins>", File.ReadAllText(skinFile));

			form.mvvmContext1.GetService<IUndoManager>().Undo(button);
			Assert.Equal(new SkinPaddingEdges(5), button.Info.ContentMargins);
		}

		[Fact]
		public void AValuePastedToSkinsLandsInTheOtherItem() {
			string file = ProgramSetup.CreateProject(location, "Paste", "Paste One", "Paste Two");
			var (target, _, targetButton) = OpenButton(file, "Paste Two");
			var (viewModel, grid, button) = OpenButton(file, "Paste One");
			Edit(grid, "AllowTouchSkin:Common;SkinElement:Button", "False");
			grid.NavigateTo("→AllowTouch");
			viewModel.CopyValue();
			((ISupportServices)viewModel).ServiceContainer.RegisterService("SkinDialogService", new TestDialogService(vm => ((FilterSkinItemCollectionViewModel)vm).SelectAll()));
			viewModel.PasteValueToSkins();
			Assert.Equal(false, targetButton.Properties.GetHash()["AllowTouch"]);
		}

		[Fact]
		public void APropertyRemovedFromSkinsLeavesAnUnshownItemAndIsUndone() {
			string file = ProgramSetup.CreateProject(location, "Remove", "Remove One", "Remove Two");
			var (viewModel, grid, button) = OpenButton(file, "Remove One");
			Edit(grid, "AllowTouchSkin:Common;SkinElement:Button", "False");
			grid.NavigateTo("→AllowTouch");
			viewModel.CopyValue();
			((ISupportServices)viewModel).ServiceContainer.RegisterService("SkinDialogService", new TestDialogService(vm => ((FilterSkinItemCollectionViewModel)vm).SelectAll()));
			viewModel.PasteValueToSkins();
			var two = ((SkinItemViewModel)viewModel.ParentViewModel).Item.Project.Items.Single(i => i.SkinItemName == "Remove Two");
			var targetButton = two.Container.GetSkin(SkinProductId.Common)["Button"];
			Assert.True(targetButton.Properties.GetHash().Contains("AllowTouch"));
			// What Remove with Shift sends to each chosen skin (SkinPropertiesViewModel.DeactivateProperties); "Remove Two" was never shown, so its panel has no element.
			Messenger.Default.Send(new DeactivatePropertyInfo(two, false, SkinProductId.Common, "Button", viewModel.SelectedRows), two);
			Assert.False(targetButton.Properties.GetHash().Contains("AllowTouch"));
			form.mvvmContext1.GetService<IUndoManager>().Undo(targetButton);
			Assert.True(targetButton.Properties.GetHash().Contains("AllowTouch"));
		}

		// Button's ContentMargins in Inner, Offset in Other, Size in Third, and Inner and Third grouped in Middle,
		// which then holds subgroups only; Other stays beside Middle.
		(SkinPropertiesViewModel, SkinPropertyGridControl, string) ButtonWithSubgroups(string name, params string[] names) {
			var (viewModel, grid, category) = ButtonWithGroup(name, new[] { "Inner", "Other", "Third", "Middle" }.Concat(names).ToArray());
			foreach(string size in new[] { "Offset", "Size" }) {
				Select(viewModel, Size(grid, size));
				viewModel.Group();
				ProgramSetup.Pump();
			}
			Select(viewModel, Group(grid, category + "→Inner"), Group(grid, category + "→Third"));
			viewModel.Group();
			ProgramSetup.Pump();
			Assert.Equal(category + "→Middle→Inner", Groups(grid));
			return (viewModel, grid, category);
		}

		[Fact]
		public void GroupingGroupsPutsTheNewGroupAboveThemAlsoForTheirSubgroups() {
			var (viewModel, grid, category) = ButtonWithSubgroups("Grouping", "Outer");
			try {
				Select(viewModel, Group(grid, category + "→Middle"), Group(grid, category + "→Other"));
				viewModel.Group();
				ProgramSetup.Pump();
				Assert.Equal(category + "→Outer→Middle→Inner", Groups(grid));
			} finally {
				ServiceContainer.Default.GetService<ISkinEditorSettingService>().ResetToDefault();
			}
		}

		[Fact]
		public void RenamingAGroupRefusesASiblingsNameAndRenamesItsOwnLevelOnly() {
			// Middle's second name is a part of its category's name, "Size" in "Sizes".
			var (viewModel, grid, category) = ButtonWithSubgroups("Renaming", "Other", "Size", "Gap");
			try {
				// Renamed to its sibling's name: refused, and the dialog opens again.
				Select(viewModel, Group(grid, category + "→Middle"));
				viewModel.Rename();
				ProgramSetup.Pump();
				Assert.Equal(category + "→Size→Inner", Groups(grid));
				Select(viewModel, Group(grid, category + "→Size"));
				viewModel.Rename();
				ProgramSetup.Pump();
				Assert.Equal(category + "→Gap→Inner", Groups(grid));
			} finally {
				ServiceContainer.Default.GetService<ISkinEditorSettingService>().ResetToDefault();
			}
		}

		[Fact]
		public void ValuesAppliedToSkinsSkipAnItemWithoutTheProduct() {
			// The second item is made from a template that has no Grid product.
			string narrow = Path.Combine(location, "Narrow", "skin.xml");
			Directory.CreateDirectory(Path.GetDirectoryName(narrow));
			File.WriteAllText(narrow, "<SkinContainer name=\"Narrow\" version=\"1\"><Skin product=\"Common\" /></SkinContainer>");
			SkinLoader.LoadFromXml(narrow);
			try {
				var project = new SkinProject { Location = location, Name = "Apply" };
				foreach(var item in new[] { "Apply One", "Apply Two", "Apply Three" })
					project.LoadAndAddSkinItemItem(project.CreateSkinItem(item, item == "Apply Two" ? "Narrow" : SkinManager.DefaultSkinName, System.Drawing.Color.Empty, System.Drawing.Color.Empty, false));
				project.Save();
				string file = project.FileName;
				project.Dispose();
				var (viewModel, grid, _) = OpenElement(file, "Apply One", SkinProductId.Grid, "Header");
				Edit(grid, "SizeWrapper→ContentMarginsSkin:Grid;SkinElement:Header", "4, 4, 4, 4");
				grid.NavigateTo("→ContentMargins");
				((ISupportServices)viewModel).ServiceContainer.RegisterService("SkinDialogService", new TestDialogService(vm => ((FilterSkinItemCollectionViewModel)vm).SelectAll()));
				viewModel.AffectToSkins();
				var three = ((SkinItemViewModel)viewModel.ParentViewModel).Item.Project.Items.Single(i => i.SkinItemName == "Apply Three");
				Assert.Equal(new SkinPaddingEdges(4), three.Container.GetSkin(SkinProductId.Grid)["Header"].Info.ContentMargins);
			} finally {
				SkinManager.Default.Skins.Remove(SkinManager.Default.Skins["Narrow"]);
			}
		}

		[Fact]
		public void PropertiesArePastedBeforeARowIsFocused() {
			string file = ProgramSetup.CreateProject(location, "Unfocused", "Unfocused One", "Unfocused Two");
			var (_, _, button) = OpenButton(file, "Unfocused One");
			// A property of Button's own, as Add Property makes it; shown when Button is chosen again.
			button.Properties["Answer"] = true;
			OpenElement(file, "Unfocused One", SkinProductId.Common, "Label");
			var (viewModel, grid, _) = OpenButton(file, "Unfocused One");
			grid.NavigateTo("→Answer");
			viewModel.CopyProperties();
			var (target, _, label) = OpenElement(file, "Unfocused Two", SkinProductId.Common, "Label");
			// The panel as it starts, before its grid has reported a focused row.
			target.SelectedInfo = new PropertyGridSelectedInfo();
			target.PasteProperties();
			Assert.Equal(true, label.Properties.GetHash()["Answer"]);
		}

		[Fact]
		public void APropertyPickedInFindEverythingIsFocusedInItsRow() {
			string file = ProgramSetup.CreateProject(location, "Find", "Find One");
			var (viewModel, grid, button) = OpenButton(file, "Find One");
			// Renamed as the grid's Rename stores it: the alias under the property's key, which Find Everything lists.
			var settings = ServiceContainer.Default.GetService<ISkinEditorSettingService>();
			string key = button.GetPropertyKey("ContentMargins" + button.GetPropertyKey());
			settings.AddProperty(key, SkinEditorSettingType.PropertyDisplayNameAttribute, "Answer Margins");
			try {
				var find = ViewModelSource.Create<FindEverythingViewModel>();
				find.SetParentViewModel(viewModel.ParentViewModel);
				find.SelectedElement = find.AliasElements.Single(s => s.Key == key);
				find.Navigate();
				ProgramSetup.Pump();
				Assert.Equal(ContentMargins, grid.FocusedRow?.Properties.FieldName);
			} finally {
				settings.RemoveProperty(key, SkinEditorSettingType.PropertyDisplayNameAttribute);
			}
		}

		[Fact]
		public void PastingAPropertyTheElementHasIsRefused() {
			string file = ProgramSetup.CreateProject(location, "Refuse", "Refuse One");
			var (viewModel, grid, button) = OpenButton(file, "Refuse One");
			grid.NavigateTo("→AllowTouch");
			viewModel.CopyProperties();
			int count = button.Properties.GetHash().Count;
			string shown = null;
			// The code refuses with its own modal message box; the timer reads and closes it.
			using(var timer = new Timer { Interval = 100 }) {
				timer.Tick += (s, e) => { foreach(var f in Application.OpenForms.OfType<SkinEditor.View.Common.SkinMessageBox>().ToList()) { shown = f.GetType().Name; f.Close(); } };
				timer.Start();
				viewModel.PasteProperties();
			}
			Assert.Equal("SkinMessageBox", shown);
			Assert.Equal(count, button.Properties.GetHash().Count);
		}
	}
}
