// Stand-in for the DevExpress control library (DevExpress.XtraLayout.Utils), written from this program's calls.
namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
	public enum LayoutMode { Regular, Flow, Table }

	/// <summary>Padding or spacing of a layout item, in pixels per side.</summary>
	public struct Padding
	{
		public Padding(int all) : this(all, all, all, all) { }
		public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
		public override string ToString() { return "{Left=" + Left + ",Right=" + Right + ",Top=" + Top + ",Bottom=" + Bottom + "}"; }
	}
}
