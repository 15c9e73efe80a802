/*
 * Pairs a UID with a start time and a length, rather than an end date.
 */
namespace SkinEditor.Preview
{
    using System;

    public class TaskSplitInfo
    {
        public int UID { get; set; }

        public DateTime StartDate { get; set; }

        public TimeSpan Duration { get; set; }
    }
}
