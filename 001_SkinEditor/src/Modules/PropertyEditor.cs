/*
 * Wraps a PropertyGrid that edits the entries of a Hashtable as if they were properties. Setting
 * Properties builds a VirtualObject that holds one EntryDescriptor per key, ordered by the key's
 * text. Each descriptor reads and writes the table slot directly, so edits land in the caller's
 * table at once. Keys added to the table later show only after Properties is assigned again.
 */
namespace SkinEditor.Modules
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using SkinEditor.Common;

	/// <summary>
	/// Property grid over a skin's or element's custom properties (the live Hashtable of a
	/// SkinCustomProperties): one row per key, edits are written back into the table.
	/// </summary>
	public class PropertyEditor : UserControl
	{
		readonly PropertyGrid grid;
		Hashtable properties;

		public event PropertyValueChangedEventHandler PropertyValueChanged;

		public PropertyEditor() {
			grid = new PropertyGrid();
			grid.Dock = DockStyle.Fill;
			grid.HelpVisible = false;
			grid.ToolbarVisible = false;
			grid.PropertySort = PropertySort.Alphabetical;
			// Forwards grid edits with the grid, not this control, as the sender.
			grid.PropertyValueChanged += (s, e) => { if(PropertyValueChanged != null) PropertyValueChanged(grid, e); };
			Controls.Add(grid);
		}
		/// <summary>The grid itself (the sender of PropertyValueChanged).</summary>
		public PropertyGrid PGrid { get { return grid; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Hashtable Properties {
			get { return properties; }
			set {
				properties = value;
				if(value == null) {
					grid.SelectedObject = null;
					return;
				}
				var rows = new VirtualObject();
				rows.Properties.AddRange(value.Keys.Cast<object>().OrderBy(k => k.ToString()).Select(k => (PropertyDescriptor)new EntryDescriptor(value, k)));
				grid.SelectedObject = rows;
			}
		}

		class EntryDescriptor : PropertyDescriptor {
			readonly Hashtable table;
			readonly object key;
			readonly Type type;
			public EntryDescriptor(Hashtable table, object key) : base(key.ToString(), null) {
				this.table = table;
				this.key = key;
				// The type is taken from the value present when the descriptor is built, or string
				// when that value is null; the grid picks its editor from this type.
				this.type = table[key] != null ? table[key].GetType() : typeof(string);
			}
			public override Type ComponentType { get { return typeof(VirtualObject); } }
			public override bool IsReadOnly { get { return false; } }
			public override Type PropertyType { get { return type; } }
			public override bool CanResetValue(object component) { return false; }
			public override object GetValue(object component) { return table[key]; }
			public override void ResetValue(object component) { }
			/// <summary>
			/// Writes straight into the shared table, then notifies the value-change listeners
			/// registered on this descriptor.
			/// </summary>
			public override void SetValue(object component, object value) { table[key] = value; OnValueChanged(component, EventArgs.Empty); }
			public override bool ShouldSerializeValue(object component) { return false; }
		}
	}
}
