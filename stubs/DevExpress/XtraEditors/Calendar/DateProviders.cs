// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Calendar), written from this program's calls.
using System;

namespace DevExpress.XtraEditors.Calendar {
	/// <summary>Tells a calendar which dates are special.</summary>
	public partial interface ICalendarSpecialDateProvider {
		bool IsSpecialDate(DateTime date);
	}

	/// <summary>Tells a calendar which dates cannot be picked.</summary>
	public partial interface ICalendarDisabledDateProvider {
		bool IsDisabledDate(DateTime date);
	}
}
