// Stand-in for the DevExpress control library (DevExpress.DataAccess.UI), written from this program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.DataAccess.UI {
	/// <summary>A filter editor for a data source. The stand-in shows the filter text of its source view.</summary>
	public partial class FilterEditorControl : BaseControl, IFilterControl {
		readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true };
		object sourceControl;
		public FilterEditorControl() { Controls.Add(text); }
		public object SourceControl {
			get { return sourceControl; }
			set { sourceControl = value; ShowFilter(); }
		}
		public DevExpress.XtraFilterEditor.FilterEditorActiveView ActiveView { get; set; }
		public FilterControlAllowAggregateEditing AllowAggregateEditing { get; set; }
		public Color AppearanceEmptyValueColor { get; set; }
		public Color AppearanceFieldNameColor { get; set; }
		public Color AppearanceGroupOperatorColor { get; set; }
		public Color AppearanceOperatorColor { get; set; }
		public Color AppearanceValueColor { get; set; }
		public bool UseMenuForOperandsAndOperators { get; set; } = true;
		public bool ShowGroupCommandsIcon { get; set; }
		public bool ShowOperandTypeIcon { get; set; }
		public event FilterChangedEventHandler FilterChanged;
		/// <summary>Writes the edited filter back to the source view.</summary>
		public void ApplyFilter() {
			if(sourceControl is DevExpress.XtraGrid.Views.Base.ColumnView view) view.ActiveFilterString = text.Text;
		}
		void ShowFilter() {
			if(sourceControl is DevExpress.XtraGrid.Views.Base.ColumnView view) text.Text = view.ActiveFilterString;
		}
	}
}
