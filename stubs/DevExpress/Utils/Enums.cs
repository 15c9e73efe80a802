// Stand-in for the DevExpress control library (DevExpress.Utils), written from this program's calls.
namespace DevExpress.Utils {
	public enum DefaultBoolean { True, False, Default }
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, Wrap, NoWrap }
	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
	public enum HKeyPrefix { Default, None, Show, Hide }
	public enum Locations { Default, Left, Top, Right, Bottom }
	public enum ToolTipAnchor { Default, Object, Cursor }
	public enum ToolTipLocation { Default, BottomLeft, BottomRight, BottomCenter, TopLeft, TopRight, TopCenter, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }
	public enum ToolTipType { Default, Standard, SuperTip, Flyout }
	public enum FormatType { None, Numeric, DateTime, Custom }
}
