/*
 * Reads a bool from element 0 of the passed object array into RememberChoice and writes each
 * change back, so a caller keeping the array reads the user's choice.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;

namespace SkinEditor.ViewModel
{
	public class RecreateImageOnDiskViewModel : ISupportParameter
	{
		private object[] parameters;

		object ISupportParameter.Parameter
		{
			get
			{
				return parameters[0];
			}
			set
			{
				if (parameters != value)
				{
					parameters = (object[])value;
					RememberChoice = (bool)parameters[0];
				}
			}
		}

		public virtual bool RememberChoice
		{
			get;
			set;
		}

		protected void OnRememberChoiceChanged()
		{
			parameters[0] = RememberChoice;
		}
	}
}
