/*
 * Holds one Gantt task: its ID, parent ID, name, scheduled dates, optional baseline dates,
 * progress value and resources text.
 */
namespace SkinEditor.Preview
{
    using System;

    public class TaskDataItem
    {
        public int ParentUID { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime FinishDate { get; set; }

        public DateTime? BaselineStartDate { get; set; }

        public DateTime? BaselineFinishDate { get; set; }

        public string Name { get; set; }

        public int UID { get; set; }

        public string Resources { get; set; }

        public double Progress { get; set; }

        public TaskDataItem(int uid, int parentUID, string name, DateTime? startDate, DateTime? finishDate, DateTime? baselineStartDate, DateTime? baselineFinishDate, double progress, string resources)
        {
            this.UID = uid;
            this.ParentUID = parentUID;
            this.Name = name;
            // Start and finish must be non-null, because calling .Value on a null DateTime? throws
            // InvalidOperationException.
            this.StartDate = startDate.Value;
            this.FinishDate = finishDate.Value;
            // Baseline dates are stored as they are, so a task can be built without a baseline.
            this.BaselineStartDate = baselineStartDate;
            this.BaselineFinishDate = baselineFinishDate;
            this.Progress = progress;
            this.Resources = resources;
        }
    }
}
