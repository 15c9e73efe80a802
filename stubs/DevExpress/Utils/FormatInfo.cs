// Stand-in for the DevExpress control library (DevExpress.Utils), written from this program's calls.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils {
	public enum GroupStyle { Default, Light, Title, Card, Inherited }

	/// <summary>How a value is turned into display text.</summary>
	public partial class FormatInfo {
		public FormatInfo() { }
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; } = string.Empty;
		public bool IsEmpty { get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString); } }
		public void Assign(FormatInfo source) {
			if(source == null) return;
			FormatType = source.FormatType;
			FormatString = source.FormatString;
		}
		public void Reset() {
			FormatType = FormatType.None;
			FormatString = string.Empty;
		}
		/// <summary>The value formatted by FormatString ("{0:...}" or a plain format such as "N2").</summary>
		public virtual string GetDisplayText(object value) {
			if(value == null) return string.Empty;
			if(FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value, CultureInfo.CurrentCulture);
			try {
				if(FormatString.Contains("{")) return string.Format(CultureInfo.CurrentCulture, FormatString, value);
				IFormattable formattable = value as IFormattable;
				return formattable != null ? formattable.ToString(FormatString, CultureInfo.CurrentCulture) : value.ToString();
			}
			catch(FormatException) {
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			}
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
