// Stand-in for the DevExpress control library (DevExpress.XtraEditors.ViewInfo), written from this program's calls.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo {
	/// <summary>The layout state of an editor as grids and painters see it.</summary>
	public partial class BaseEditViewInfo {
		public BaseEditViewInfo(RepositoryItem item) { Item = item; }
		public virtual RepositoryItem Item { get; private set; }
		public virtual bool FillBackground { get; set; } = true;
		public virtual AppearanceObject PaintAppearance { get; } = new AppearanceObject();
		public virtual void CalcViewInfo() { }
	}
	public partial class TextEditViewInfo : BaseEditViewInfo {
		public TextEditViewInfo(RepositoryItem item) : base(item) { }
		public virtual Image ContextImage { get; set; }
	}
	public partial class ColorEditViewInfo : TextEditViewInfo {
		public ColorEditViewInfo(RepositoryItem item) : base(item) { }
	}
}
