using DevExpress.DashboardCommon;
using DevExpress.Skins;
using SkinEditor.Services;
using SkinEditor.Services.Implementation;

namespace SkinEditor.Common {
    /// <summary>
    /// Declares no members, so an instance carries no state.
    /// </summary>
    public class SkinElementVirtualObjectCreator {

    }
    public class SkinVirtualObjectCreator {

    }
}
