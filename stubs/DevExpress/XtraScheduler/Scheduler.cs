// Stand-in for the DevExpress control library (DevExpress.XtraScheduler), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace DevExpress.XtraScheduler {
	public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }
	public enum AppointmentStatusType { Free, Tentative, Busy, OutOfOffice, WorkingElsewhere, Custom }
	public enum RangeControlDataDisplayType { Auto, Thumbnail, Number, Parallel }

	/// <summary>A span of time.</summary>
	public partial class TimeInterval {
		public TimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
		public DateTime Start { get; set; }
		public DateTime End { get; set; }
		public TimeSpan Duration { get { return End - Start; } }
	}

	public partial class Resource {
		public Resource() { }
		public object Id { get; internal set; }
		public string Caption { get; set; } = string.Empty;
	}
	public partial class ResourceCollection : Collection<Resource> {
		public void AddRange(Resource[] resources) { foreach(var r in resources) Add(r); }
	}
	public partial class ResourceStorage {
		public ResourceCollection Items { get; } = new ResourceCollection();
		public void AddRange(Resource[] resources) { Items.AddRange(resources); }
	}

	/// <summary>An appointment: a subject over a span of time, with label, status and resource keys.</summary>
	public partial class Appointment {
		public Appointment(AppointmentType type) { Type = type; }
		public AppointmentType Type { get; }
		public object Id { get; internal set; }
		public DateTime Start { get; set; }
		public DateTime End { get { return Start + Duration; } set { Duration = value - Start; } }
		public TimeSpan Duration { get; set; }
		public string Subject { get; set; } = string.Empty;
		public object LabelKey { get; set; }
		public object StatusKey { get; set; }
		public object ResourceId { get; set; }
	}
	public partial class AppointmentCollection : Collection<Appointment> {
	}
	public partial class AppointmentStatus {
		public AppointmentStatus(AppointmentStatusType type, object id, string displayName) { Type = type; Id = id; DisplayName = displayName; }
		public AppointmentStatusType Type { get; }
		public object Id { get; }
		public string DisplayName { get; }
	}
	public partial class AppointmentStatusCollection : Collection<AppointmentStatus> {
		public AppointmentStatusCollection() {
			int id = 0;
			foreach(AppointmentStatusType t in Enum.GetValues(typeof(AppointmentStatusType))) Add(new AppointmentStatus(t, id++, t.ToString()));
		}
		public AppointmentStatus GetByType(AppointmentStatusType type) { foreach(var s in this) if(s.Type == type) return s; return null; }
	}
	public partial class AppointmentStorage {
		public AppointmentCollection Items { get; } = new AppointmentCollection();
		public AppointmentStatusCollection Statuses { get; } = new AppointmentStatusCollection();
		public void Add(Appointment appointment) { Items.Add(appointment); }
	}
	public partial class AppointmentDependency {
		public AppointmentDependency(object parentId, object dependentId) { ParentId = parentId; DependentId = dependentId; }
		public object ParentId { get; }
		public object DependentId { get; }
	}
	public partial class AppointmentDependencyCollection : Collection<AppointmentDependency> { }
	public partial class AppointmentDependencyStorage {
		public AppointmentDependencyCollection Items { get; } = new AppointmentDependencyCollection();
		public AppointmentDependency CreateAppointmentDependency(object parentId, object dependentId) { return new AppointmentDependency(parentId, dependentId); }
	}

	/// <summary>Holds the resources, appointments and dependencies a scheduler shows.</summary>
	public partial class SchedulerStorage : Component {
		public SchedulerStorage() { }
		public ResourceStorage Resources { get; } = new ResourceStorage();
		public AppointmentStorage Appointments { get; } = new AppointmentStorage();
		public AppointmentDependencyStorage AppointmentDependencies { get; } = new AppointmentDependencyStorage();
		public Resource CreateResource(object resourceId) { return new Resource { Id = resourceId }; }
		public Appointment CreateAppointment(AppointmentType type) { return new Appointment(type); }
		public void SetAppointmentId(Appointment appointment, object id) { if(appointment != null) appointment.Id = id; }
	}

	public partial class SchedulerOptionsRangeControl {
		public RangeControlDataDisplayType DataDisplayType { get; set; }
	}

	/// <summary>A scheduler: the appointments of its storage. The stand-in keeps them and draws none.</summary>
	public partial class SchedulerControl : BaseControl {
		public SchedulerControl() { }
		public SchedulerStorage Storage { get; set; }
		public DateTime Start { get; set; } = DateTime.Today;
		public SchedulerOptionsRangeControl OptionsRangeControl { get; } = new SchedulerOptionsRangeControl();
		/// <summary>Lists the storage's appointments, one a line: start time and subject.</summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
			// Unlike the library's SchedulerControl, which draws a calendar view with appointments
			// placed in time cells, this stub writes plain text lines and ignores views,
			// resources, labels and statuses.
			base.OnPaint(e);
			if(Storage == null) return;
			int y = 4;
			foreach(Appointment appointment in Storage.Appointments.Items) {
				System.Windows.Forms.TextRenderer.DrawText(e.Graphics, appointment.Start.ToShortTimeString() + "  " + appointment.Subject, Font, new System.Drawing.Point(4, y), ForeColor);
				y += Font.Height + 4;
			}
		}
	}

	public partial class SchedulerStorageRangeControlClientOptions {
		public DateTime RangeMinimum { get; set; }
		public DateTime RangeMaximum { get; set; }
	}
	/// <summary>Feeds a range control with the appointments of a storage.</summary>
	public partial class SchedulerStorageRangeControlClient : Component, IRangeControlClient {
		public SchedulerStorageRangeControlClient(SchedulerStorage storage) { Storage = storage; }
		public SchedulerStorage Storage { get; }
		public SchedulerStorageRangeControlClientOptions Options { get; } = new SchedulerStorageRangeControlClientOptions();
	}
}
