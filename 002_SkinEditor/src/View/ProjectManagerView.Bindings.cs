/*
 * Connects the project manager control to its view model once, on the first load outside design
 * mode. OnLoad binds the project and skin lists, the build settings and the version editors to
 * view-model properties. It maps buttons and the list's context buttons to commands, and pushes UI
 * events (selection changes, rich text edits, language label clicks) back into the view model.
 * Triggers then react to view-model changes by refreshing the rich text box, the snippet display
 * and the language labels. Last, it selects the first project, so the new bindings see that
 * selection.
 */
using DevExpress.Utils;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;
using System;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using SkinEditor.Common;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraBars.Navigation;

namespace SkinEditor.View
{
	public partial class ProjectManagerView : XtraUserControl, ISupportDialogParameters
	{
		protected override void OnLoad(EventArgs e)
		{
            base.OnLoad(e);
            // Guards against registering every binding, command and trigger a second time, which
            // would make each event fire its command twice.
            if (isInitialized)
                return;
            if (mvvmContext1.IsDesignMode)
                return;
            layoutControl4.AutoSize = true;
            isInitialized = true;
            var palette = SvgPaletteHelper.GetSvgPalette(LookAndFeel, DevExpress.Utils.Drawing.ObjectState.Normal);
            var contextButtons = lbProjectSkins.ContextButtons;
            // Context buttons are picked by position: index 0 deletes and index 1 renames, so
            // reordering them in the designer swaps their commands.
            var deleteContextButton = contextButtons[0];
            var renameContextButton = contextButtons[1];

            var fluentAPI = this.mvvmContext1.OfType<ProjectManagerViewModel>();
			// Combo items are matched to projects by description equal to the project name; each
			// new project becomes an item with its name as description and the project itself as
			// value.
			fluentAPI.SetItemsSourceBinding(cbProjects.Properties, cb => cb.Items, x => x.Projects, (cb, x) => cb.Description == x.Name, x => new ImageComboBoxItem(x.Name, x));

			fluentAPI.SetItemsSourceBinding(lbProjectSkins, cb => cb.Items, x => x.SelectedProjectItems, (cb, x) => cb.Description == x.SkinItemName, x => new ImageListBoxItem(x, x.SkinItemName));
            fluentAPI.SetBinding(gcLoadedSkins, x => x.DataSource, x => x.CheckedSkinItems);

            fluentAPI.SetBinding(this.tabPane1, x => x.SelectedPageIndex, x => x.ActiveTab);
            fluentAPI.SetBinding(teLocation, x => x.Text, x => x.Location);
			fluentAPI.SetBinding(teAssembly, x => x.Text, x => x.AssemblyName);
			fluentAPI.SetBinding(teExtraNamespace, x => x.Text, x => x.ExtraNamespace);
			fluentAPI.SetBinding(teClassName, x => x.Text, x => x.ClassName);

			fluentAPI.SetBinding(seMajor, x => x.Text, x => x.Major);
			fluentAPI.SetBinding(seMinor, x => x.Text, x => x.Minor);
			fluentAPI.SetBinding(seBuild, x => x.Text, x => x.Build);
			fluentAPI.SetBinding(seRevision, x => x.Text, x => x.Revision);

            // The delete button's Enabled state follows RemoveSkinItemEnabled; the rename button
            // has no such binding.
            fluentAPI.SetBinding(deleteContextButton, x => x.Enabled, x => x.RemoveSkinItemEnabled);

            fluentAPI.BindCommand(btnOKDialog, x => x.UpdateDocuments());
			fluentAPI.BindCommand(btnCreateResources, x => x.CreateResources());
			fluentAPI.BindCommand(btnCreateAssembly, x => x.CreateAssembly());
			fluentAPI.BindCommand(btnCopyCode, x => x.CopyCode());

            fluentAPI.EventToCommand<EventArgs>(renameContextButton, nameof(ContextItem.Click), x => x.RenameSkinItem());
            fluentAPI.EventToCommand<EventArgs>(deleteContextButton, nameof(ContextItem.Click), x => x.RemoveSkinItem());
            fluentAPI.EventToCommand<EventArgs>(sbBack, nameof(SkinSimpleButton.Click), x => x.HideSnippet());

            // Each edit in the rich text box is turned into a snippet value by GetRichText and
            // written to SnippetText.
            fluentAPI.WithEvent<RichTextBox, EventArgs>(richTextBox1, nameof(RichTextBox.TextChanged))
                .SetBinding(x => x.SnippetText, GetRichText);
            // The snippet the view model builds is shown in the rich text box; its plain text (for Copy Code) is read back at once,
            // as setting Rtf does not raise TextChanged on every platform.
            fluentAPI.SetTrigger(x => x.SnippetText, text => {
                // Skipping when the box already holds this RTF avoids assigning it again, which
                // would raise TextChanged and feed the same value back through the binding above.
                if(text == null || text.RtfText == null || text.RtfText == richTextBox1.Rtf) return;
                richTextBox1.Rtf = text.RtfText;
                text.Text = richTextBox1.Text;
            });

            fluentAPI.WithEvent<ImageComboBoxEdit, EventArgs>(cbProjects, nameof(ImageComboBoxEdit.SelectedValueChanged))
                .SetBinding(x => x.SelectedProject, GetSelectedProject);

            fluentAPI.WithEvent<ImageListBoxControl, EventArgs>(lbProjectSkins, nameof(ImageListBoxControl.SelectedValueChanged))
                .SetBinding(x => x.SelectedSkin, GetSelectedSkinItem);

            // Two-way index binding; SetSelectedSkinIndex applies view-model changes to the list
            // instead of a plain property set.
            fluentAPI.SetBinding(lbProjectSkins, x => x.SelectedIndex, x => x.SelectedSkinItemIndex, null, SetSelectedSkinIndex);
            
            // Each language label click writes a fixed language; the trigger at the end updates
            // the labels to match.
            fluentAPI.WithEvent<EventArgs>(labelCSharp, nameof(labelCSharp.Click))
                .SetBinding(x => x.CodeSnippetLang, args => CodeSnippetLang.CSharp);

            fluentAPI.WithEvent<EventArgs>(labelVB, nameof(labelVB.Click))
                .SetBinding(x => x.CodeSnippetLang, args => CodeSnippetLang.VB);

            fluentAPI.SetTrigger(x => x.ShowSnippetTrigger, OnShowSnippetChanged);
            fluentAPI.SetTrigger(x => x.CodeSnippetLang, UpdateSnippetLangLabels);

            // Set after all bindings exist, so the resulting SelectedValueChanged event reaches
            // SelectedProject.
            cbProjects.SelectedIndex = 0;
            this.tabPane1.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.True;
        }
	}
}
