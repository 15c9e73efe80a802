// Stand-in for the DevExpress control library (DevExpress.Utils.Behaviors, .Behaviors.Common, .BehaviorSource, .Controls), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DevExpress.Utils.Behaviors {
	/// <summary>Extra behaviour attached to a control. Disposing it detaches it.</summary>
	public abstract partial class Behavior : IDisposable {
		public object Target { get; private set; }
		public BehaviorManager Manager { get; internal set; }
		internal bool SetByList { get; set; }
		public void Attach(object target) {
			if(Target != null) Detach();
			Target = target;
			if(target != null) OnAttach();
		}
		public void Detach() {
			if(Target == null) return;
			OnDetach();
			Target = null;
		}
		protected virtual void OnAttach() { }
		protected virtual void OnDetach() { }
		public void Dispose() {
			Detach();
			if(Manager != null) Manager.Remove(this);
		}
	}

	/// <summary>Keeps the behaviours of controls.</summary>
	public partial class BehaviorManager : Component, ISupportInitialize {
		static BehaviorManager defaultManager;
		public static BehaviorManager Default { get { return defaultManager ?? (defaultManager = new BehaviorManager()); } }
		readonly List<Behavior> behaviors = new List<Behavior>();
		public BehaviorManager() { }
		public BehaviorManager(IContainer container) : this() { if(container != null) container.Add(this); }

		/// <summary>Replaces the behaviours set on the target by an earlier SetBehaviors call; attached ones stay.</summary>
		public void SetBehaviors(object target, Behavior[] items) {
			foreach(Behavior b in GetBehaviors(target)) if(b.SetByList) b.Dispose();
			if(items == null) return;
			foreach(Behavior b in items) {
				if(b == null) continue;
				b.SetByList = true;
				Add(target, b);
			}
		}
		public Behavior[] GetBehaviors(object target) {
			return behaviors.FindAll(b => b.Target == target).ToArray();
		}
		/// <summary>Creates a behaviour of type T, lets the caller set it up, and attaches it to the target.</summary>
		public IDisposable Attach<T>(object target, Action<T> setup = null) where T : Behavior, new() {
			T behavior = new T();
			if(setup != null) setup(behavior);
			Add(target, behavior);
			return behavior;
		}
		void Add(object target, Behavior behavior) {
			if(behavior == null) return;
			behavior.Manager = this;
			behaviors.Add(behavior);
			behavior.Attach(target);
		}
		internal void Remove(Behavior behavior) { behaviors.Remove(behavior); }
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
		protected override void Dispose(bool disposing) {
			if(disposing) foreach(Behavior b in behaviors.ToArray()) b.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.Utils.Behaviors.Common {
	public enum Storage { Registry, File }

	/// <summary>Lets a form snap to screen edges; the stand-in keeps the options only.</summary>
	public partial class SnapWindowBehavior : Behavior {
		public DevExpress.Utils.Controls.SnapOptions Options { get; private set; }
		public static SnapWindowBehavior Create(Type sourceType, DevExpress.Utils.Controls.SnapOptions options) {
			return new SnapWindowBehavior() { Options = options ?? new DevExpress.Utils.Controls.SnapOptions() };
		}
	}

	public partial class PersistenceBehaviorProperties {
		public Storage Storage { get; set; }
		public DefaultBoolean StoreChildLayouts { get; set; }
		public string Path { get; set; }
	}

	/// <summary>
	/// Saves a form's bounds and window state when it closes and puts them back when it loads. With Storage.File
	/// the values go to an XML file at Properties.Path; with Storage.Registry to the current user's registry key Path.
	/// </summary>
	public partial class PersistenceBehavior : Behavior {
		public PersistenceBehaviorProperties Properties { get; } = new PersistenceBehaviorProperties();
		Form Form { get { return Target as Form; } }
		protected override void OnAttach() {
			Form form = Form;
			if(form == null) return;
			form.Load += OnFormLoad;
			form.FormClosing += OnFormClosing;
			if(form.IsHandleCreated) Restore();
		}
		protected override void OnDetach() {
			Form form = Form;
			if(form == null) return;
			form.Load -= OnFormLoad;
			form.FormClosing -= OnFormClosing;
		}
		void OnFormLoad(object sender, EventArgs e) { Restore(); }
		void OnFormClosing(object sender, FormClosingEventArgs e) { Save(); }
		// A key path uses '\\' between its parts; a file path given as the key is split the same way.
		string RegistryKeyName { get { return Properties.Path.Replace('/', '\\').Trim('\\'); } }

		public void Save() {
			Form form = Form;
			if(form == null || string.IsNullOrEmpty(Properties.Path)) return;
			Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			FormWindowState state = form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState;
			string boundsText = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height);
			try {
				if(Properties.Storage == Storage.Registry) {
					using(Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryKeyName)) {
						if(key == null) return;
						key.SetValue("Bounds", boundsText);
						key.SetValue("WindowState", state.ToString());
					}
					return;
				}
				string directory = System.IO.Path.GetDirectoryName(Properties.Path);
				if(!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
				new XDocument(new XElement("Form", new XElement("Bounds", boundsText), new XElement("WindowState", state.ToString()))).Save(Properties.Path);
			}
			catch(Exception e) {
				if(!(e is IOException || e is UnauthorizedAccessException || e is System.Security.SecurityException)) throw;
			}
		}
		public void Restore() {
			Form form = Form;
			if(form == null || string.IsNullOrEmpty(Properties.Path)) return;
			string boundsText = null, stateText = null;
			try {
				if(Properties.Storage == Storage.Registry) {
					using(Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegistryKeyName)) {
						if(key == null) return;
						boundsText = key.GetValue("Bounds") as string;
						stateText = key.GetValue("WindowState") as string;
					}
				}
				else {
					if(!File.Exists(Properties.Path)) return;
					XElement root = XDocument.Load(Properties.Path).Root;
					if(root == null) return;
					boundsText = (string)root.Element("Bounds");
					stateText = (string)root.Element("WindowState");
				}
			}
			catch(Exception e) {
				if(!(e is IOException || e is UnauthorizedAccessException || e is System.Xml.XmlException || e is System.Security.SecurityException)) throw;
				return;
			}
			if(!string.IsNullOrEmpty(boundsText)) {
				string[] parts = boundsText.Split(',');
				int[] v = new int[4];
				if(parts.Length == 4 && Array.TrueForAll(new[] { 0, 1, 2, 3 }, i => int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out v[i])) && v[2] > 0 && v[3] > 0) {
					form.StartPosition = FormStartPosition.Manual;
					form.Bounds = new Rectangle(v[0], v[1], v[2], v[3]);
				}
			}
			FormWindowState state;
			if(!string.IsNullOrEmpty(stateText) && Enum.TryParse(stateText, out state)) form.WindowState = state;
		}
	}
}

namespace DevExpress.Utils.BehaviorSource {
	/// <summary>Tells SnapWindowBehavior that its target is a form.</summary>
	public partial class SnapWindowBehaviorSourceForForm { }
}

namespace DevExpress.Utils.Controls {
	/// <summary>How a window snaps to screen edges and other windows.</summary>
	public partial class SnapOptions {
		public int SnapThreshold { get; set; } = 10;
		public DefaultBoolean SnapToSnapForms { get; set; } = DefaultBoolean.Default;
	}
}

namespace DevExpress.Utils.Behaviors.Common {
	/// <summary>Kinds of marks on a scroll bar.</summary>
	[Flags]
	public enum ScrollAnnotationType { None = 0, Focused = 1, Checked = 2, Selected = 4, SearchResults = 8, Errors = 16, Custom = 32 }
	public partial class ScrollAnnotationsBehaviorProperties {
		public ScrollAnnotationType Type { get; set; }
	}
	/// <summary>Marks rows of a list on its scroll bar; the stand-in keeps the settings and draws nothing.</summary>
	public partial class ScrollAnnotationsBehavior : Behavior {
		public ScrollAnnotationsBehaviorProperties Properties { get; } = new ScrollAnnotationsBehaviorProperties();
	}
}
