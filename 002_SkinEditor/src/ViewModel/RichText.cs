/*
 * Holds a snippet both as RTF markup, which ProjectManagerViewModel sets, and as plain Text, which
 * CopyCode reads.
 */
namespace SkinEditor.ViewModel
{
	public class RichText
	{
		public string RtfText
		{
			get;
			set;
		}

		public string Text
		{
			get;
			set;
		}
	}
}
