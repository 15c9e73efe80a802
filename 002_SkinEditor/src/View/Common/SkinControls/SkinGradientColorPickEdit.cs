/*
 * Colour editor for skin gradients that never shows a popup and treats no button as an action
 * button, so editing happens in the text box. Its static constructor registers the editor, and
 * Properties exposes the repository item as its derived type.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

namespace SkinEditor.View.Common.SkinControls
{
	[ToolboxItem(true)]
	public class SkinGradientColorPickEdit : ColorPickEdit
	{
		static SkinGradientColorPickEdit()
		{
			RepositoryItemSkinGradientColorPickEdit.RegisterSkinGradientColorPickEdit();
		}

		public SkinGradientColorPickEdit()
		{
		}

		protected override bool IsActionButton(EditorButtonObjectInfoArgs buttonInfo)
		{
			return false;
		}

		protected override bool CanShowPopup => false;

		public override string EditorTypeName
		{
			get { return "SkinGradientColorPickEdit"; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemSkinGradientColorPickEdit Properties
		{
			get { return base.Properties as RepositoryItemSkinGradientColorPickEdit; }
		}
	}
}
