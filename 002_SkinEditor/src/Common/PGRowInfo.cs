using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using DevExpress.Skins;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace SkinEditor.Common {
    /// <summary>
    /// A property grid row as the view models see it: either a live row of the grid (with its
    /// descriptor, caption and parent) or a detached name/value pair kept for undo and the
    /// clipboard. Only the plain data is serialized; the value of a live row is taken when it is
    /// serialized.
    /// </summary>
    [Serializable]
    public class PGRowInfo {
        [NonSerialized]
        readonly BaseRow row;
        [NonSerialized]
        readonly Skin skin;
        [NonSerialized]
        PropertyDescriptor descriptor;
        string name;
        string fieldName;
        string displayName;
        object value;
        bool hasValue;
        bool isCategory;
        bool isNested;
        Type propertyType;

        public PGRowInfo(Skin skin, BaseRow row) {
            this.skin = skin;
            this.row = row;
            if(row == null)
                return;
            fieldName = row.Properties.FieldName;
            displayName = row.Properties.Caption;
            isCategory = row is CategoryRow;
            isNested = row.ParentRow != null && !(row.ParentRow is CategoryRow);
            PropertyGridControl grid = row.Grid as PropertyGridControl;
            if(grid != null && !isCategory)
                descriptor = grid.GetPropertyDescriptor(row);
        }
        public PGRowInfo(object owner, string name, object value, bool isCategory) {
            this.skin = owner as Skin;
            this.name = name;
            this.fieldName = name;
            this.displayName = name;
            this.value = value;
            this.hasValue = true;
            this.isCategory = isCategory;
        }
        public BaseRow Row { get { return row; } }
        public BaseRow ParentRow { get { return row != null ? row.ParentRow : null; } }
        public PropertyDescriptor Descriptor {
            get { return descriptor; }
            set { descriptor = value; }
        }
        /// <summary>
        /// The property key; defaults to the descriptor name and is set to the bare key by the
        /// view models.
        /// </summary>
        public string Name {
            get {
                if(name != null)
                    return name;
                return descriptor != null ? descriptor.Name : fieldName;
            }
            set { name = value; }
        }
        public string FieldName { get { return fieldName; } }
        public string DisplayName { get { return displayName; } }
        public bool IsCategory { get { return isCategory; } }
        public bool IsNested { get { return isNested; } }
        public Type PropertyType {
            get {
                if(descriptor != null)
                    return descriptor.PropertyType;
                if(propertyType != null)
                    return propertyType;
                return value != null ? value.GetType() : null;
            }
        }
        /// <summary>
        /// A detached pair returns its value; a live row returns a snapshot of the row's value.
        /// </summary>
        public object GetValue() {
            if(hasValue)
                return value;
            return descriptor != null ? descriptor.GetValueEx() : null;
        }
        public IEnumerable<PGRowInfo> GetChildRowsInfo() {
            List<PGRowInfo> result = new List<PGRowInfo>();
            if(row == null)
                return result;
            foreach(BaseRow child in row.ChildRows)
                result.Add(new PGRowInfo(skin, child));
            return result;
        }
        [NonSerialized]
        bool valueTakenForSerialization;
        [OnSerializing]
        void OnSerializing(StreamingContext context) {
            if(!hasValue) {
                value = GetValue();
                hasValue = true;
                valueTakenForSerialization = true;
            }
            if(name == null)
                name = Name;
            propertyType = PropertyType;
        }
        /// <summary>
        /// A live row goes back to reading its row, so the copy does not freeze it.
        /// </summary>
        [OnSerialized]
        void OnSerialized(StreamingContext context) {
            if(!valueTakenForSerialization)
                return;
            valueTakenForSerialization = false;
            hasValue = false;
            value = null;
        }
    }
}
