using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Diagram.Core;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGantt;
using DevExpress.XtraTab;
using SkinEditor.Preview.Common;

namespace SkinEditor.Preview
{
    [ViewType("GanttControl")]
    public class PreviewGantt : PreviewObjectBase
    {
        SkinXtraTabControl skinXtraTabControl1;
        XtraTabPage xtraTabPage1;
        SkinRootPanel skinRootPanel1;
        GanttControl ganttControl1;
        IContainer components;
        public PreviewGantt() {
            InitializeComponent();
            SetupGanttControl();
        }
        public override object StorePreview() {
            PreviewSyncInfo info = new PreviewSyncInfo();
            info.Store("xtraTabControl1.SelectedTabPageIndex", skinXtraTabControl1.SelectedTabPageIndex);

            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ganttControl1.SaveLayoutToStream(stream);
            info.Store("ganttControl1", stream);

            return info;
        }

        public override void RestorePreview(object storeObject) {
            PreviewSyncInfo info = storeObject as PreviewSyncInfo;
            if(storeObject == null) { return; }
            if(info != null) {
                System.IO.MemoryStream stream = info.Restore<System.IO.MemoryStream>("ganttControl1");
                stream.Position = 0;
                ganttControl1.RestoreLayoutFromStream(stream);
                stream.Close();
                stream.Dispose();
            }
        }

        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel1);
        }

        protected override void ShowAdornerGuideCore(HighlightGuide guide, Model.ItemNavigationWrapper selectedItemWrapper) {
            if(selectedItemWrapper == null) return;
            SkinElement element = selectedItemWrapper.Item as SkinElement;
            object obj = selectedItemWrapper.Item;
            if(element == null) return;
#pragma warning disable 168, 219
            string s = element.ElementName;
#pragma warning restore 168
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeComponent() {
            this.skinXtraTabControl1 = new SkinEditor.Preview.Common.SkinXtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.skinRootPanel1 = new SkinEditor.Preview.Common.SkinRootPanel();
            this.ganttControl1 = new DevExpress.XtraGantt.GanttControl();
            ((System.ComponentModel.ISupportInitialize)(this.skinXtraTabControl1)).BeginInit();
            this.skinXtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.skinRootPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ganttControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // skinXtraTabControl1
            // 
            this.skinXtraTabControl1.AppearancePage.Header.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.skinXtraTabControl1.AppearancePage.Header.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.skinXtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.skinXtraTabControl1.AppearancePage.Header.Options.UseForeColor = true;
            this.skinXtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinXtraTabControl1.Location = new System.Drawing.Point(20, 20);
            this.skinXtraTabControl1.Name = "skinXtraTabControl1";
            this.skinXtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.skinXtraTabControl1.Size = new System.Drawing.Size(764, 474);
            this.skinXtraTabControl1.TabIndex = 0;
            this.skinXtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.skinRootPanel1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(762, 449);
            this.xtraTabPage1.Text = "MAIN";
            // 
            // skinRootPanel1
            // 
            this.skinRootPanel1.Controls.Add(this.ganttControl1);
            this.skinRootPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinRootPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinRootPanel1.Name = "skinRootPanel1";
            this.skinRootPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.skinRootPanel1.Size = new System.Drawing.Size(762, 449);
            this.skinRootPanel1.TabIndex = 0;
            // 
            // ganttControl1
            // 
            this.ganttControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ganttControl1.Location = new System.Drawing.Point(10, 10);
            this.ganttControl1.Name = "ganttControl1";
            this.ganttControl1.Size = new System.Drawing.Size(742, 429);
            this.ganttControl1.TabIndex = 0;
            this.ganttControl1.CustomDrawTask += new DevExpress.XtraGantt.CustomDrawTaskEventHandler(GanttControl1_CustomDrawTask);
            this.ganttControl1.OptionsCustomization.AllowModifyDependencies = DevExpress.Utils.DefaultBoolean.True;
            this.ganttControl1.OptionsCustomization.AllowModifyTasks = DevExpress.Utils.DefaultBoolean.True;
            this.ganttControl1.OptionsCustomization.AllowModifyProgress = DevExpress.Utils.DefaultBoolean.True;
            this.ganttControl1.OptionsBehavior.ScheduleMode = DevExpress.XtraGantt.Options.ScheduleMode.Manual;
            this.ganttControl1.OptionsBehavior.AllowSplitTasks = DevExpress.Utils.DefaultBoolean.True;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(97)))), ((int)(((byte)(97)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.skinXtraTabControl1);
            this.Name = "PreviewGantt";
            this.Size = new System.Drawing.Size(804, 514);
            ((System.ComponentModel.ISupportInitialize)(this.skinXtraTabControl1)).EndInit();
            this.skinXtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.skinRootPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ganttControl1)).EndInit();
            this.ResumeLayout(false);
        }
        void GanttControl1_CustomDrawTask(object sender, CustomDrawTaskEventArgs e) {
            if (e.Node.Id > 6 && e.Node.Id < 14)
            {
                e.Appearance.BackColor = e.Appearance.ProgressColor = DXSkinColors.FillColors.Danger;
            }
            else if (e.Node.Id > 13 && e.Node.Id < 21)
            {
                e.Appearance.BackColor = e.Appearance.ProgressColor = DXSkinColors.FillColors.Warning;
            }
            else if (e.Node.Id > 6 && e.Node.Id < 14)
            {
                e.Appearance.BackColor = e.Appearance.ProgressColor = DXSkinColors.FillColors.Question;
            }
            else if (e.Node.Id > 20 && e.Node.Id < 28)
            {
                e.Appearance.BackColor = e.Appearance.ProgressColor = DXSkinColors.FillColors.Success;
            }
            else if (e.Node.Id > 27 && e.Node.Id < 35)
            {
                e.Appearance.BackColor = e.Appearance.ProgressColor = DXSkinColors.FillColors.Primary;
            }
        }

        void SetupGanttControl() {
            ganttControl1.CustomTaskDisplayText += GanttControl1_CustomTaskDisplayText;
            ganttControl1.ParentFieldName = "ParentUID";
            ganttControl1.KeyFieldName = "UID";
            ganttControl1.ChartMappings.TextFieldName = "Resources";
            ganttControl1.ChartMappings.InteractionTooltipTextFieldName = "Name";
            ganttControl1.ChartMappings.BaselineStartDateFieldName = "BaselineStartDate";
            ganttControl1.ChartMappings.BaselineFinishDateFieldName = "BaselineFinishDate";
            ganttControl1.SplitTaskMappings.KeyFieldName = "UID";
            ganttControl1.SplitTaskMappings.StartDateFieldName = "StartDate";
            ganttControl1.SplitTaskMappings.DurationFieldName = "Duration";
            ganttControl1.OptionsView.ShowHierarchyIndentationLines = DevExpress.Utils.DefaultBoolean.True;
            ganttControl1.OptionsView.InteractionTooltipLocation = InteractionTooltipLocation.Left;
            ganttControl1.OptionsView.ShowBaselines = true;
            ganttControl1.DataSource = CreateSource();
            ganttControl1.DependencySource = CreateDependencySource();
            ganttControl1.SplitTaskSource = CreateTaskSplitSource();
            foreach(DevExpress.XtraTreeList.Columns.TreeListColumn col in ganttControl1.Columns) {
                if(col.Name != "colName" && col.Name != "colStartDate") col.Visible = false;
            }
            ganttControl1.ExpandAll();
        }

        void GanttControl1_CustomTaskDisplayText(object sender, CustomTaskDisplayTextEventArgs e) {
            List<int> ids = new List<int>() { 4, 5, 6 };
            if (ids.Contains(e.TaskInfo.Node.Id))
            {
                e.InsideText = "InsideText";
                e.LeftText = "LeftText";
                e.RightText = "CustomText";
            }
        }
        List<TaskDataItem> CreateSource() {
            List<TaskDataItem> ItemList = new List<TaskDataItem>();

            ItemList.Add(new TaskDataItem(0, -1, "Summary1", new DateTime(2020, 1, 3), new DateTime(2020, 1, 19), null, null, 70, string.Empty));
            ItemList.Add(new TaskDataItem(1, 0, "Task1", new DateTime(2020, 1, 3), new DateTime(2020, 1, 5), null, null, 0, string.Empty));
            ItemList.Add(new TaskDataItem(2, 0, "Task2", new DateTime(2020, 1, 6), new DateTime(2020, 1, 9), null, null, 50, string.Empty));
            ItemList.Add(new TaskDataItem(3, 0, "Summary2", new DateTime(2020, 1, 9), new DateTime(2020, 1, 19), null, null, 90, string.Empty));
            ItemList.Add(new TaskDataItem(4, 3, "Task3", new DateTime(2020, 1, 9), new DateTime(2020, 1, 12), null, null, 0, string.Empty));
            ItemList.Add(new TaskDataItem(5, 3, "Task4", new DateTime(2020, 1, 12), new DateTime(2020, 1, 19), null, null, 10, string.Empty));
            ItemList.Add(new TaskDataItem(6, 3, "Task5", new DateTime(2020, 1, 19), new DateTime(2020, 1, 19), null, null, 0, string.Empty));

            //Second column
            ItemList.Add(new TaskDataItem(7, -1, "Summary3", new DateTime(2020, 1, 3), new DateTime(2020, 1, 19), null, null, 70, string.Empty));
            ItemList.Add(new TaskDataItem(8, 7, "Task6", new DateTime(2020, 1, 17), new DateTime(2020, 1, 19), null, null, 0, "Resource 6"));
            ItemList.Add(new TaskDataItem(9, 7, "Task7", new DateTime(2020, 1, 13), new DateTime(2020, 1, 16), null, null, 50, "Resource 7"));
            ItemList.Add(new TaskDataItem(10, 7, "Summary4", new DateTime(2020, 1, 3), new DateTime(2020, 1, 13), null, null, 90, string.Empty));
            ItemList.Add(new TaskDataItem(11, 10, "Task8", new DateTime(2020, 1, 9), new DateTime(2020, 1, 13), null, null, 0, "Resource 8"));
            ItemList.Add(new TaskDataItem(12, 10, "Task9", new DateTime(2020, 1, 3), new DateTime(2020, 1, 9), null, null, 10, "Resource 9"));
            ItemList.Add(new TaskDataItem(13, 10, "Task10", new DateTime(2020, 1, 3), new DateTime(2020, 1, 3), null, null, 0, "Resource 10"));

            //Third column
            ItemList.Add(new TaskDataItem(14, -1, "Summary5", new DateTime(2020, 1, 3), new DateTime(2020, 1, 19), new DateTime(2020, 1, 1), new DateTime(2020, 1, 16), 70, string.Empty));
            ItemList.Add(new TaskDataItem(15, 14, "Task11", new DateTime(2020, 1, 3), new DateTime(2020, 1, 6), new DateTime(2020, 1, 1), new DateTime(2020, 1, 3), 0, "Resource 11"));
            ItemList.Add(new TaskDataItem(16, 14, "Task12", new DateTime(2020, 1, 6), new DateTime(2020, 1, 9), new DateTime(2020, 1, 3), new DateTime(2020, 1, 6), 50, string.Empty));
            ItemList.Add(new TaskDataItem(17, 14, "Summary6", new DateTime(2020, 1, 9), new DateTime(2020, 1, 19), new DateTime(2020, 1, 6), new DateTime(2020, 1, 16), 90, string.Empty));
            ItemList.Add(new TaskDataItem(18, 17, "Task13", new DateTime(2020, 1, 9), new DateTime(2020, 1, 12), new DateTime(2020, 1, 6), new DateTime(2020, 1, 11), 0, "Resource 13"));
            ItemList.Add(new TaskDataItem(19, 17, "Task14", new DateTime(2020, 1, 12), new DateTime(2020, 1, 19), new DateTime(2020, 1, 11), new DateTime(2020, 1, 16), 10, string.Empty));
            ItemList.Add(new TaskDataItem(20, 17, "Task15", new DateTime(2020, 1, 19), new DateTime(2020, 1, 19), new DateTime(2020, 1, 16), new DateTime(2020, 1, 16), 0, "Resource 15"));

            //Fourth column
            ItemList.Add(new TaskDataItem(21, -1, "Summary7", new DateTime(2020, 1, 3), new DateTime(2020, 1, 19), new DateTime(2020, 1, 1), new DateTime(2020, 1, 16), 70, string.Empty));
            ItemList.Add(new TaskDataItem(22, 21, "Task16", new DateTime(2020, 1, 3), new DateTime(2020, 1, 6), new DateTime(2020, 1, 1), new DateTime(2020, 1, 3), 0, "Resource 16"));
            ItemList.Add(new TaskDataItem(23, 21, "Task17", new DateTime(2020, 1, 6), new DateTime(2020, 1, 9), new DateTime(2020, 1, 3), new DateTime(2020, 1, 6), 50, "Resource 17"));
            ItemList.Add(new TaskDataItem(24, 21, "Summary8", new DateTime(2020, 1, 9), new DateTime(2020, 1, 19), new DateTime(2020, 1, 6), new DateTime(2020, 1, 16), 90, string.Empty));
            ItemList.Add(new TaskDataItem(25, 24, "Task18", new DateTime(2020, 1, 9), new DateTime(2020, 1, 12), new DateTime(2020, 1, 6), new DateTime(2020, 1, 11), 0, string.Empty));
            ItemList.Add(new TaskDataItem(26, 24, "Task19", new DateTime(2020, 1, 12), new DateTime(2020, 1, 19), new DateTime(2020, 1, 11), new DateTime(2020, 1, 16), 10, "Resource 19"));
            ItemList.Add(new TaskDataItem(27, 24, "Task20", new DateTime(2020, 1, 19), new DateTime(2020, 1, 19), new DateTime(2020, 1, 16), new DateTime(2020, 1, 16), 0, string.Empty));

            //Fifth column
            ItemList.Add(new TaskDataItem(28, -1, "Summary9", new DateTime(2020, 1, 3), new DateTime(2020, 1, 19), new DateTime(2020, 1, 1), new DateTime(2020, 1, 16), 70, string.Empty));
            ItemList.Add(new TaskDataItem(29, 28, "Task21", new DateTime(2020, 1, 3), new DateTime(2020, 1, 6), new DateTime(2020, 1, 1), new DateTime(2020, 1, 3), 0, string.Empty));
            ItemList.Add(new TaskDataItem(30, 28, "Task22", new DateTime(2020, 1, 6), new DateTime(2020, 1, 9), new DateTime(2020, 1, 3), new DateTime(2020, 1, 6), 50, string.Empty));
            ItemList.Add(new TaskDataItem(31, 28, "Summary10", new DateTime(2020, 1, 9), new DateTime(2020, 1, 19), new DateTime(2020, 1, 6), new DateTime(2020, 1, 16), 90, string.Empty));
            ItemList.Add(new TaskDataItem(32, 31, "Task23", new DateTime(2020, 1, 9), new DateTime(2020, 1, 12), new DateTime(2020, 1, 6), new DateTime(2020, 1, 11), 0, string.Empty));
            ItemList.Add(new TaskDataItem(33, 31, "Task24", new DateTime(2020, 1, 12), new DateTime(2020, 1, 19), new DateTime(2020, 1, 11), new DateTime(2020, 1, 16), 10, string.Empty));
            ItemList.Add(new TaskDataItem(34, 31, "Task25", new DateTime(2020, 1, 19), new DateTime(2020, 1, 19), new DateTime(2020, 1, 16), new DateTime(2020, 1, 16), 0, string.Empty));

            //Sixth column
            ItemList.Add(new TaskDataItem(35, -1, "Summary11", new DateTime(2020, 1, 3), new DateTime(2020, 1, 19), new DateTime(2020, 1, 1), new DateTime(2020, 1, 16), 70, string.Empty));
            ItemList.Add(new TaskDataItem(36, 35, "Task26", new DateTime(2020, 1, 3), new DateTime(2020, 1, 6), new DateTime(2020, 1, 1), new DateTime(2020, 1, 3), 0, "Resource 26"));
            ItemList.Add(new TaskDataItem(37, 35, "Task27", new DateTime(2020, 1, 6), new DateTime(2020, 1, 9), new DateTime(2020, 1, 3), new DateTime(2020, 1, 6), 50, "Resource 27"));
            ItemList.Add(new TaskDataItem(38, 35, "Summary12", new DateTime(2020, 1, 9), new DateTime(2020, 1, 19), new DateTime(2020, 1, 6), new DateTime(2020, 1, 16), 90, string.Empty));
            ItemList.Add(new TaskDataItem(39, 38, "Task28", new DateTime(2020, 1, 9), new DateTime(2020, 1, 12), new DateTime(2020, 1, 6), new DateTime(2020, 1, 11), 0, string.Empty));
            ItemList.Add(new TaskDataItem(40, 38, "Task29", new DateTime(2020, 1, 12), new DateTime(2020, 1, 19), new DateTime(2020, 1, 11), new DateTime(2020, 1, 16), 10, "Resource 29"));
            ItemList.Add(new TaskDataItem(41, 38, "Task30", new DateTime(2020, 1, 19), new DateTime(2020, 1, 19), new DateTime(2020, 1, 16), new DateTime(2020, 1, 16), 0, "Resource 30"));

            return ItemList;
        }
        List<TaskSplitInfo> CreateTaskSplitSource() {
            List<TaskSplitInfo> result = new List<TaskSplitInfo>();
            result.Add(new TaskSplitInfo() { UID = 2, StartDate = new DateTime(2020, 1, 6) + TimeSpan.FromDays(1), Duration = TimeSpan.FromHours(4) });
            result.Add(new TaskSplitInfo() { UID = 5, StartDate = new DateTime(2020, 1, 12) + TimeSpan.FromDays(1), Duration = TimeSpan.FromHours(8) });
            result.Add(new TaskSplitInfo() { UID = 5, StartDate = new DateTime(2020, 1, 12) + TimeSpan.FromDays(3), Duration = TimeSpan.FromHours(8) });
            return result;
        }
        List<DependencyItem> CreateDependencySource() {
            List<DependencyItem> result = new List<DependencyItem>();
            result.Add(new DependencyItem() { PredecessorID = 1, SuccessorID = 2, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 2, SuccessorID = 4, DependencyType = DependencyType.StartToStart });
            result.Add(new DependencyItem() { PredecessorID = 4, SuccessorID = 5, DependencyType = DependencyType.FinishToFinish });
            result.Add(new DependencyItem() { PredecessorID = 5, SuccessorID = 6, DependencyType = DependencyType.StartToFinish });

            result.Add(new DependencyItem() { PredecessorID = 8, SuccessorID = 9, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 9, SuccessorID = 11, DependencyType = DependencyType.StartToStart });
            result.Add(new DependencyItem() { PredecessorID = 11, SuccessorID = 12, DependencyType = DependencyType.FinishToFinish });
            result.Add(new DependencyItem() { PredecessorID = 12, SuccessorID = 13, DependencyType = DependencyType.StartToFinish });

            result.Add(new DependencyItem() { PredecessorID = 15, SuccessorID = 16, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 16, SuccessorID = 18, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 18, SuccessorID = 19, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 19, SuccessorID = 20, DependencyType = DependencyType.FinishToStart });

            result.Add(new DependencyItem() { PredecessorID = 22, SuccessorID = 23, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 23, SuccessorID = 25, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 25, SuccessorID = 26, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 26, SuccessorID = 27, DependencyType = DependencyType.FinishToStart });

            result.Add(new DependencyItem() { PredecessorID = 29, SuccessorID = 30, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 30, SuccessorID = 32, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 32, SuccessorID = 33, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 33, SuccessorID = 34, DependencyType = DependencyType.FinishToStart });

            result.Add(new DependencyItem() { PredecessorID = 36, SuccessorID = 37, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 37, SuccessorID = 39, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 39, SuccessorID = 40, DependencyType = DependencyType.FinishToStart });
            result.Add(new DependencyItem() { PredecessorID = 40, SuccessorID = 41, DependencyType = DependencyType.FinishToStart });
            return result;
        }
    }
}
