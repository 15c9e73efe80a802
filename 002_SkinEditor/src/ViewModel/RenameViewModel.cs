/*
 * Dialog view model fed by the array from GetDialogParameters: name, null-value text, caption and
 * apply-button caption. Edits to Name are written back into element 0, so the caller reads the new
 * name from its own array.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;

namespace SkinEditor.ViewModel
{
	public class RenameViewModel : ISupportParameter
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
					Name = (parameters[0] as string);
					NullValueText = (parameters[1] as string);
					// An empty name is replaced by the null-value text. The array is already
					// stored at this point, so the Name change hook copies that text into element
					// 0 as well.
					if (string.IsNullOrEmpty(Name))
					{
						Name = NullValueText;
					}
					TextBoxCaption = (parameters[2] as string);
					TextBoxCaptionVisible = !string.IsNullOrEmpty(TextBoxCaption);
					ApplyButtonCaption = (parameters[3] as string);
				}
			}
		}

		public virtual string Name
		{
			get;
			set;
		}

		public virtual string NullValueText
		{
			get;
			set;
		}

		public virtual string TextBoxCaption
		{
			get;
			set;
		}

		public virtual bool TextBoxCaptionVisible
		{
			get;
			set;
		}

		public virtual string ApplyButtonCaption
		{
			get;
			set;
		}

		protected void OnNameChanged()
		{
			parameters[0] = Name;
		}

		/// <summary>
		/// The caption is stored as an empty string when it is not meant to be visible, and the
		/// setter derives visibility from that emptiness. RenameSkinItem passes false, so no
		/// caption is shown.
		/// </summary>
		public static object[] GetDialogParameters(string name, string nullValueText, string textBoxCaption, bool textBoxCaptionVisible, string applyButtonCaption)
		{
			return new object[4]
			{
				name,
				nullValueText,
				textBoxCaptionVisible ? textBoxCaption : string.Empty,
				applyButtonCaption
			};
		}
	}
}
