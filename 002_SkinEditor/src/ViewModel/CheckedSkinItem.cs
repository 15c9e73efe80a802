/*
 * Pairs a skin item with a check flag for a bindable list. Only Checked raises change
 * notifications. The project and its name are read through the item, so they throw if the item is
 * null.
 */
using DevExpress.Mvvm;
using System.Runtime.CompilerServices;

namespace SkinEditor.ViewModel
{
	public class CheckedSkinItem : BindableBase
	{
		private bool isChecked;

		private SkinItem skinItem;

		public virtual bool Checked
		{
			get
			{
				return isChecked;
			}
			set
			{
				SetProperty(ref isChecked, value, () => Checked);
			}
		}

		public SkinItem SkinItem
		{
			get
			{
				return skinItem;
			}
		}

		public SkinProject SkinProject
		{
			get
			{
				return skinItem.Project;
			}
		}

		public string SkinProjectName
		{
			get
			{
				return SkinProject.Name;
			}
		}

		public CheckedSkinItem(SkinItem skinItem, bool @checked)
		{
			this.skinItem = skinItem;
			this.isChecked = @checked;
		}
	}
}
