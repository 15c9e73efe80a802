/*
 * Keeps rolling backup copies of every open skin project in an AutoSave subfolder next to each
 * project, rotating through numbered name slots. The constructor hooks the shared static Timer to
 * Action. On each tick, Action stops the timer and queues work on each project view model's
 * dispatcher, then restarts the timer. That queued work copies the project and starts a separate
 * task that writes the copy to disk and then disposes it.
 */
using DevExpress.Mvvm;
using SkinEditor.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Timers;
using SysTimer = System.Timers;

namespace SkinEditor.Services {
    public class AutoSaveService : IAutoSaveService {

        /// <summary>
        /// Each instance adds its own Elapsed handler to the one static Timer, so a second service
        /// means two handlers on the same timer; the handler uses the dictionary passed here, not
        /// the Projects property.
        /// </summary>
        public AutoSaveService(Dictionary<SkinProject, SkinProjectViewModel> Projects) {
            this.Projects = Projects;
            Timer.Elapsed += (object s, SysTimer.ElapsedEventArgs e) => {
                Action(Projects);
            };
        }

        /// <summary>
        /// Slot number appended to backup names; it runs from 0 to MaxAutoSaveFiles inclusive, so
        /// with the default 5 there are six slots, _0 to _5, reused in turn.
        /// </summary>
        private static int counter = 0;
        public static string AutoSaveFolderName = "AutoSave";

        public static int MaxAutoSaveFiles = 5;
        
        private static void Action(Dictionary<SkinProject, SkinProjectViewModel> Projects) {
            if (Projects.Count == 0)
                return;
            // The timer is paused only while saves are queued; the saves run later on the
            // dispatchers and tasks, so the restart does not wait for them to finish.
            Timer.Stop();
            foreach (KeyValuePair<SkinProject, SkinProjectViewModel> keyValue in Projects) {
                keyValue.Value.DispatcherService.BeginInvoke(new Action(() => {
                    SkinProject SkinProject = keyValue.Key;
                    foreach (SkinItem item in SkinProject.Items) {
                        // Items whose skin name is not yet registered in the default skin manager
                        // get their container added before the project is copied.
                        if (DevExpress.Skins.SkinManager.Default.Skins[item.SkinItemName] == null)
                            SkinItem.AddToSkinCollectionContainer(item.Container);
                    }
                    SkinProject skinProject;
                    // The copy keeps the blob subtype of the source project.
                    if (SkinProject is SkinBlobProject)
                        skinProject = new SkinBlobProject();
                    else
                        skinProject = new SkinProject();
                    skinProject.Assign(SkinProject, true);
                    skinProject.SetDirty();
                    // For a project named Foo with counter 2, the copy is written as Foo_2 inside
                    // SkinLocation\AutoSave.
                    skinProject.Location = Path.Combine(SkinProject.SkinLocation, AutoSaveFolderName);
                    skinProject.Name = SkinProject.Name + "_" + counter;
                    string combined = Path.Combine(skinProject.Location, skinProject.Name);
                    Task task = new Task(new Action(() => {
                        try {
                            // Any older backup in the same slot is deleted first, so the slot
                            // folder holds only the new save.
                            if (Directory.Exists(combined))
                                Directory.Delete(combined, true);
                            skinProject.Save();
                        } finally {
                            skinProject.Dispose();
                        }
                    }));
                    task.Start();
                }));
            }
            Timer.Start();
            // Trace with MaxAutoSaveFiles 5: counter 5 becomes 6, which exceeds 5, so it wraps
            // back to 0.
            counter++;
            if (counter > MaxAutoSaveFiles)
                counter = 0;
        }



        private static System.Timers.Timer timerCore;
        public static Timer Timer {
            get {
                // The interval is read from the settings service only when the timer is first
                // created; later changes to that setting do not reach the existing timer.
                if (timerCore == null)
                    timerCore = new Timer(ServiceContainer.Default.GetService<ISkinEditorSettingService>().AutoSaveInterval.TotalMilliseconds);
                return timerCore;
            }
        }

        public void Start() {
            Timer.Start();
        }

        public void Stop() {
            Timer.Stop();
        }
        public Dictionary<SkinProject, SkinProjectViewModel> Projects { get; set; }
    }
}
