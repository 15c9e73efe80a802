/*
 * Defines a three-level data model where a Record holds one Detail and a list of Details, and each
 * Detail points to an Info; each ID is fixed by the constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace  SkinEditor.Preview.PreviewUserControls.Common{	
	public class Record {
		public Record(int id) {
			ID = id;
			// Details starts as an empty BindingList, which raises list-changed notifications when
			// items are added or removed; the public setter can still replace it.
			Details = new BindingList<Detail>();
		}
		public int ID { get; private set; }
		public string Text { get; set; }
		public string Info { get; set; }
		public decimal? Value { get; set; }
		public DateTime Dt { get; set; }
		public bool State { get; set; }
		public Detail Detail { get; set; }
		public BindingList<Detail> Details { get; set; }
	}
	public class Detail {
		public Detail(int id) {
			ID = id;
		}
		public int ID { get; private set; }
		public int ParentID { get; set; }
		public Info Info { get; set; }
		public int Amount { get; set; }
		public override string ToString() {
			// For a Detail with ID 3 this returns "Detail 3".
			return string.Format("Detail {0}", ID);
		}
	}
	public class Info {
		public Info(int id) {
			ID = id;
		}
		public int ID { get; private set; }
		public string Text { get; set; }
		public string Subject { get; set; }
		public string Description { get; set; }
	}
}
