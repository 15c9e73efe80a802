using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors;
using SkinEditor.Model;
using SkinEditor.View;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;
using Xunit;

namespace SkinEditor.Tests {
	// The preview options, hit-test navigation and reopen of a skin tab in a started MainForm.
	public class PreviewOptionsTests : ProgramTest {
		MainForm form;

		public override void Dispose() {
			ProgramSetup.Close(form);
			base.Dispose();
		}

		SkinItemViewModel Start(params string[] args) {
			form = ProgramSetup.StartMainForm(args);
			return ProgramSetup.Find<SkinItemView>(form).ViewModel;
		}
		SkinItemNavigationViewModel Tree() {
			return MVVMContext.FromControl(ProgramSetup.Find<SkinItemNavigationView>(form)).GetViewModel<SkinItemNavigationViewModel>();
		}
		static string FocusedName(SkinItemNavigationViewModel tree) {
			return ((SkinElement)tree.Selection.FocusedItem.Item).ElementName;
		}
		// The arguments of the process started with the project file, from that file on, read from its command line; the process is then ended.
		static string[] StartedArguments(string file) {
			for(var watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 5000; Thread.Sleep(10))
				foreach(string folder in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit))) {
					string[] args;
					try { args = File.ReadAllText(Path.Combine(folder, "cmdline")).Split('\0'); } catch(IOException) { continue; }
					int index = Array.IndexOf(args, file);
					if(index < 1) continue;
					try { Process.GetProcessById(int.Parse(Path.GetFileName(folder))).Kill(); } catch(Exception) { }
					// Each argument ends with a zero.
					return args.Take(args.Length - 1).Skip(index).ToArray();
				}
			return null;
		}

		[Fact]
		public void ReopenStartsTheEditorWithArgumentsThatRestoreTheFocusedElement() {
			string file = ProgramSetup.CreateProject(location, "Reopened", "Reopened One");
			var item = Start(file);
			var tree = Tree();
			var button = tree.Items.First(x => x.Item is SkinElement e && e.ElementName == "Button" && x.ProductID == SkinProductId.Common.ToString());
			tree.Selection = new Selection(button, new[] { button }, false);
			// Three groups expanded, as the tree reports a user's expansion.
			tree.ExpandedItems = tree.Items.Where(x => x.IsRootGroupWrapper && new[] { "Common", "Editors", "Bars" }.Contains(x.Name)).ToList();
			// The test runner's copy of the program has the library in another folder, where the started one looks too.
			Environment.SetEnvironmentVariable("MONO_PATH", Path.GetDirectoryName(typeof(SkinManager).Assembly.Location));
			// Reopen asks first, and ends this editor (closing the form).
			ProgramSetup.Answering(DialogResult.Yes, () => item.Reopen());
			string[] args = StartedArguments(file);
			Environment.SetEnvironmentVariable("MONO_PATH", null);

			Assert.Equal(6, args.Length);
			Start(args);
			Assert.Equal("Button", FocusedName(Tree()));
			Assert.Equal(SkinProductId.Common.ToString(), Tree().Selection.FocusedItem.ProductID);
			// Every group of the expansion argument is expanded in the tree, not only the focused element's path.
			var expanded = ProgramSetup.Find<SkinAccordionControl>(form).ExpandedElements.Select(x => ((ItemNavigationWrapper)x.Tag).GetItemPath());
			Assert.Equal(3, args[3].Split('|').Length);
			Assert.All(args[3].Split('|'), path => Assert.Contains(path, expanded));
		}

		// The hit-test dialog answered as a user who clicks the element of the given name.
		class HitTestDialog : IDialogService, IDocumentOwner {
			readonly string elementName;
			public HitTestDialog(string elementName) { this.elementName = elementName; }
			public MessageResult ShowDialog(MessageButton buttons, string title, string documentType, object viewModel, object parameter, object parentViewModel) {
				var hitTest = (HitTestNavigationViewModel)viewModel;
				hitTest.DocumentOwner = this;
				hitTest.SelectedElement = hitTest.Elements.First(x => x.ElementName == elementName);
				hitTest.Navigate();
				return MessageResult.OK;
			}
			public void Close(IDocumentContent documentContent, bool force) { }
		}

		// A Common element under the mouse, as the control library's hit-test filter fills it in.
		static SkinHitTestInfo Hit(string elementName) {
			var hit = new SkinHitTestInfo();
			typeof(SkinHitTestInfo).GetProperty(nameof(hit.ElementName)).SetValue(hit, elementName);
			typeof(SkinHitTestInfo).GetProperty(nameof(hit.ProductId)).SetValue(hit, SkinProductId.Common);
			return hit;
		}

		[Fact]
		public void APickedHitTestElementIsFocusedInTheTree() {
			var item = Start(ProgramSetup.CreateProject(location, "Hit", "Hit One"));
			((ISupportServices)form.mvvmContext1.GetViewModel<MainViewModel>()).ServiceContainer.RegisterService("SkinDialogService", new HitTestDialog("Form"));
			// The elements under the mouse, as the hit-test filter reports them.
			item.ProjectModel.UpdateHitTestElements(new List<SkinHitTestInfo> { Hit("Button"), Hit("Form") });
			ProgramSetup.Pump();

			Assert.Equal("Form", FocusedName(Tree()));
		}

		[Fact]
		public void TouchUIAndCompactUISetTheApplicationModesAndExcludeEachOther() {
			var project = Start(ProgramSetup.CreateProject(location, "Touch", "Touch One")).ProjectModel;
			project.TouchUI = true;
			Assert.Equal(TouchUIMode.True, WindowsFormsSettings.TouchUIMode);
			project.CompactUI = true;
			Assert.False(project.TouchUI);
			Assert.Equal(TouchUIMode.False, WindowsFormsSettings.TouchUIMode);
			Assert.Equal(DefaultBoolean.True, WindowsFormsSettings.CompactUIMode);
			project.CompactUI = false;
		}
	}
}
