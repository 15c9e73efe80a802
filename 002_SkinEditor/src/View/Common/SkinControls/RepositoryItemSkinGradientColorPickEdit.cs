/*
 * Repository item that backs SkinGradientColorPickEdit. It registers the editor under the name
 * SkinGradientColorPickEdit with its own view info and painter. At run time it replaces the
 * default buttons with a single glyph button, and it widens how strings are parsed into colours.
 * Registration, CustomEditName and EditorTypeName all rely on one name string, so they must stay
 * equal for the editor lookup to work.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils;
using SkinEditor.Properties;

namespace SkinEditor.View.Common.SkinControls
{
	[UserRepositoryItem("RegisterSkinGradientColorPickEdit")]
	public class RepositoryItemSkinGradientColorPickEdit : RepositoryItemColorPickEdit
	{
		public static void RegisterSkinGradientColorPickEdit()
		{
			Image image = null;
			// This ties the name to the editor, repository item, view info and painter types;
			// EditorTypeName must return the same name for this entry to be found.
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(RepositoryItemSkinGradientColorPickEdit.CustomEditName, typeof(SkinGradientColorPickEdit), typeof(RepositoryItemSkinGradientColorPickEdit), typeof(SkinColorPickEditViewInfo), new SkinColorPickEditPainter(), true, image));
		}

		static RepositoryItemSkinGradientColorPickEdit()
		{
			// Registering from the static constructor makes sure the entry exists before the first
			// instance is used.
			RepositoryItemSkinGradientColorPickEdit.RegisterSkinGradientColorPickEdit();
		}

		public RepositoryItemSkinGradientColorPickEdit()
		{
		}

		protected override void OnLoaded()
		{
			base.OnLoaded();
			// Buttons are cleared even in design mode; the replacement button is added only at run
			// time.
			this.Buttons.Clear();
			if (!this.DesignMode)
			{
				EditorButtonImageOptions imageOption = new EditorButtonImageOptions()
				{
					SvgImage = Resources.ColorEditDropDown
				};
				EditorButton button = new EditorButton(ButtonPredefines.Glyph, "BrushEditor", -1, true, true, false, imageOption);
				this.Buttons.AddRange(new EditorButton[] { button });
				this.EditFormat.FormatType = FormatType.Custom;
				this.TextEditStyle = TextEditStyles.Standard;
				this.ValidateOnEnterKey = true;
				this.ActionButtonIndex = 1;
			}
		}

		protected override string GetColorDisplayText(Color editValue)
		{
			// System colours that are also known colours are shown by their system name instead of
			// the base text.
			if (CommonColors.IsSystemColor(editValue) && editValue.IsKnownColor)
			{
				return CommonColors.GetSystemColorName(editValue.ToKnownColor(), true);
			}
			return base.GetColorDisplayText(editValue);
		}

		public override void Assign(RepositoryItem item)
		{
			// BeginUpdate with EndUpdate in finally batches the changes Assign makes, and closes
			// the update even when base.Assign throws.
			base.BeginUpdate();
			try
			{
				base.Assign(item);
			}
			finally
			{
				base.EndUpdate();
			}
		}

		private bool IsDefinedColor(string value)
		{
			Color color = Color.FromName(value);
			// Color.FromName gives a colour with IsKnownColor false for names it does not
			// recognise, so this is true only for names the framework knows.
			return color.IsKnownColor || color.IsSystemColor;
		}

		protected override Color ConvertToColor(object editValue)
		{
			Color result;
			if (editValue is string)
			{
				string str = editValue as string;
				// System colour names are tried first, so they never reach the hex path below.
				if (this.IsSystemColor(str))
				{
					result = CommonColors.GetSystemColor(str);
					return result;
				}
				// A bare hex string of 6 to 8 characters gets a leading # before the base parse,
				// so "FF8000" becomes "#FF8000". Named colours such as "Orange", also six letters,
				// are kept out by IsDefinedColor. If the parse yields Color.Empty, the original
				// value falls through to the base conversion.
				if (!IsDefinedColor(str) && str.Length > 5 && str.Length < 9)
				{
					str = "#" + str;
					result = base.ConvertToColor(str);
					if (result != Color.Empty)
					{
						return result;
					}
				}
			}
			result = base.ConvertToColor(editValue);
			return result;
		}

		private bool IsSystemColor(string result)
		{
			return !CommonColors.GetSystemColor(result).IsEmpty;
		}

		public override string EditorTypeName
		{
			get
			{
				return RepositoryItemSkinGradientColorPickEdit.CustomEditName;
			}
		}

		public const string CustomEditName = "SkinGradientColorPickEdit";
	}
}
