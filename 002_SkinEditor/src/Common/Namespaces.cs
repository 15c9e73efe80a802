// Namespaces the program imports that hold none of its types (yet). An empty declaration is
// enough for the using directives that name them.
namespace SkinEditor.Commands { }
namespace SkinEditor.Controls { }
namespace SkinEditor.Controls.Svg { }
namespace SkinEditor.Design { }
namespace SkinEditor.Export { }
namespace SkinEditor.Forms { }
namespace SkinEditor.Services.Implementation { }
namespace SkinEditor.TreeListAdapter { }
namespace SkinEditor.Utils { }
namespace SkinEditor.ViewModel.Common { }
namespace SkinEditor.Wrapper { }
