/*
 * Starts the skin editor in one of two modes, chosen from the command line. When "/build" is the
 * second argument, it loads the project named by the first argument and compiles its skins into an
 * assembly with no editor UI. Otherwise it loads settings and registers the skin embedded in this
 * assembly. It then applies that skin, registers the editor's services in the shared container,
 * starts the SVG image fill task and runs the main form, sometimes through a start form. Global
 * painting and look-and-feel settings are applied before either path is taken.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using System.Reflection;
using DevExpress.Utils.FilesHelper;
using DevExpress.Utils;
using SkinEditor.ViewModel;
using DevExpress.LookAndFeel.Design;
using DevExpress.Utils.Diagnostics;
using DevExpress.Skins.Info;
using DevExpress.Mvvm;
using SkinEditor.Services;
using System.Collections;
using SkinEditor.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.Utils.Paint;
using DevExpress.Utils.AccordionControl;

namespace SkinEditor {
    static class Program {
        const string storePath = "Software\\Developer Express\\SkinEditor\\";
        [STAThread]
        static int Main(string[] args) {
            WindowsFormsSettings.ForcePaintApiDiagnostics(PaintApiDiagnosticsLevel.TraceAllDisabledApi);
            Application.SetCompatibleTextRenderingDefault(false);

            // Build mode needs at least two arguments, and the comparison ignores case. For
            // example, args {projectPath, "/BUILD"} selects it, while a lone project path opens
            // the editor normally.
            bool buildModeSilent = args != null && args.Length > 1 && String.Equals(args[1], "/build", StringComparison.InvariantCultureIgnoreCase);
            WindowsFormsSettings.DefaultFont = new System.Drawing.Font("Segoe UI", WindowsFormsSettings.DefaultFont.Size);
            // The start wait image is skipped in build mode, so a silent build shows no window.
            if(!buildModeSilent)
                SkinSplashScreenManager.ShowStartWaitImage();
            SkinManager.EnableFormSkins();
            SkinManager.EnableSkinHitTesting();
            Application.EnableVisualStyles();
            BonusSkins.Register();
            GraphicsOptimizerEx.AllowOptimization = false;
            WindowsFormsSettings.TouchUIMode = TouchUIMode.False;
            // Build mode returns here, so it gets the painting and skin settings above but none of
            // the settings loading, editor skin registration or service registration below.
            if(buildModeSilent) return BuildSkinSilent(args);

            // The callback registers the skin stored under the given resource prefix for both
            // controls and splash screens. It then gives every product's copy of that skin, where
            // one exists, a non-scaling DPI provider.
            ApplicationSettingsHelper.LoadSettings(delegate () {
                SkinBlobXmlCreator skinCreator = new SkinBlobXmlCreator("SkinEditor", "SkinEditor.SkinData.skineditor.SkinData.",
                   typeof(Program).Assembly, null);
                SkinManager.Default.RegisterSkin(skinCreator);
                SplashScreenManager.RegisterUserSkin(skinCreator);
                foreach(SkinProductId i in Enum.GetValues(typeof(SkinProductId))) {
                    Skin skin = SkinManager.Default.GetSkin(i, "SkinEditor");
                    if(skin != null)
                        skin.DpiProvider = NotScaleDpiProvider.Default;
                }
            });

            foreach(SkinContainer cnt in SkinManager.Default.Skins) {
                ICollection els = cnt.GetSkins()[0].GetElements();
            }

            // This name must match the one given to the skin creator in the settings callback.
            UserLookAndFeel.Default.SetSkinStyle("SkinEditor");

            ServiceContainer.Default.RegisterService(new MRUManagerService(), false);
            ServiceContainer.Default.RegisterService(new ExternalPreviewManagerService(), false);
            ServiceContainer.Default.RegisterService(new OpenSkinProjectDialogService(), true);
            ServiceContainer.Default.RegisterService(new SaveSkinProjectDialogService(), true);
            ServiceContainer.Default.RegisterService(new SkinEditorSettingService(), false);
            ServiceContainer.Default.RegisterService(new UndoManagerService(), false);
            ServiceContainer.Default.RegisterService(new StorageService(storePath), false);
            ServiceContainer.Default.RegisterService(new SkinMessageBoxService(), false);
            SvgPrimitiveCollectionViewModel.FillImagesTask.Start();
            // With no arguments and a non-empty recent-files list, a start form comes first. A
            // null or empty argument array otherwise reaches MainForm unchanged in the inner else.
            if(args == null || args.Length == 0) {
                if(MRUManagerService.MRUList.Count > 0) {
                    StartForm startForm = new StartForm();
                    DialogResult result = startForm.ShowDialog();
                    if(result == DialogResult.OK) {
                        // On OK the start form has already built the main form. The field is
                        // cleared before the form is run, so the start form no longer refers to
                        // it.
                        MainForm mainForm = startForm.mainForm;
                        startForm.mainForm = null;
                        Application.Run(mainForm);
                    }
                    else Application.Run(new MainForm(new string[] { }));
                }
                else Application.Run(new MainForm(args));
            }
            else Application.Run(new MainForm(args));
            // Interactive runs return 0 once the message loop ends.
            return 0;
        }

        /// <summary>
        /// Returns 1 only when Generate succeeds. A missing project, a false result or an exception
        /// all give 0, and exceptions are swallowed.
        /// </summary>
        static int BuildSkinSilent(string[] args) {
            SkinProject project = SkinProject.LoadProject(args[0], false);
            if(project == null) {
                Console.WriteLine(String.Format("Could not find skins - {0} ", args[0]));
                return 0;
            }
            foreach(SkinItem item in project.Items) {
                foreach(Skin destSkin in item.Container.GetSkins()) {
                    // Every skin in the project gets the editor's DPI provider, whose scale factor
                    // is then held at 1 while the assembly is generated.
                    destSkin.DpiProvider = SkinEditorDpiProvider.Default;
                }
            }
            if(project != null) {
                // The current factor is saved here and restored in the finally block, even if
                // generation throws.
                float dpiScale = SkinEditorDpiProvider.Default.DpiScaleFactor;
                SkinEditorDpiProvider.Default.DpiScaleFactor = 1f;
                foreach(SkinItem item in project.Items) {
                    foreach(Skin destSkin in item.Container.GetSkins()) {
                        // Each item's mask colours are set only for the build. They are reset to
                        // Color.Empty after Generate returns, but stay set if it throws.
                        destSkin.BaseColor = item.SkinMaskColor;
                        destSkin.BaseColor2 = item.SkinMaskColor2;
                    }
                }
                SkinAssemblyBuilderArgs builderArgs = new SkinAssemblyBuilderArgs(project.AssemblyName, project.ClassName,
                    project.ExtraNamespace, project.Name, args.Length > 2 ? args[2] : "20.2.6.0");
                SkinBlobAssemblyBuilder builder = new SkinBlobAssemblyBuilder(builderArgs);
                bool blobOk = false;
                try {
                    blobOk = builder.Generate(project);
                    foreach(SkinItem item in project.Items) {
                        foreach(Skin destSkin in item.Container.GetSkins()) {
                            destSkin.BaseColor = Color.Empty;
                            destSkin.BaseColor2 = Color.Empty;
                        }
                    }
                } catch {
                } finally {
                    SkinEditorDpiProvider.Default.DpiScaleFactor = dpiScale;
                }
                if(!blobOk) return 0;
                return 1;
            }
            return 0;
        }
    }
}
