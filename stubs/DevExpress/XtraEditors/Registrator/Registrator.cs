// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Registrator), written from this program's calls.
using System;
using System.Collections;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.Registrator {
	/// <summary>Links an editor type name to its editor control, repository item, view info and painter types.</summary>
	public partial class EditorClassInfo {
		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image) {
			Name = name; PropertiesType = propertiesType;
		}
		public virtual string Name { get; private set; }
		public virtual Type PropertiesType { get; private set; }
	}

	/// <summary>The registered editors by name; adding a name again replaces the earlier entry.</summary>
	public partial class EditorClassInfoCollection : CollectionBase {
		public EditorClassInfoCollection() { }
		public EditorClassInfo this[string name] {
			get {
				if(name == null) return null;
				foreach(EditorClassInfo info in List) if(info.Name == name) return info;
				return null;
			}
		}
		public virtual int Add(EditorClassInfo info) {
			EditorClassInfo old = this[info.Name];
			if(old != null) List.Remove(old);
			return List.Add(info);
		}
	}

	public partial class EditorRegistrationInfo {
		static readonly EditorRegistrationInfo defaultInfo = new EditorRegistrationInfo();
		public static EditorRegistrationInfo Default { get { return defaultInfo; } }
		public EditorRegistrationInfo() { }
		public virtual EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
	}

	/// <summary>Names the static method that registers a custom editor.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public partial class UserRepositoryItemAttribute : Attribute {
		public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
		public string RegisterMethodName { get; private set; }
	}
}
