/*
 * Captures and reapplies a spreadsheet preview's state: selected ribbon page, ribbon minimized
 * flag, sheet count, sheet names and active sheet. StorePreview packs these into a PreviewSyncInfo
 * under string keys, which RestorePreview reads back, so both methods must use matching keys.
 */
using DevExpress.LookAndFeel;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraSpreadsheet;
using SkinEditor.Preview.Common;
using System.Linq;
namespace SkinEditor.Preview {
    public partial class PreviewSpreadsheet : PreviewObjectBase {

        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel1);
            // Making the skin the controller's parent look and feel lets its bars and docking
            // follow that skin.
            barAndDockingController1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
        }

        public override object StorePreview() {
            PreviewSyncInfo result = new PreviewSyncInfo();
            result.Store("ribbonControl1.SelectedPage.PageIndex", ribbonControl1.SelectedPage.PageIndex);
            result.Store("ribbonControl1.Minimized",              ribbonControl1.Minimized);
            result.Store("spreadsheet.Document.Sheets.Count",     spreadsheet.Document.Sheets.Count);
            // Names are joined into one string with '→' as the separator, and RestorePreview
            // splits on the same character.
            result.Store("spreadsheet.Document.Sheets.Names",
                string.Join('→'.ToString(),
                    spreadsheet.Document.Sheets.Select(x => x.Name)));
            result.Store("spreadsheet.Document.Sheets.ActiveSheet.Name", 
                spreadsheet.Document.Sheets.ActiveSheet.Name);
            return result;
        }

        public override void RestorePreview(object storeObject) {
            PreviewSyncInfo info = storeObject as PreviewSyncInfo;
            // Any object that is not a PreviewSyncInfo is ignored, leaving the preview unchanged.
            if (info == null)
                return;

            ribbonControl1.SelectedPage = ribbonControl1.Pages[info.Restore<int>("ribbonControl1.SelectedPage.PageIndex")];
            ribbonControl1.Minimized =                        info.Restore<bool>("ribbonControl1.Minimized");
            var sheetsCount = info.Restore<int>("spreadsheet.Document.Sheets.Count");
            // Sheets are only added, never removed: a stored count of 3 with 1 current sheet adds
            // 2.
            while (spreadsheet.Document.Sheets.Count < sheetsCount)
                spreadsheet.Document.Worksheets.Add();
            var sheetNames = info.Restore<string>("spreadsheet.Document.Sheets.Names").Split('→');
            // Names are set by position after the sheets exist, so the lookup below can find the
            // active sheet by its restored name.
            for (int i = 0; i < sheetNames.Length; i++)
                spreadsheet.Document.Worksheets[i].Name = sheetNames[i];
            spreadsheet.Document.Sheets.ActiveSheet = spreadsheet.Document.Sheets[info.Restore<string>("spreadsheet.Document.Sheets.ActiveSheet.Name")];
        }
    }
}
