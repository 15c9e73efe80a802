/*
 * Runs the start dialog: the user creates a new skin project or opens a recent one, and the loaded
 * project is handed to a new MainForm. Opening goes through OpenMainForm, which records the file
 * with the MRU service and compares the project's skin count with BigProjectSkinItemsCount. Small
 * projects load at once in OpenSmallProject. Big ones keep the dialog open: OpenBigProject starts
 * a transition, firstTransition loads the project and reveals a skin filter, and
 * secondTransitionEnd wires the Apply button that opens MainForm with only the filtered skin
 * items. FileName, skinProjectInplace and skinProjectView carry state between those steps.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Behaviors.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.View;
using SkinEditor.ViewModel;
using DevExpress.Mvvm.POCO;
namespace SkinEditor
{
    public partial class StartForm : DialogForm
    {

        /// <summary>
        /// Path of the big project, stored in OpenMainForm and read later in firstTransition.
        /// </summary>
        string FileName;

        /// <summary>
        /// Big-project model and view model, created in firstTransition and handed to MainForm when
        /// Apply is clicked.
        /// </summary>
        SkinProject skinProjectInplace;
        SkinProjectViewModel skinProjectView;

        /// <summary>
        /// Set by OpenSmallProject or by the Apply handler before the dialog closes.
        /// </summary>
        public MainForm mainForm;

        public StartForm()
            : base()
        {
            CaptionPadding = new System.Windows.Forms.Padding(12,12,12,5);

            InitializeComponent();

            // This is how you can persist the form metrics (size and state).


            behaviorManager1.Attach<PersistenceBehavior>(this, (behavior) =>
            {
                // Window metrics are saved to and restored from a file at
                // StartFormPersistenceFullPath; child layouts are not stored.
                behavior.Properties.Storage = Storage.File;
                behavior.Properties.StoreChildLayouts = DefaultBoolean.False;
                behavior.Properties.Path = FileSaveHelper.StartFormPersistenceFullPath;
            });



            this.Size = DefaultDialogParameters.DefaultNotSizableFormSize;

            // Page 0 is selected here, and OnLoad switches to page 1 with animation turned off.
            projectDialogView1.tabPane1.SelectedPageIndex = 0;




            projectDialogView1.newSkinProjectView1.createProjectSimpleButton.Click += OnCreateProjectSimpleButtonClick;

            projectDialogView1.recentProjectView1.OpenSkinProject += OnOpenSkinProject;

            this.MinimumSize = new Size(350, 500);


        }
        
        /// <summary>
        /// Loads the big project after OpenBigProject's transition ends, then animates the skin
        /// filter into view. The handler unsubscribes itself first, so it runs once per
        /// OpenBigProject.
        /// </summary>
        void firstTransition(DevExpress.Utils.Animation.ITransition transition, EventArgs e)
        {
            projectDialogView1.recentProjectView1.transitionManager1.AfterTransitionEnds -= firstTransition;

            SkinSplashScreenManager.ShowGridWaitForm();

            // BeginInvoke queues the load to run on the UI thread after this event handler
            // returns.
            BeginInvoke(new Action(

             () => 
             
            {
                skinProjectView = ViewModelSource.Create<SkinProjectViewModel>();
                skinProjectInplace = SkinProject.LoadProject(FileName, true);


                // When the load fails, the wait form is closed, the dialog closes and the failure
                // message is shown.
                if (skinProjectInplace == null)
                {
                    DevExpress.XtraSplashScreen.SplashScreenManager.CloseDefaultWaitForm();
                    this.Close();
                    SkinProject.ShowLoadProjectFailedMessage(FileName);
                    return;
                }


                skinProjectView.Project = skinProjectInplace;

                // The filter view gets skinProjectView as its parent view model, so it can work
                // with the loaded project.
                DevExpress.Utils.MVVM.MVVMContext.SetParentViewModel(projectDialogView1.recentProjectView1.filterSkinItemCollectionView1,
                    skinProjectView);

                // Subscribed before StartTransition so the Apply wiring follows this transition.
                projectDialogView1.recentProjectView1.transitionManager1.AfterTransitionEnds += secondTransitionEnd;

                projectDialogView1.recentProjectView1.transitionManager1.StartTransition(projectDialogView1.recentProjectView1);

                // The placeholder is swapped for the result item between StartTransition and
                // EndTransition, so the change is animated.
                projectDialogView1.recentProjectView1.fakeLCI.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                projectDialogView1.recentProjectView1.resultLCI.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                projectDialogView1.recentProjectView1.transitionManager1.EndTransition();
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseDefaultWaitForm();
            }
                
                
                
                ));
            
            


        }

        void OnCreateProjectSimpleButtonClick(object sender, EventArgs e)
        {
            // The button does nothing if the new-project view has no view model.
            var newSkinProjectViewModel = projectDialogView1.newSkinProjectView1.mvvmContext1.GetViewModel<NewSkinProjectViewModel>();
            if (newSkinProjectViewModel == null)
                return;

            SkinSplashScreenManager.ShowSkinWaitImage("LOADING");

             DialogResult = DialogResult.OK;

            // The project is saved and its file name kept, then the in-memory instance is disposed
            // and cleared, so OpenMainForm loads it again from disk.
            newSkinProjectViewModel.UpdateProject();
            newSkinProjectViewModel.Project.Save();
            var nameOfTheNewProject = newSkinProjectViewModel.Project.FileName;
            newSkinProjectViewModel.Project.Dispose();
            newSkinProjectViewModel.Project = null;

            // Passing false skips the size check, so a newly created project always takes the
            // small-project path.
            OpenMainForm(nameOfTheNewProject,false);

            SkinSplashScreenManager.CloseSkinWaitImage();




        }

        void OnOpenSkinProject(object sender, OpenSkinItemEventArgs e)
        {

            // Under Mono a modal form closes as soon as DialogResult is set, even if it is reset
            // later, so a big project (the dialog stays open for the skin filter) is not marked OK.
            if (SkinProject.GetSkinCount(e.FileName) <= SkinEditorConstant.BigProjectSkinItemsCount)
                DialogResult = DialogResult.OK;


            OpenMainForm(e.FileName);


        }

        void OpenBigProject (string fileName)
        {


            // Resets DialogResult to None so the dialog stays open while the skin filter is shown.
            DialogResult = DialogResult.None;
            projectDialogView1.recentProjectView1.transitionManager1.StartTransition(projectDialogView1.recentProjectView1);

            projectDialogView1.recentProjectView1.fakeLCI.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            projectDialogView1.recentProjectView1.rectenLCI.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            projectDialogView1.recentProjectView1.transitionManager1.EndTransition();
            projectDialogView1.recentProjectView1.transitionManager1.AfterTransitionEnds += firstTransition;
        }

        void OpenMainForm (string fileName, bool shouldCheckBigProject = true)
        {
            DevExpress.Mvvm.ServiceContainer.Default
    .GetService<SkinEditor.Services.IMRUManagerService>().AddItem(fileName);

            var skinCount = SkinProject.GetSkinCount(fileName);

            // Uses the non-short-circuit &, which evaluates both operands but gives the same
            // result as &&. A count above the limit with the check enabled leads to the
            // big-project path.
            if (skinCount > SkinEditorConstant.BigProjectSkinItemsCount & shouldCheckBigProject)
            {
                FileName = fileName;
                OpenBigProject(fileName);



            }
            else
            {
                SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
                OpenSmallProject(fileName);
                SkinSplashScreenManager.CloseSkinWaitImage();
            }
        }

        /// <summary>
        /// Builds the project view model, loads the project and creates a MainForm whose view model
        /// becomes its parent. The project is registered and selected only when loading succeeds,
        /// and the dialog closes in both cases.
        /// </summary>
        void OpenSmallProject(string fileName)
        {
            var skinProjectVM = ViewModelSource.Create<SkinProjectViewModel>();

            var skinProject = SkinProject.LoadProject(fileName, true);
            skinProjectVM.Project = skinProject;


            mainForm = new MainForm(new string[0]);

            var mainVm = mainForm.mvvmContext1.GetViewModel
                <MainViewModel>();

            skinProjectVM.SetParentViewModel(mainVm);

            if (skinProject == null)
            {
                SkinProject.ShowLoadProjectFailedMessage(fileName);
            }
            else
            {



                skinProjectVM.Project = skinProject;
                // Projects maps each loaded model to its view model.
                mainVm.Projects.Add(skinProject, skinProjectVM);

                mainVm.SelectedProject = skinProject;
                skinProjectVM.ShowAllSkinItems();
            }
            Close();
        }

        /// <summary>
        /// Unsubscribes itself, then attaches the Apply handler that opens MainForm with the
        /// filtered items.
        /// </summary>
        void secondTransitionEnd(DevExpress.Utils.Animation.ITransition transition, EventArgs e)
        {
            projectDialogView1.recentProjectView1.transitionManager1.AfterTransitionEnds -= secondTransitionEnd;


            projectDialogView1.recentProjectView1.filterSkinItemCollectionView1.btnApply.Click += (s, q) =>
            {
                var filterVM = projectDialogView1.recentProjectView1.filterSkinItemCollectionView1.mvvmContext.GetViewModel<FilterSkinItemCollectionViewModel>();


                mainForm = new MainForm(new string[0]);

                DialogResult = DialogResult.OK;


                var mainVm = mainForm.mvvmContext1.GetViewModel
                <MainViewModel>();

                SkinSplashScreenManager.ShowSkinWaitImage("LOADING");

                skinProjectView.SetParentViewModel(mainVm);


                mainVm.Projects.Add(skinProjectInplace, skinProjectView);

                // The selector maps each filter Result entry to its SkinItem, and null is passed
                // as the fallback value.
                skinProjectView.ShowSkinItems(MayBe.Get(filterVM, x => x.Result.Select(d => d.SkinItem), null), true);

                mainVm.SelectedProject = skinProjectInplace;
                this.Close();

                SkinSplashScreenManager.CloseSkinWaitImage();


            };
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Animation is off only while page 1 is selected, so the first page change is not
            // animated.
            this.projectDialogView1.tabPane1.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.False;
            projectDialogView1.tabPane1.SelectedPageIndex = 1;


            projectDialogView1.tabPane1.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.True;

            // Passes SplashScreenManager.Default to MayBe.Do with an action that hides the splash
            // image.
            MayBe.Do(DevExpress.XtraSplashScreen.SplashScreenManager.Default, x => DevExpress.XtraSplashScreen.SplashScreenManager.HideImage());


        }

        /// <summary>
        /// Gets the subtitle associated with this form.
        /// </summary>
        public override string SubTitle
        {
            get
            {
                return "v 2.0";
            }
        }

        /// <summary>
        /// Gets the image that is placed on the left side of the top panel.
        /// </summary>
        public override System.Drawing.Image TitleImage
        {
            get
            {

                return SkinEditor.Properties.Resources.SkinEditorTite;
            }
        }

    }
}
