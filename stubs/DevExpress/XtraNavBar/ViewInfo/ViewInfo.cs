// Stand-in for the DevExpress control library (DevExpress.XtraNavBar.ViewInfo), written from this program's calls.
namespace DevExpress.XtraNavBar.ViewInfo
{
	/// <summary>Chooses how a NavBarControl paints; the stand-in paints nothing of its own.</summary>
	public partial class BaseViewInfoRegistrator
	{
	}
	public partial class Office3ViewInfoRegistrator : BaseViewInfoRegistrator
	{
	}
}
