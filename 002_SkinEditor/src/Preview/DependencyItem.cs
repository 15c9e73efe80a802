/*
 * Holds one dependency between a predecessor and a successor task ID, with its Gantt dependency
 * type and time lag.
 */
namespace SkinEditor.Preview
{
    using System;
    using DevExpress.XtraGantt;

    public class DependencyItem
    {
        public TimeSpan Lag { get; set; }

        public DependencyType DependencyType { get; set; }

        public int SuccessorID { get; set; }

        public int PredecessorID { get; set; }
    }
}
