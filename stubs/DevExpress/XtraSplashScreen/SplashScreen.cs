// Stand-in for the DevExpress control library (DevExpress.XtraSplashScreen), written from this program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
	/// <summary>Shows splash screens and wait forms. The stand-in shows none, so showing and closing are harmless.</summary>
	public partial class SplashScreenManager : IDisposable
	{
		public static SplashScreenManager Default { get { return null; } }
		public static void CloseDefaultWaitForm() { }
		public static void HideImage() { }
		/// <summary>Registers a skin for splash screens; the stand-in's splash screens use no skins.</summary>
		public static void RegisterUserSkin(DevExpress.Skins.Info.SkinBlobXmlCreator creator) { }
		public void Dispose() { }
	}

	/// <summary>A splash form; it follows the look-and-feel a derived class returns.</summary>
	public partial class SplashScreen : Form, DevExpress.Utils.Win.IStickLookAndFeelForm
	{
		public SplashScreen() { FormBorderStyle = FormBorderStyle.None; StartPosition = FormStartPosition.CenterScreen; ShowInTaskbar = false; }
		protected virtual DevExpress.LookAndFeel.UserLookAndFeel TargetLookAndFeel { get { return null; } }
		void DevExpress.Utils.Win.IStickLookAndFeelForm.OnTargetLookAndFeelStyleChanged() { }
	}
	public partial class DemoSplashScreen : SplashScreen
	{
		public DemoSplashScreen() { }
	}
	public partial class SkinSplashScreen : SplashScreen
	{
		protected DevExpress.XtraEditors.PictureEdit pictureEdit;
		public SkinSplashScreen()
		{
			pictureEdit = new DevExpress.XtraEditors.PictureEdit();
			((Control)pictureEdit).Dock = DockStyle.Fill;
			Controls.Add(pictureEdit);
		}
	}
}
