// Stand-in for the DevExpress control library (DevExpress.Utils), written from this program's calls.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils {
	public enum GroupStyle { Default, Card }

	/// <summary>How a value is turned into display text.</summary>
	public partial class FormatInfo {
		public FormatInfo() { }
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; } = string.Empty;
		public void Assign(FormatInfo source) {
			if(source == null) return;
			FormatType = source.FormatType;
			FormatString = source.FormatString;
		}
	}

	/// <summary>A keyboard shortcut.</summary>
	public partial class KeyShortcut {
		public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
		public KeyShortcut() : this(Keys.None) { }
		public KeyShortcut(Keys key) { Key = key; }
		public Keys Key { get; private set; }
		public bool IsExist { get { return Key != Keys.None; } }
		public override string ToString() { return IsExist ? new KeysConverter().ConvertToString(Key) : string.Empty; }
	}
}
