/*
 * A DevExpress POCO view model that lists the parent MainViewModel's projects, the items of the
 * selected project, and a checklist of all skin items marking which ones are open. Assigning the
 * parent rebuilds every list, and selecting a project copies its assembly settings into editable
 * fields. CreateAssembly and CreateResources save or generate output and then fill SnippetText in
 * C# or VB, as CodeSnippetLang selects; CopyCode puts that text on the clipboard. The inputs of
 * the last generation and snippetType are shared state: OnCodeSnippetLangChanged and CanCopyCode
 * depend on them. UpdateDocuments opens and closes editor documents to match the checklist.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SkinEditor.ViewModel
{
	public class ProjectManagerViewModel : ISupportParentViewModel
	{
		/// <summary>
		/// Arguments of the last assembly built, kept so OnCodeSnippetLangChanged can regenerate
		/// the assembly snippet when the language switches.
		/// </summary>
		private SkinAssemblyBuilderArgs skinAssemblyBuilderArgs;

		/// <summary>
		/// Resource skin name and output folder from the last CreateResources run, kept for the
		/// same regeneration of the resources snippet.
		/// </summary>
		private string skinName;

		private string skinResourcesPath;

		/// <summary>
		/// Kind of snippet produced last. It is reset to None on every project change, which
		/// disables CopyCode and makes a language switch do nothing.
		/// </summary>
		private SnipperType snippetType;

		protected IDialogService DialogService => this.GetService<IDialogService>("SkinDialogService");

		protected IFolderBrowserDialogService FolderBrowserDialogService => this.GetService<IFolderBrowserDialogService>();

		protected ISkinMessageBoxService MessageBoxService => this.GetService<ISkinMessageBoxService>();

		protected IUndoManager UndoManagerService => this.GetService<IUndoManager>();

		public virtual CodeSnippetLang CodeSnippetLang
		{
			get;
			set;
		}

		public virtual RichText SnippetText
		{
			get;
			set;
		}

		public virtual DefaultBoolean ShowSnippetTrigger
		{
			get;
			set;
		}

		public virtual int ActiveTab
		{
			get;
			set;
		}

		public virtual string AssemblyName
		{
			get;
			set;
		}

		public virtual int Build
		{
			get;
			set;
		}

		/// <summary>
		/// After a parent change this holds one entry per item of every project, checked when the
		/// main view model reports the item opened. UpdateDocuments reads it.
		/// </summary>
		public virtual BindingList<CheckedSkinItem> CheckedSkinItems
		{
			get;
			set;
		}

		public virtual string ClassName
		{
			get;
			set;
		}

		public virtual string ExtraNamespace
		{
			get;
			set;
		}

		public virtual string Location
		{
			get;
			set;
		}

		public virtual int Major
		{
			get;
			set;
		}

		public virtual int Minor
		{
			get;
			set;
		}

		public virtual object ParentViewModel
		{
			get;
			set;
		}

		public virtual BindingList<SkinProject> Projects
		{
			get;
			protected set;
		}

		public virtual bool RemoveSkinItemEnabled
		{
			get;
			set;
		}

		public virtual int Revision
		{
			get;
			set;
		}

		public virtual SkinProject SelectedProject
		{
			get;
			set;
		}

		public virtual SkinItem SelectedSkin
		{
			get;
			set;
		}

		public virtual BindingList<SkinItem> SelectedProjectItems
		{
			get;
			set;
		}

		public virtual int SelectedSkinItemIndex
		{
			get;
			set;
		}

		public ProjectManagerViewModel()
		{
			Version version = Version.Parse("20.2.6.0");
			Major = version.Major;
			Minor = version.Minor;
			Build = version.Build;
			Revision = version.Revision;
			CodeSnippetLang = CodeSnippetLang.CSharp;
		}

		/// <summary>
		/// Undoes UpdateProjectColorScheme after generation. A base color is reset to Color.Empty
		/// only in skins whose color table contains that option; other skins are left unchanged.
		/// </summary>
		private static void ClearProjectColorScheme(SkinProject prj)
		{
			foreach (SkinItem item in prj.Items)
			{
				foreach (Skin skin in item.Container.GetSkins())
				{
					if (skin.Colors.Contains(Skin.OptBaseColor))
					{
						skin.BaseColor = Color.Empty;
					}
					if (skin.Colors.Contains(Skin.OptBaseColor2))
					{
						skin.BaseColor2 = Color.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Writes the project and each of its items. It returns without saving if there is no
		/// MainViewModel parent or the parent has no view model for the project.
		/// </summary>
		private void Save(SkinProject project)
		{
			MainViewModel parentViewModel = this.GetParentViewModel<MainViewModel>();
			if (parentViewModel == null)
			{
				return;
			}
			SkinProjectViewModel projectViewModel;
			if (!parentViewModel.Projects.TryGetValue(project, out projectViewModel))
			{
				return;
			}
			// The project's watcher stops raising events while these files are written, so the
			// writes are not reported back as changes, and is turned on again afterwards.
			projectViewModel.FileSystemWatcher.EnableRaisingEvents = false;
			// The project file is rewritten only when one of the three assembly settings differs
			// from the edited fields; the items are saved in either case.
			if (AssemblyName != project.AssemblyName || project.ExtraNamespace != ExtraNamespace || project.ClassName != ClassName)
			{
				project.AssemblyName = AssemblyName;
				project.ExtraNamespace = ExtraNamespace;
				project.ClassName = ClassName;
				project.Save();
			}
			foreach (SkinItem item in project.Items)
			{
				UndoManagerService.Save(item);
			}
			projectViewModel.FileSystemWatcher.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Copies each item's mask colors onto its skins before generation. A skin takes a color
		/// when the mask is set or the skin already has the option, so an empty mask on such a skin
		/// writes Color.Empty.
		/// </summary>
		private static void UpdateProjectColorScheme(SkinProject prj)
		{
			foreach (SkinItem item in prj.Items)
			{
				foreach (Skin skin in item.Container.GetSkins())
				{
					if (!item.SkinMaskColor.IsEmpty || skin.Colors.Contains(Skin.OptBaseColor))
					{
						skin.BaseColor = item.SkinMaskColor;
					}
					if (!item.SkinMaskColor2.IsEmpty || skin.Colors.Contains(Skin.OptBaseColor2))
					{
						skin.BaseColor2 = item.SkinMaskColor2;
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the enabled state of the copy and generate commands after the state their Can
		/// methods read has changed.
		/// </summary>
		private void UpdateUI()
		{
			this.RaiseCanExecuteChanged((ProjectManagerViewModel x) => x.CopyCode());
			this.RaiseCanExecuteChanged((ProjectManagerViewModel x) => x.CreateAssembly());
			this.RaiseCanExecuteChanged((ProjectManagerViewModel x) => x.CreateResources());
		}

		/// <summary>
		/// Removal needs a selected project that holds at least two items, so a project's last item
		/// can't be removed. Without a selected project this returns false.
		/// </summary>
		protected bool CanRemoveSkinItem()
		{
			return MayBe.Get<SkinItemCollection, bool>(MayBe.Get<SkinProject, SkinItemCollection>(SelectedProject, (SkinProject x) => x.Items, null), (SkinItemCollection x) => x.Count > 1, false);
		}

		/// <summary>
		/// POCO hook that runs when ParentViewModel is set. It builds every list from scratch and
		/// clears the last snippet inputs, so nothing from an earlier parent remains.
		/// </summary>
		protected void OnParentViewModelChanged()
		{
			MainViewModel parentViewModel = this.GetParentViewModel<MainViewModel>();
			if (parentViewModel == null)
			{
				return;
			}
			Projects = new BindingList<SkinProject>();
			CheckedSkinItems = new BindingList<CheckedSkinItem>();
			SelectedProjectItems = new BindingList<SkinItem>();
			SnippetText = new RichText();
			skinAssemblyBuilderArgs = null;
			skinName = null;
			skinResourcesPath = null;
			ShowSnippetTrigger = DefaultBoolean.Default;
			foreach (SkinProject project in parentViewModel.Projects.Keys)
			{
				Projects.Add(project);
			}
			// Fills SelectedProjectItems and the settings fields if a project is already selected.
			// It has to run after the lists above have been created.
			OnSelectedProjectChanged();
			CheckedSkinItems.Clear();
			foreach (SkinProject project in Projects)
			{
				foreach (SkinItem skinItem in project.Items)
				{
					bool isChecked = parentViewModel.IsSkinOpened(skinItem);
					CheckedSkinItems.Add(new CheckedSkinItem(skinItem, isChecked));
				}
			}
			this.RaisePropertyChanged((ProjectManagerViewModel x) => x.CheckedSkinItems);
		}

		/// <summary>
		/// Hook for SelectedProject changes, also called directly after a removal or a rename to
		/// refill the item list. It loads the location and assembly settings, hides the snippet and
		/// resets snippetType, so copying stays disabled until the next generation.
		/// </summary>
		protected void OnSelectedProjectChanged()
		{
			if (SelectedProject != null)
			{
				Location = SelectedProject.Location;
				SelectedProjectItems.Clear();
				foreach (SkinItem item in SelectedProject.Items)
				{
					SelectedProjectItems.Add(item);
				}
				// The refilled list shows the skin at SelectedSkinItemIndex as selected again.
				this.RaisePropertyChanged((ProjectManagerViewModel x) => x.SelectedSkinItemIndex);
				this.RaiseCanExecuteChanged((ProjectManagerViewModel x) => x.RemoveSkinItem());
				RemoveSkinItemEnabled = CanRemoveSkinItem();
				AssemblyName = SelectedProject.AssemblyName;
				ClassName = SelectedProject.ClassName;
				ExtraNamespace = SelectedProject.ExtraNamespace;
				ShowSnippetTrigger = DefaultBoolean.False;
				snippetType = SnipperType.None;
				UpdateUI();
			}
		}

		protected void OnSelectedSkinChanged()
		{
			ShowSnippetTrigger = DefaultBoolean.False;
		}

		/// <summary>
		/// Rebuilds the RTF of the last snippet in the chosen language; any value other than CSharp
		/// produces the VB text. It is called by the POCO hook, and directly when the language is
		/// already CSharp.
		/// </summary>
		protected void OnCodeSnippetLangChanged()
		{
			switch (snippetType)
			{
			case SnipperType.Assembly:
				SnippetText.RtfText = ((CodeSnippetLang != CodeSnippetLang.CSharp) ? ExportRTFHelper.GenerateAssemblyTextVB(skinAssemblyBuilderArgs) : ExportRTFHelper.GenerateAssemblyTextCS(skinAssemblyBuilderArgs));
				this.RaisePropertyChanged((ProjectManagerViewModel x) => x.SnippetText);
				break;
			case SnipperType.Resources:
				SnippetText.RtfText = ((CodeSnippetLang != CodeSnippetLang.CSharp) ? ExportRTFHelper.GenerateResourceTextVB(skinName, skinResourcesPath) : ExportRTFHelper.GenerateResourceTextCS(skinName, skinResourcesPath));
				this.RaisePropertyChanged((ProjectManagerViewModel x) => x.SnippetText);
				break;
			case SnipperType.None:
				break;
			}
		}

		protected bool CanCopyCode()
		{
			return snippetType != SnipperType.None;
		}

		protected bool CanCreateAssembly()
		{
			return MayBe.Get<SkinProject, bool>(SelectedProject, (SkinProject x) => !x.IsEmpty, false);
		}

		/// <summary>
		/// Resources need at least one project and a selected project that is not empty; an
		/// assembly needs only the second condition.
		/// </summary>
		protected bool CanCreateResources()
		{
			if (Projects.Count <= 0)
			{
				return false;
			}
			return MayBe.Get<SkinProject, bool>(SelectedProject, (SkinProject x) => !x.IsEmpty, false);
		}

		/// <summary>
		/// Copies the snippet's plain Text without its first three lines.
		/// </summary>
		public virtual void CopyCode()
		{
			Clipboard.Clear();
			int linesToSkip = 3;
			// TakeWhile counts the characters up to the third newline, leaving that newline out,
			// and the +1 steps past it. For "a\nb\nc\nd" the count is 5 and the start is 6, so "d"
			// is copied. With fewer than three newlines the start lies past the end and Substring
			// throws.
			int startIndex = SnippetText.Text.TakeWhile((char c) => (linesToSkip -= ((c == '\n') ? 1 : 0)) > 0).Count() + 1;
			Clipboard.SetText(SnippetText.Text.Substring(startIndex));
			UpdateUI();
		}

		/// <summary>
		/// Saves the project, applies the mask colors, builds the assembly and, if generation
		/// reports success, shows the C# snippet.
		/// </summary>
		public virtual void CreateAssembly()
		{
			Save(SelectedProject);
			UpdateProjectColorScheme(SelectedProject);
			skinAssemblyBuilderArgs = new SkinAssemblyBuilderArgs(SelectedProject.AssemblyName, SelectedProject.ClassName, SelectedProject.ExtraNamespace, SelectedProject.Name, new Version(Major, Minor, Build, Revision).ToString());
			SkinAssemblyBuilder skinAssemblyBuilder = new SkinBlobAssemblyBuilder(skinAssemblyBuilderArgs);
			bool generated = false;
			// The current DPI factor is saved so generation runs at scale 1, and the finally block
			// restores it even if Generate throws.
			float dpiScaleFactor = SkinEditorDpiProvider.Default.DpiScaleFactor;
			try
			{
				SkinEditorDpiProvider.Default.DpiScaleFactor = 1f;
				generated = skinAssemblyBuilder.Generate(SelectedProject);
				// Runs whenever Generate does not throw, whatever it returns. After an exception
				// the mask colors stay on the skins.
				ClearProjectColorScheme(SelectedProject);
			}
			catch (Exception ex)
			{
				// A failure is shown in a message box and not rethrown. generated stays false, so
				// no snippet appears.
				MessageBoxService.Show(ex.ToString());
			}
			finally
			{
				SkinEditorDpiProvider.Default.DpiScaleFactor = dpiScaleFactor;
			}
			if (generated)
			{
				ShowSnippetTrigger = DefaultBoolean.True;
				snippetType = SnipperType.Assembly;
				// Setting the language to CSharp runs OnCodeSnippetLangChanged through the POCO
				// hook. If it is already CSharp no change is raised, so the method is called
				// directly. Either way the snippet starts in C#.
				if (CodeSnippetLang != CodeSnippetLang.CSharp)
				{
					CodeSnippetLang = CodeSnippetLang.CSharp;
				}
				else
				{
					OnCodeSnippetLangChanged();
				}
				UpdateUI();
			}
		}

		/// <summary>
		/// Resources are generated only if a folder is confirmed in the dialog; the command states
		/// are refreshed in both cases.
		/// </summary>
		public virtual void CreateResources()
		{
			if (FolderBrowserDialogService.ShowDialog())
			{
				new SkinBlobResourcesBuilder(FolderBrowserDialogService.ResultPath).Generate(SelectedProject);
				// The snippet name comes from the selected skin, which may not be in the project
				// that was built.
				skinName = SkinBaseBuilder.GetResourceSkinName(SelectedSkin.SkinItemName);
				skinResourcesPath = FolderBrowserDialogService.ResultPath;
				snippetType = SnipperType.Resources;
				ShowSnippetTrigger = DefaultBoolean.True;
				if (CodeSnippetLang != CodeSnippetLang.CSharp)
				{
					CodeSnippetLang = CodeSnippetLang.CSharp;
				}
				else
				{
					OnCodeSnippetLangChanged();
				}
			}
			UpdateUI();
		}

		public virtual void HideSnippet()
		{
			ShowSnippetTrigger = DefaultBoolean.False;
		}

		public virtual void RemoveSkinItem()
		{
			// Any missing selection, or an answer other than Yes, ends the method with nothing
			// changed.
			if (SelectedProject == null || SelectedSkin == null || DevExpress.Mvvm.ServiceContainer.Default.GetService<ISkinMessageBoxService>().Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRemoveSkinConfirmation), SelectedSkin.SkinItemName), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Delete), SkinEditorLocalizer.GetString(SkinEditorStringId.Cancel), null, false) != DialogResult.Yes)
			{
				return;
			}
			MainViewModel parent = this.GetParentViewModel<MainViewModel>();
			if (parent == null)
			{
				return;
			}
			SkinProjectViewModel projectViewModel;
			if (!parent.Projects.TryGetValue(SelectedProject, out projectViewModel))
			{
				return;
			}
			// Closes at most one document: the first whose view model edits the selected skin. Its
			// entry is removed from the parent's item-to-view-model map first.
			foreach (IDocument document in projectViewModel.DocumentManagerService.Documents)
			{
				SkinItemViewModel skinItemViewModel = document.Content as SkinItemViewModel;
				if (skinItemViewModel.Item == SelectedSkin)
				{
					MayBe.Do(parent.SkinItemViewModelCollection.FirstOrDefault((KeyValuePair<SkinItem, SkinItemViewModel> entry) => entry.Value == skinItemViewModel), delegate(KeyValuePair<SkinItem, SkinItemViewModel> entry)
					{
						parent.SkinItemViewModelCollection.Remove(entry.Key);
					});
					document.DestroyOnClose = true;
					document.Close(force: true);
					break;
				}
			}
			// Removes only the first entry that is the same object as SelectedSkin.
			for (int i = 0; i < SelectedProject.Items.Count; i++)
			{
				if (SelectedProject.Items[i] == SelectedSkin)
				{
					SelectedProject.Items.RemoveAt(i);
					break;
				}
			}
			// The checklist is rebuilt from the selected project's items alone.
			CheckedSkinItems.Clear();
			foreach (SkinItem item in SelectedProject.Items)
			{
				bool isChecked = parent.IsSkinOpened(item);
				CheckedSkinItems.Add(new CheckedSkinItem(item, isChecked));
			}
			parent.Save(SelectedProject, projectViewModel);
			// The index is taken before the refill. Removing row 3 selects row 2, and rows 0 and 1
			// both lead to row 0.
			int previousIndex = SelectedSkinItemIndex - 1;
			// The list is refilled before the index is assigned, so the index points into the new
			// list.
			OnSelectedProjectChanged();
			SelectedSkinItemIndex = ((previousIndex <= 0) ? 0 : previousIndex);
		}

		public virtual void RenameSkinItem()
		{
			if (SelectedProject == null || SelectedSkin == null)
			{
				return;
			}
			object[] dialogParameters = RenameViewModel.GetDialogParameters(SelectedSkin.SkinItemName, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogSkinNameNullValueText), null, textBoxCaptionVisible: false, SkinEditorLocalizer.GetString(SkinEditorStringId.Rename));
			if (DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogSkinName), "RenameEditor", dialogParameters, this) == MessageResult.OK)
			{
				// dialogParameters[0] holds the edited name because RenameViewModel writes Name
				// back into the shared array. The message uses SelectedSkin as its token, so it
				// reaches only receivers registered for that item.
				Messenger.Default.Send(new RenameSkinItemInfo(dialogParameters[0] as string), SelectedSkin);
			}
			// The list is refilled whether or not the dialog was confirmed, and the old row index
			// is restored.
			int selectedSkinItemIndex = SelectedSkinItemIndex;
			OnSelectedProjectChanged();
			SelectedSkinItemIndex = selectedSkinItemIndex;
		}

		/// <summary>
		/// Makes open documents match the checklist: checked items without a document are loaded
		/// and shown, and unchecked items are closed. Does nothing if the checklist or the
		/// MainViewModel parent is missing.
		/// </summary>
		public void UpdateDocuments()
		{
			if (CheckedSkinItems != null)
			{
				MainViewModel mainViewModel = this.GetParentViewModel<MainViewModel>();
				if (mainViewModel != null)
				{
					List<IGrouping<SkinProject, CheckedSkinItem>> projectGroups = CheckedSkinItems.GroupBy((CheckedSkinItem x) => x.SkinProject).ToList();
					SkinProjectViewModel projectViewModel = null;
					DialogResult dialogResult = DialogResult.None;
					List<SkinItem> itemsToOpen = new List<SkinItem>();
					List<SkinItem> itemsToClose = new List<SkinItem>();
					foreach (IGrouping<SkinProject, CheckedSkinItem> projectGroup in projectGroups)
					{
						// A group whose project has no view model in the parent is skipped
						// entirely.
						if (mainViewModel.Projects.TryGetValue(projectGroup.Key, out projectViewModel))
						{
							foreach (CheckedSkinItem checkedItem in projectGroup.Where((CheckedSkinItem x) => x.Checked))
							{
								IDocument document = projectViewModel.DocumentManagerService.Documents.FirstOrDefault((IDocument x) => (x.Content as SkinItemViewModel).Item == checkedItem.SkinItem);
								if (document == null)
								{
									itemsToOpen.Add(checkedItem.SkinItem);
								}
							}
							foreach (CheckedSkinItem uncheckedItem in from x in projectGroup
								where !x.Checked
								select x)
							{
								// The save question is asked at most once, at the first unchecked
								// item with unsaved changes, and its answer applies to every item
								// closed below. If no unchecked item has changes, dialogResult
								// stays None and nothing is saved.
								if (dialogResult == DialogResult.None && UndoManagerService.HasChanged(uncheckedItem.SkinItem))
								{
									dialogResult = MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxSaveChanges), "projects"), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No), SkinEditorLocalizer.GetString(SkinEditorStringId.Cancel), false);
								}
								// Unchecked items are queued even when they have no open document;
								// the close loop then finds no document for them and skips them.
								itemsToClose.Add(uncheckedItem.SkinItem);
							}
						}
					}
					foreach (IGrouping<SkinProject, SkinItem> openGroup in from x in itemsToOpen
						group x by x.Project)
					{
						if (!mainViewModel.Projects.TryGetValue(openGroup.Key, out projectViewModel))
						{
							continue;
						}
						foreach (SkinItem skinItem in openGroup)
						{
							// Each item is loaded from its project's skin location before its
							// document is shown.
							skinItem.Load(openGroup.Key.SkinLocation);
							projectViewModel.ShowSkinItem(skinItem, showDocument: true);
						}
					}
					foreach (IGrouping<SkinProject, SkinItem> closeGroup in from x in itemsToClose
						group x by x.Project)
					{
						if (!mainViewModel.Projects.TryGetValue(closeGroup.Key, out projectViewModel))
						{
							continue;
						}
						foreach (SkinItem skinItem in closeGroup)
						{
							IDocument document = projectViewModel.DocumentManagerService.Documents.FirstOrDefault((IDocument x) => (x.Content as SkinItemViewModel).Item == skinItem);
							// After a Yes, each document's view model saves before closing. After
							// No or Cancel, or when no question was asked, the document still goes
							// to CloseCore with force false.
							if (dialogResult == DialogResult.Yes && document != null)
							{
								MayBe.Do(document.Content as SkinItemViewModel, delegate(SkinItemViewModel x)
								{
									x.Save();
								});
							}
							MayBe.Do(document, delegate(IDocument x)
							{
								mainViewModel.CloseCore(x, force: false);
							});
						}
					}
					// A Yes also saves every project in the checklist through Save, not only the
					// projects whose items were closed.
					if (dialogResult == DialogResult.Yes)
					{
						foreach (IGrouping<SkinProject, CheckedSkinItem> projectGroup in projectGroups)
						{
							Save(projectGroup.Key);
						}
					}
				}
			}
		}
	}
}
