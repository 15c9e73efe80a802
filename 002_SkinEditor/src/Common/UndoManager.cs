/*
 * Declares an UndoManager class with no members, plus an alias for a dictionary from string keys
 * to SkinElementStatesInfo values.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.DashboardCommon;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Skins.Info;
using DevExpress.Utils.Svg;
using ElementInfoInUndoStack = System.Collections.Generic.Dictionary<string, SkinEditor.Common.SkinElementStatesInfo>;
using SkinEditor.Model;
using SkinEditor.ViewModel;

namespace SkinEditor.Common {
    public class UndoManager {

    }

}
