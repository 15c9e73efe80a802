// Stand-in for the DevExpress control library (DevExpress.UserSkins), written from this program's calls.
using DevExpress.Skins;

namespace DevExpress.UserSkins {
	/// <summary>Registers the additional template skins.</summary>
	public static partial class BonusSkins {
		public static void Register() { BuiltInSkins.RegisterBonus(SkinManager.Default); }
	}
}
