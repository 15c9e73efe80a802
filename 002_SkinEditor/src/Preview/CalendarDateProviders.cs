using System;
using DevExpress.XtraEditors.Calendar;

namespace SkinEditor.Preview {
    /// <summary>Marks every 10th day of the month as special in the calendar preview.</summary>
    public class MySpecialDateProvider : ICalendarSpecialDateProvider {
        public bool IsSpecialDate(DateTime date) {
            return date.Day % 10 == 0;
        }
    }

    /// <summary>Disables Sundays in the calendar preview.</summary>
    public class MyDisabledDateProvider : ICalendarDisabledDateProvider {
        public bool IsDisabledDate(DateTime date) {
            return date.DayOfWeek == DayOfWeek.Sunday;
        }
    }
}
