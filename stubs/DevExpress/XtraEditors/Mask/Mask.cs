// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Mask), written from this program's calls.
namespace DevExpress.XtraEditors.Mask {
	public enum MaskType { None, RegEx }

	/// <summary>An input mask: its kind and its mask text.</summary>
	public partial class MaskProperties {
		public MaskProperties() { }
		public virtual MaskType MaskType { get; set; }
		public virtual string EditMask { get; set; } = string.Empty;
		public virtual void Assign(MaskProperties source) {
			if(source == null) return;
			MaskType = source.MaskType; EditMask = source.EditMask;
		}
	}
}
