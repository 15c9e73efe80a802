/*
 * Supplies a range-control client backed by a scheduler storage filled with random appointments
 * for the days around today. SchedulerStorageClient builds it on first read and then returns that
 * same instance. CreateClientInstance builds a fresh storage and client on every call. Filling
 * proceeds from the interval down to one day and then one appointment.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
namespace SkinEditor.Preview {
	public static class SchedulerRangeControlClientHelper {
		static readonly System.Random RandomInstance = new System.Random();
		static DevExpress.XtraEditors.IRangeControlClient client;
		public static DevExpress.XtraEditors.IRangeControlClient SchedulerStorageClient {
			get {
				if(client == null)
					client = CreateClientInstance();
				return client;
			}
		}
		/// <summary>
		/// The interval runs from ten days before today to ten days after, a span of 20 days, and
		/// the client's range limits are set to exactly that span.
		/// </summary>
		internal static DevExpress.XtraEditors.IRangeControlClient CreateClientInstance() {
			DevExpress.XtraScheduler.TimeInterval interval = new DevExpress.XtraScheduler.TimeInterval(DateTime.Today.AddDays(-10), DateTime.Today.AddDays(10));
			DevExpress.XtraScheduler.SchedulerStorage storage = new DevExpress.XtraScheduler.SchedulerStorage();
			FillStorageData(storage, interval);
			DevExpress.XtraScheduler.SchedulerStorageRangeControlClient client = new DevExpress.XtraScheduler.SchedulerStorageRangeControlClient(storage);
			client.Options.RangeMinimum = interval.Start;
			client.Options.RangeMaximum = interval.End;
			return client;
		}
		static void FillStorageData(DevExpress.XtraScheduler.SchedulerStorage storage, DevExpress.XtraScheduler.TimeInterval interval) {
			DateTime date = interval.Start;
			// Duration.Days is 20, so the days from today − 10 through today + 9 are filled; the
			// interval's end day gets no appointments.
			int count = interval.Duration.Days;
			for(int i = 0; i < count; i++) {
				// Each day gets between 0 and 14 appointments.
				int appointmentCount = RandomInstance.Next(15);
				GenerateDayAppointments(storage, date, appointmentCount);
				date = date.AddDays(1);   
			}
		}
		static void GenerateDayAppointments(DevExpress.XtraScheduler.SchedulerStorage storage, DateTime date, int count) {
			for(int i = 0; i < count; i++) {
				string subject = string.Format("Task #{0}", (i + 1));
				// Starts fall at hours 0 to 15 and last 0 to 2 hours, so some appointments have
				// zero length; labels range from 0 to 10.
				DateTime start = date.AddHours(RandomInstance.Next(16));
				DateTime end = start.AddHours(RandomInstance.Next(3));
				int labelId = RandomInstance.Next(11);
				CreateAppointment(storage, start, end, subject, labelId);
			}
		}
		static void CreateAppointment(DevExpress.XtraScheduler.SchedulerStorage storage, DateTime start, DateTime end, string subject, int labelId) {
			DevExpress.XtraScheduler.Appointment apt = storage.CreateAppointment(DevExpress.XtraScheduler.AppointmentType.Normal);
			apt.Start = start;
			apt.End = end;
			apt.Subject = subject;
			apt.LabelKey = labelId;
			storage.Appointments.Add(apt);
		}
	}
}
