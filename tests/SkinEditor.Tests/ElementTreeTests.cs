/*
 * Tests the element tree commands of skin tabs in a started MainForm. OpenTree writes a project
 * named "Tree" with the given skin items and starts the form on it. Tree then finds a tab's
 * SkinItemNavigationViewModel and registers a Dialogs answerer and a Yes message box on it, so
 * copy, paste, create, rename, group and hide run without input. Focus sets a single-element
 * Selection, which these commands act on. Settings written to the shared ServiceContainer.Default
 * are removed by the tests that write them, and Dispose saves and closes all tabs.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using SkinEditor.Services;
using SkinEditor.View;
using SkinEditor.View.Dialogs;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	// The element tree of a skin tab, driven through the tab's own SkinItemNavigationViewModel in a started MainForm.
	public class ElementTreeTests : ProgramTest {
		/// <summary>
		/// Set by OpenTree, or directly by a test; it stays null when a test starts no form, and
		/// Dispose then skips the cleanup.
		/// </summary>
		MainForm form;

		/// <summary>
		/// xUnit calls Dispose after each test on that test's own instance; base.Dispose runs last,
		/// once the form and its documents are gone.
		/// </summary>
		public override void Dispose() {
			if(form != null) {
				var main = form.mvvmContext1.GetViewModel<MainViewModel>();
				// Saved first, so closing asks nothing.
				foreach(var document in main.GetService<IDocumentManagerService>().Documents) ((SkinItemViewModel)document.Content).Save();
				main.CloseAll();
				form.Dispose();
			}
			base.Dispose();
		}

		// Answers the dialogs the commands open: the name dialog gets a name, the skin chooser the given skin items.
		class Dialogs : IDialogService {
			/// <summary>
			/// One name answers both the rename dialog and the new-element dialog. Tests change it
			/// between commands to give each result a distinct name.
			/// </summary>
			public string Name;
			/// <summary>
			/// Empty by default, so the chooser ends with every skin item unticked.
			/// </summary>
			public string[] SkinItems = new string[0];
			public bool UseTargetAsSource;
			public MessageResult ShowDialog(MessageButton buttons, string title, string documentType, object viewModel, object parameter, object parentViewModel) {
				// The rename dialog gets an object array, and its first slot receives the new
				// name.
				if(documentType == "RenameEditor") ((object[])parameter)[0] = Name;
				var chooser = viewModel as DuplicateElementSkinItemCollectionViewModel;
				// Every wrapper is set, so an item ticked earlier is unticked unless its name is
				// listed.
				if(chooser != null) foreach(var wrapper in chooser.Collection) wrapper.Selected = SkinItems.Contains(wrapper.SkinItem.SkinItemName);
				if(chooser != null) chooser.UseTargetAsSource = UseTargetAsSource;
				// The new-element dialog is answered by building its view model with the command's
				// parameter and running CreateSkinElement, as pressing OK would.
				if(documentType == "NewSkinElementView") {
					var newElement = ViewModelSource.Create(() => new NewSkinElementViewModel());
					((ISupportParameter)newElement).Parameter = parameter;
					newElement.ElementName = Name;
					newElement.CreateSkinElement();
				}
				// Only the filter properties dialog is cancelled; every other dialog reports OK.
				return documentType == "FilterPropertiesCollectionView" ? MessageResult.Cancel : MessageResult.OK;
			}
		}

		SkinItemNavigationViewModel OpenTree(Dialogs dialogs, params string[] itemNames) {
			form = ProgramSetup.StartMainForm(ProgramSetup.CreateProject(location, "Tree", itemNames));
			return Tree(itemNames[0], dialogs);
		}
		/// <summary>
		/// Both services are registered on the found tree's own container, so only that tab's
		/// commands use this Dialogs and the Yes answer.
		/// </summary>
		SkinItemNavigationViewModel Tree(string itemName, Dialogs dialogs) {
			// One navigation view exists per tab. Single picks the tab whose items include an
			// element of the named skin item, and it throws if no tab matches or more than one
			// does.
			var views = ProgramSetup.All(form).OfType<SkinItemNavigationView>().Select(v => MVVMContext.FromControl(v).GetViewModel<SkinItemNavigationViewModel>());
			var tree = views.Single(vm => vm.Items.Any(x => x.SkinItem.SkinItemName == itemName));
			((ISupportServices)tree).ServiceContainer.RegisterService("SkinDialogService", dialogs);
			((ISupportServices)tree).ServiceContainer.RegisterService(new TestMessageBoxService(DialogResult.Yes));
			return tree;
		}
		static SkinElement Focus(SkinItemNavigationViewModel tree, string elementName) {
			return Focus(tree, CommonSkin(tree)[elementName]);
		}
		static SkinElement Focus(SkinItemNavigationViewModel tree, SkinElement element) {
			// The wrapper becomes both the focused item and the only selected one; it throws if
			// the element has no wrapper in this tree.
			var wrapper = tree.Items.First(x => x.Item == element);
			tree.Selection = new Selection(wrapper, new[] { wrapper }, false);
			return (SkinElement)wrapper.Item;
		}
		static Skin CommonSkin(SkinItemNavigationViewModel tree) {
			// The tree's parent is the tab's SkinItemViewModel, whose item holds the skin
			// container.
			return ((SkinItemViewModel)tree.ParentViewModel).Item.Container.CommonSkin;
		}
		static string[] Names(SkinItemNavigationViewModel tree) {
			// The names come in the common skin's element order, so membership checks see the live
			// skin rather than the tree.
			return CommonSkin(tree).GetElements().Cast<SkinElement>().Select(e => e.ElementName).ToArray();
		}
		static string FirstElementName(SkinItemNavigationViewModel tree) {
			// The first element stands for an element known to exist in every new project.
			return CommonSkin(tree).GetElements().Cast<SkinElement>().First().ElementName;
		}

		[Fact]
		public void PastedElementExistsInTheOtherSkinWithTheSourceValues() {
			// Paste asks for a name (PastedElement) and for target skins, and only Tree Two is
			// ticked.
			var dialogs = new Dialogs { Name = "PastedElement", SkinItems = new[] { "Tree Two" } };
			var tree = OpenTree(dialogs, "Tree One", "Tree Two");
			var source = Focus(tree, FirstElementName(tree));
			// The colour is set before the copy, so the copied element carries ARGB 255,9,8,7.
			source.Color.BackColor = System.Drawing.Color.FromArgb(255, 9, 8, 7);
			tree.CopyFocusedItem();
			tree.PasteItemToSkins();
			// Tree Two's tab is looked up afresh to read its common skin.
			var pasted = CommonSkin(Tree("Tree Two", dialogs))["PastedElement"];
			Assert.NotNull(pasted);
			Assert.Equal(source.Color.BackColor, pasted.Color.BackColor);
		}

		[Fact]
		public void CreateDuplicateAndRenameChangeTheSkinElements() {
			var dialogs = new Dialogs { Name = "MyPanel" };
			var tree = OpenTree(dialogs, "Tree One");
			string first = FirstElementName(tree);
			Focus(tree, first);
			tree.CreateNewElement();
			Assert.Contains("MyPanel", Names(tree));
			dialogs.Name = "MyCopy";
			// The first element is focused again, so the duplicate is made from it.
			Focus(tree, first);
			tree.DuplicateFocusedItem();
			Assert.Contains("MyCopy", Names(tree));
			// Rename gives the element a display name: the tree shows it, the skin keeps the element's own name.
			dialogs.Name = "MyRenamed";
			var copy = Focus(tree, "MyCopy");
			tree.RenameFocusedItem();
			Assert.Equal("MyRenamed", tree.Items.Single(x => x.Item == copy).Name);
			var settings = ServiceContainer.Default.GetService<ISkinEditorSettingService>();
			Assert.Equal("MyRenamed", settings.GetProperty(copy.GetPropertyKey(), SkinEditorSettingType.SkinElementDisplayName).Value);
			// Removed so the display name does not remain in the shared settings for later tests.
			settings.RemoveProperty(copy.GetPropertyKey(), SkinEditorSettingType.SkinElementDisplayName);
		}

		[Fact]
		public void UndoAfterPasteStyleRestoresTheValueAndRedoRepeatsIt() {
			var tree = OpenTree(new Dialogs { Name = "StyleTarget" }, "Tree One");
			var source = Focus(tree, FirstElementName(tree));
			tree.CreateNewElement();
			// Focus takes the element object here, since `source` is already known.
			Focus(tree, source);
			source.Color.BackColor = System.Drawing.Color.FromArgb(255, 1, 2, 3);
			tree.CopyFocusedItemStyle();
			var target = Focus(tree, "StyleTarget");
			// The target's colour before the paste, which undo must restore.
			var old = target.Color.BackColor;
			tree.PasteItemStyle();
			Assert.Equal(source.Color.BackColor, target.Color.BackColor);
			// Undo and Redo act on the selected item, which is still the target.
			tree.UndoSelectedItem();
			Assert.Equal(old, target.Color.BackColor);
			tree.RedoSelectedItem();
			Assert.Equal(source.Color.BackColor, target.Color.BackColor);
		}

		[Fact]
		public void ANewElementWithAStoredGroupShowsInThatGroupOfTheOtherOpenSkin() {
			var dialogs = new Dialogs { Name = "Grouped" };
			var tree = OpenTree(dialogs, "Tree One", "Tree Two");
			var other = Tree("Tree Two", dialogs);
			// A group kept in the settings for this element name, e.g. from an element of that name grouped earlier.
			var settings = ServiceContainer.Default.GetService<ISkinEditorSettingService>();
			// The key is built from the product and the name before any element of that name
			// exists.
			string key = SkinEditorSettingExtension.GetPropertyKey(SkinProductId.Common, "Grouped");
			settings.AddProperty(key, SkinEditorSettingType.SkinElementGroupName, "Stored");
			try {
				Focus(tree, FirstElementName(tree));
				// Creating the element in Tree One adds a hidden entry for it to Tree Two's tree.
				tree.CreateNewElement();
				var hidden = other.Items.Single(x => x.Item is SkinEditor.Common.HiddenSkinElement && ((SkinEditor.Common.HiddenSkinElement)x.Item).SourceElement.ElementName == "Grouped");
				// The hidden entry's ParentID leads to its group node.
				var group = other.Items.Single(x => x.ID == hidden.ParentID);
				Assert.Equal("Stored", group.Name);
			} finally {
				// Cleared in finally, so the group stays out of the settings even if an assertion
				// fails.
				settings.RemoveProperty(key, SkinEditorSettingType.SkinElementGroupName);
			}
		}

		[Fact]
		public void HideIsStoredInTheSettings() {
			var tree = OpenTree(new Dialogs(), "Tree One");
			var element = Focus(tree, FirstElementName(tree));
			// Hiding writes a setting for the element and drops it from the tree's items.
			tree.HideSelectedItems();
			var settings = ServiceContainer.Default.GetService<ISkinEditorSettingService>();
			Assert.NotNull(settings.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.HideSkinElement));
			Assert.DoesNotContain(tree.Items, x => x.Item == element);
			settings.RemoveProperty(element.GetPropertyKey(), SkinEditorSettingType.HideSkinElement);
		}

		[Fact]
		public void DeactivateRemovesTheElementFromTheSkin() {
			var tree = OpenTree(new Dialogs(), "Tree One");
			string name = FirstElementName(tree);
			Focus(tree, name);
			// Deactivating removes the element from the skin itself, not only from the tree.
			tree.DeactivateSelectedItems();
			Assert.DoesNotContain(name, Names(tree));
			// The template skin, loaded beside the project, still defines the element: it stays in the tree as a focused hidden entry.
			var hidden = tree.Items.Single(x => x.Item is SkinEditor.Common.HiddenSkinElement && ((SkinEditor.Common.HiddenSkinElement)x.Item).SourceElement.ElementName == name);
			Assert.Same(hidden, tree.Selection.FocusedItem);
		}

		[Fact]
		public void AGlyphPastedFromEachTargetsOwnElementSkipsATargetThatLacksIt() {
			// With UseTargetAsSource, each ticked skin pastes from its own element of the copied
			// name.
			var dialogs = new Dialogs { Name = "Solo", SkinItems = new[] { "Tree Two", "Tree Three" }, UseTargetAsSource = true };
			var tree = OpenTree(dialogs, "Tree One", "Tree Two", "Tree Three");
			var three = Tree("Tree Three", dialogs);
			string first = FirstElementName(tree);
			// "Solo" is in Tree One, where it is copied, and in Tree Three; Tree Two lacks it.
			Focus(tree, first);
			tree.CreateNewElement();
			Focus(three, first);
			// Solo is created in Tree Three's tab with Tree Three's own first element focused.
			three.CreateNewElement();
			Focus(tree, "Solo");
			tree.CopyFocusedItemGlyph();
			Focus(tree, first);
			// The glyph is pasted onto the first element of each ticked skin.
			tree.PasteItemGraphicsToSkins();
			var undo = ServiceContainer.Default.GetService<IUndoManager>();
			// The undo stack shows where the paste happened: nothing for Tree Two's element, an
			// entry for Tree Three's.
			Assert.False(undo.CanUndo(CommonSkin(Tree("Tree Two", dialogs))[first]));
			Assert.True(undo.CanUndo(CommonSkin(three)[first]));
		}

		[Fact]
		public void TreeOpensWhenTheTemplateSkinIsNotRegistered() {
			// Two items; the second has an element the first lacks, so the first tab's tree lists it as a hidden element.
			var project = new SkinProject { Location = location, Name = "Tree" };
			// Both items are created from the default skin with empty colours.
			project.LoadAndAddSkinItemItem(project.CreateSkinItem("Tree One", SkinManager.DefaultSkinName, System.Drawing.Color.Empty, System.Drawing.Color.Empty, false));
			var two = project.CreateSkinItem("Tree Two", SkinManager.DefaultSkinName, System.Drawing.Color.Empty, System.Drawing.Color.Empty, false);
			project.LoadAndAddSkinItemItem(two);
			var twoCommon = two.Container.CommonSkin;
			// ExtraPanel exists only in Tree Two's common skin.
			twoCommon.AddElement(new SkinElement(twoCommon, "ExtraPanel", new SkinBuilderElementInfo()));
			project.Save();
			string file = project.FileName;
			// The project is disposed before its file is rewritten by hand.
			project.Dispose();
			// The first item was made from a template skin this session has not registered (e.g. one imported in an earlier session).
			string text = System.IO.File.ReadAllText(file);
			// IndexOf finds the first TemplateName entry, taken as Tree One's. The trailing "<"
			// makes the whole value match, and a miss gives -1, which makes Substring throw.
			int at = text.IndexOf("<TemplateName>" + SkinManager.DefaultSkinName + "<");
			// Only that one entry is replaced with an unregistered template name; the rest of the
			// file is kept.
			System.IO.File.WriteAllText(file, text.Substring(0, at) + "<TemplateName>Retired Template<" + text.Substring(at + ("<TemplateName>" + SkinManager.DefaultSkinName + "<").Length));
			form = ProgramSetup.StartMainForm(file);
			var tree = Tree("Tree One", new Dialogs());
			Assert.Contains(tree.Items, x => x.Item is SkinEditor.Common.HiddenSkinElement && ((SkinEditor.Common.HiddenSkinElement)x.Item).SourceElement.ElementName == "ExtraPanel");
			// Choosing the product node and Activate: the template skin is unknown, so no hidden element counts as a template element.
			var product = tree.Items.First(x => x.Item == CommonSkin(tree));
			tree.Selection = new Selection(product, new[] { product }, false);
			tree.ActivateSelectedItems();
			// Activate adds no hidden element, since none is taken from an unknown template.
			Assert.DoesNotContain("ExtraPanel", Names(tree));
		}

		[Fact]
		public void GroupAndDragDropAreRepeatedInTheOtherOpenSkin() {
			var dialogs = new Dialogs { Name = "Grp" };
			var tree = OpenTree(dialogs, "Tree One", "Tree Two");
			var other = Tree("Tree Two", dialogs);
			var element = Focus(tree, FirstElementName(tree));
			// The group gets its name, Grp, from the name dialog; group nodes have a null Item.
			tree.GroupSelectedItems();
			Assert.Contains(other.Items, x => x.Item == null && x.Name == "Grp");
			// Dropped back on its product the element leaves the group, which goes away in both tabs.
			tree.DragDrop(new[] { tree.Items.Single(x => x.Item == element) }, tree.Items.Single(x => x.Item == element.Owner));
			Assert.DoesNotContain(other.Items, x => x.Item == null && x.Name == "Grp");
		}

		[Fact]
		public void FindEverythingFocusesTheElementWhoseNameMatches() {
			var tree = OpenTree(new Dialogs(), "Tree One");
			// The view model is created without a view, and its parent is set to the tab's
			// SkinItemViewModel.
			var find = ViewModelSource.Create(() => new FindEverythingViewModel());
			find.ParentViewModel = tree.ParentViewModel;
			string name = FirstElementName(tree);
			// AliasElements entries hold an element name as their Value.
			find.SelectedElement = find.AliasElements.First(x => x.Value == name);
			find.Navigate();
			Assert.Equal(name, (tree.Selection.FocusedItem.Item as SkinElement).ElementName);
		}

		[Fact]
		public void FindEverythingListsNothingForAnEmptyTextAndTheElementsWhoseNameMatches() {
			var tree = OpenTree(new Dialogs(), "Tree One");
			var find = ViewModelSource.Create(() => new FindEverythingViewModel());
			// SetParentViewModel is used here, since the view is bound to this view model.
			find.SetParentViewModel(tree.ParentViewModel);
			using(var view = new FindEverythingView()) {
				MVVMContext.FromControl(view).SetViewModel(typeof(FindEverythingViewModel), find);
				view.Show();
				ProgramSetup.Pump();
				var grid = ProgramSetup.All(view).OfType<DevExpress.XtraGrid.GridControl>().Single();
				// With an empty search text the result grid stays hidden.
				Assert.False(grid.Visible);
				string name = FirstElementName(tree);
				// Setting the search text and pumping messages applies the search to the grid.
				ProgramSetup.All(view).OfType<DevExpress.XtraEditors.SearchControl>().Single().Text = name;
				ProgramSetup.Pump();
				var rows = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
				// Each grid row is a SkinEditorSetting whose Value is an element name.
				var found = Enumerable.Range(0, rows.RowCount).Select(i => ((SkinEditorSetting)rows.GetRow(i)).Value).ToArray();
				Assert.True(grid.Visible);
				Assert.Contains(name, found);
				// Each listed value contains the search text, compared in lower case.
				Assert.All(found, x => Assert.Contains(name.ToLowerInvariant(), x.ToLowerInvariant()));
			}
		}
	}
}
