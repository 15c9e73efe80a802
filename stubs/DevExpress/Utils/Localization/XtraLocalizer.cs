// Stand-in for the DevExpress control library (DevExpress.Utils.Localization), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using DevExpress.Utils.Localization.Internal;

namespace DevExpress.Utils.Localization {
	/// <summary>
	/// Table of strings by id. A derived class fills the table in PopulateStringTable with AddString;
	/// the localizer in use is Active, handed out by the active-localizer provider.
	/// </summary>
	public abstract partial class XtraLocalizer<T> where T : struct {
		static ActiveLocalizerProvider<T> activeLocalizerProvider;
		readonly Dictionary<T, string> stringTable = new Dictionary<T, string>();
		bool populated;

		protected XtraLocalizer() { }

		public static XtraLocalizer<T> Active {
			get { return activeLocalizerProvider == null ? null : activeLocalizerProvider.GetActiveLocalizer(); }
			set {
				if(activeLocalizerProvider == null) activeLocalizerProvider = new DefaultActiveLocalizerProvider<T>(value);
				else activeLocalizerProvider.SetActiveLocalizer(value);
			}
		}
		public static void SetActiveLocalizerProvider(ActiveLocalizerProvider<T> value) {
			activeLocalizerProvider = value;
		}

		public abstract XtraLocalizer<T> CreateResXLocalizer();
		protected virtual void PopulateStringTable() { }
		protected virtual void AddString(T id, string value) { stringTable[id] = value; }
		protected Dictionary<T, string> StringTable {
			get {
				EnsurePopulated();
				return stringTable;
			}
		}
		void EnsurePopulated() {
			if(populated) return;
			populated = true;
			PopulateStringTable();
		}
		/// <summary>The string of the id; an id with no string gives an empty string.</summary>
		public virtual string GetLocalizedString(T id) {
			string result;
			return StringTable.TryGetValue(id, out result) ? result : string.Empty;
		}
	}

	/// <summary>
	/// Reads the strings from a resource set (by the id's name) and falls back to the table of the
	/// localizer it was built around for every id the resources lack, or when there are no resources.
	/// </summary>
	public abstract partial class XtraResXLocalizer<T> : XtraLocalizer<T> where T : struct {
		readonly XtraLocalizer<T> embeddedLocalizer;
		ResourceManager manager;
		bool managerCreated, resourcesMissing;

		protected XtraResXLocalizer(XtraLocalizer<T> embeddedLocalizer) {
			this.embeddedLocalizer = embeddedLocalizer;
		}
		protected abstract ResourceManager CreateResourceManagerCore();
		protected ResourceManager Manager {
			get {
				if(!managerCreated) {
					managerCreated = true;
					try { manager = CreateResourceManagerCore(); }
					catch(Exception) { manager = null; }
				}
				return manager;
			}
		}
		public override XtraLocalizer<T> CreateResXLocalizer() { return this; }
		protected virtual string GetResourceString(T id) {
			ResourceManager rm = Manager;
			if(rm == null || resourcesMissing) return null;
			string name = id.ToString();
			try {
				string value = rm.GetString(typeof(T).Name + "." + name);
				if(value == null) value = rm.GetString(name);
				return value;
			}
			catch(MissingManifestResourceException) {
				resourcesMissing = true;
				return null;
			}
			catch(MissingSatelliteAssemblyException) {
				resourcesMissing = true;
				return null;
			}
		}
		public override string GetLocalizedString(T id) {
			string result = GetResourceString(id);
			if(result != null) return result;
			if(embeddedLocalizer != null) return embeddedLocalizer.GetLocalizedString(id);
			return base.GetLocalizedString(id);
		}
	}
}

namespace DevExpress.Utils.Localization.Internal {
	/// <summary>Hands out the localizer in use for one id type.</summary>
	public abstract partial class ActiveLocalizerProvider<T> where T : struct {
		readonly XtraLocalizer<T> defaultLocalizer;
		protected ActiveLocalizerProvider(XtraLocalizer<T> defaultLocalizer) {
			this.defaultLocalizer = defaultLocalizer;
		}
		public XtraLocalizer<T> GetActiveLocalizer() { return GetActiveLocalizerCore() ?? defaultLocalizer; }
		public void SetActiveLocalizer(XtraLocalizer<T> localizer) { SetActiveLocalizerCore(localizer); }
		protected abstract XtraLocalizer<T> GetActiveLocalizerCore();
		protected abstract void SetActiveLocalizerCore(XtraLocalizer<T> localizer);
	}

	/// <summary>One active localizer for the whole application; null means the default one.</summary>
	public partial class DefaultActiveLocalizerProvider<T> : ActiveLocalizerProvider<T> where T : struct {
		XtraLocalizer<T> activeLocalizer;
		public DefaultActiveLocalizerProvider(XtraLocalizer<T> defaultLocalizer) : base(defaultLocalizer) { }
		protected override XtraLocalizer<T> GetActiveLocalizerCore() { return activeLocalizer; }
		protected override void SetActiveLocalizerCore(XtraLocalizer<T> localizer) { activeLocalizer = localizer; }
	}
}
