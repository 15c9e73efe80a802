using DevExpress.DashboardCommon;
using DevExpress.Skins;
using SkinEditor.Services;
using SkinEditor.Services.Implementation;

namespace SkinEditor.Common {
    public abstract class VirtualObjectCreator {

    }
    public class SkinElementVirtualObjectCreator : VirtualObjectCreator {

    }
    public class SkinVirtualObjectCreator : VirtualObjectCreator {

    }
}
