/*
 * Exposes an ImageView through a single read-only View property.
 */
using System.Windows.Forms;
using DevExpress.Skins;

namespace SkinEditor.Modules {
	public interface IImageView {
		ImageView View { get; }
	}
}
