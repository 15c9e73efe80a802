// Stand-in for the DevExpress control library (DevExpress.Utils), written from this program's calls.
namespace DevExpress.Utils {
	public enum DefaultBoolean { True, False, Default }
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, Wrap, NoWrap }
	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
	public enum HKeyPrefix { Default }
	public enum Locations { Default, Left, Top, Right, Bottom }
	public enum ToolTipAnchor { Default }
	public enum FormatType { None, Numeric, DateTime, Custom }
}
