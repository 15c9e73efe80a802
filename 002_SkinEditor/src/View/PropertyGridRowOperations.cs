using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;
using SkinEditor.Services;

namespace SkinEditor.View {
    /// <summary>
    /// Base of the searches over the property grid's rows: the first row that matches is kept in
    /// <see cref="Row"/> and the iteration stops.
    /// </summary>
    public abstract class FindRowOperationBase : RowOperation {
        public BaseRow Row { get; private set; }
        protected abstract bool IsMatch(BaseRow row);
        public override void Execute(BaseRow row) {
            if(Row == null && row != null && IsMatch(row))
                Row = row;
        }
        public override bool CanContinueIteration(BaseRow row) {
            return Row == null;
        }
    }

    /// <summary>Finds the row bound to a property descriptor (by field name).</summary>
    public class FindRowByPropertyDescriptorOperation : FindRowOperationBase {
        readonly PropertyDescriptor descriptor;
        public FindRowByPropertyDescriptorOperation(PropertyDescriptor descriptor) {
            this.descriptor = descriptor;
        }
        protected override bool IsMatch(BaseRow row) {
            if(descriptor == null || row.Properties == null || row is CategoryRow) return false;
            return row.Properties.FieldName == descriptor.Name;
        }
    }

    /// <summary>Finds a row by its full caption path ("Common→Form→Color", SkinPropertyGridControl.GetRowFullPath).</summary>
    public class FindRowByFullPathOperation : FindRowOperationBase {
        readonly string path;
        readonly bool ignoreCase;
        public FindRowByFullPathOperation(string path, bool ignoreCase) {
            this.path = path;
            this.ignoreCase = ignoreCase;
        }
        protected override bool IsMatch(BaseRow row) {
            return string.Equals(SkinPropertyGridControl.GetRowFullPath(row), path, ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture);
        }
    }

    /// <summary>
    /// Finds the row a navigation name points to: "&lt;owner key&gt;→&lt;property name&gt;"
    /// (SkinPropertiesViewModel.NavigateToRow); the property name is matched against the row's
    /// original name (the last part of its field name before the owner key, as the setting keys
    /// take it) or caption.
    /// </summary>
    public class FindRowByNavigationNameOperation : FindRowOperationBase {
        readonly string propertyName;
        public FindRowByNavigationNameOperation(string navigationName) {
            navigationName = navigationName ?? string.Empty;
            int index = navigationName.LastIndexOf('→');
            propertyName = index < 0 ? navigationName : navigationName.Substring(index + 1);
        }
        protected override bool IsMatch(BaseRow row) {
            if(row.Properties == null || row is CategoryRow || string.IsNullOrEmpty(propertyName)) return false;
            string name = row.Properties.FieldName.Split('→').Last();
            int ownerKey = name.IndexOf(SkinEditorSettingExtension.SkinParameter);
            return (ownerKey < 0 ? name : name.Substring(0, ownerKey)) == propertyName || row.Properties.Caption == propertyName;
        }
    }

    /// <summary>
    /// Shows or hides the category rows with the given caption; with hideEmptyOnly a category is
    /// hidden only when it has no child rows.
    /// </summary>
    public class ChangeVisibilityCategoryRowOperation : RowOperation {
        readonly string caption;
        readonly bool visible;
        readonly bool hideEmptyOnly;
        public ChangeVisibilityCategoryRowOperation(string caption, bool visible, bool hideEmptyOnly) {
            this.caption = caption;
            this.visible = visible;
            this.hideEmptyOnly = hideEmptyOnly;
        }
        public override void Execute(BaseRow row) {
            if(!(row is CategoryRow) || row.Properties == null || row.Properties.Caption != caption) return;
            if(hideEmptyOnly && !visible && row.HasChildren) return;
            row.Visible = visible;
        }
    }

    /// <summary>Orders the property grid's visible rows by caption.</summary>
    public class PGridRowComparer : IComparer {
        public int Compare(object x, object y) {
            BaseRow row1 = x as BaseRow;
            BaseRow row2 = y as BaseRow;
            if(row1 == row2) return 0;
            if(row1 == null) return -1;
            if(row2 == null) return 1;
            return string.Compare(row1.Properties == null ? null : row1.Properties.Caption, row2.Properties == null ? null : row2.Properties.Caption, StringComparison.CurrentCulture);
        }
    }

    /// <summary>View info of the skin property grid (one record).</summary>
    public class MySingleViewInfo : SingleViewInfo {
        public MySingleViewInfo(VGridControlBase grid, bool isPrinting) : base(grid, isPrinting) {
        }
    }

    /// <summary>Row selection store of the skin property grid (CustomSelectedManager).</summary>
    public class CustomRowSelectedManager : RowSelectedManager {
        public CustomRowSelectedManager(VGridControlBase grid) : base(grid) {
        }
    }
}
