// Stand-in for the DevExpress control library (DevExpress.Spreadsheet), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.Spreadsheet {
	public partial class Sheet {
		internal Sheet(string name) { Name = name; }
		public string Name { get; set; }
	}
	public partial class Worksheet : Sheet {
		internal Worksheet(string name) : base(name) { }
	}

	/// <summary>The sheets of a workbook, one of them active.</summary>
	public partial class SheetCollection : IEnumerable<Sheet> {
		readonly IWorkbook workbook;
		internal SheetCollection(IWorkbook workbook) { this.workbook = workbook; }
		public int Count { get { return workbook.Worksheets.Count; } }
		public Sheet this[string name] { get { foreach(var s in workbook.Worksheets) if(string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) return s; return null; } }
		public Sheet ActiveSheet { get; set; }
		public IEnumerator<Sheet> GetEnumerator() { foreach(var w in workbook.Worksheets) yield return w; }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial class WorksheetCollection : IEnumerable<Worksheet> {
		readonly List<Worksheet> list = new List<Worksheet>();
		public int Count { get { return list.Count; } }
		public Worksheet this[int index] { get { return list[index]; } }
		public Worksheet this[string name] { get { return list.Find(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase)); } }
		public Worksheet Add() { return Add(NextName()); }
		/// <summary>
		/// This stub accepts any name, including an empty one or one another sheet already has, and
		/// adds it as a further sheet; the DevExpress Spreadsheet library throws when a new
		/// worksheet's name is already in use.
		/// </summary>
		public Worksheet Add(string name) { var w = new Worksheet(name); list.Add(w); return w; }
		string NextName() {
			for(int i = list.Count + 1; ; i++) { string n = "Sheet" + i; if(this[n] == null) return n; }
		}
		public IEnumerator<Worksheet> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial interface IWorkbook {
		SheetCollection Sheets { get; }
		WorksheetCollection Worksheets { get; }
	}

	public partial class Workbook : IWorkbook {
		public Workbook() {
			Sheets = new SheetCollection(this);
			Sheets.ActiveSheet = Worksheets.Add();
		}
		public SheetCollection Sheets { get; }
		public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
	}
}
