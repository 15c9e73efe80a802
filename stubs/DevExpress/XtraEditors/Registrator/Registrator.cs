// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Registrator), written from this program's calls.
using System;
using System.Collections;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.Registrator {
	/// <summary>Links an editor type name to its editor control, repository item, view info and painter types.</summary>
	public partial class EditorClassInfo {
		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image) {
			Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType;
			Painter = painter; DesignTimeVisible = designTimeVisible; Image = image;
		}
		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
			: this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null) { }
		public virtual string Name { get; private set; }
		public virtual Type EditorType { get; private set; }
		public virtual Type PropertiesType { get; private set; }
		public virtual Type ViewInfoType { get; private set; }
		public virtual BaseEditPainter Painter { get; private set; }
		public virtual bool DesignTimeVisible { get; private set; }
		public virtual Image Image { get; private set; }
	}

	/// <summary>The registered editors by name; adding a name again replaces the earlier entry.</summary>
	public partial class EditorClassInfoCollection : CollectionBase {
		public EditorClassInfoCollection() { }
		public EditorClassInfo this[int index] { get { return (EditorClassInfo)List[index]; } }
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
		public virtual bool Contains(string name) { return this[name] != null; }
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
