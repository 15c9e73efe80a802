/*
 * Shared declarations for the skin editor, spread over several namespaces: enums for images,
 * glyphs, settings and localized text keys, string tables used as message and view identifiers,
 * and service and preview interfaces. Nearly everything here is a declaration with no behavior.
 * The behavior is in PropertyGridExpandedInfo and SkinPropertyGridControlExtensions. Those
 * extensions take saved row information (focused, selected or expanded rows, each carrying a
 * Descriptor) and map it back onto the current grid. They do this by running one
 * FindRowByPropertyDescriptorOperation over the grid's RowsIterator for each saved row. Saved
 * selected and expanded rows that the search no longer finds are dropped from the results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.UserSkins;

namespace SkinEditor
{
    /// <summary>
    /// There are two members, so CSharp (ordinal 0) is the value a field of this type holds before
    /// it is set.
    /// </summary>
    public enum CodeSnippetLang
    {
        CSharp,
        VB,
    }
}

namespace SkinEditor.Common
{
    /// <summary>
    /// Default is ordinal 0, so an uninitialized value of this enum means Default. None is ordinal
    /// 3, not 0.
    /// </summary>
    public enum ColorizationMode
    {
        Default,
        Color1,
        Color2,
        None
    }

    /// <summary>
    /// SVGPaletteColor is ordinal 0 and is therefore the default(ColorType) value.
    /// </summary>
    public enum ColorType
    {
        SVGPaletteColor,
        SystemColor,
        CustomColor
    }
}

namespace SkinEditor.Localization
{
    /// <summary>
    /// Keys for localized UI text. No member has an explicit value, so each is numbered by position
    /// starting from Close = 0. Inserting or reordering members renumbers every member after the
    /// change.
    /// </summary>
    public enum SkinEditorStringId
    {
        Close,
        Yes,
        No,
        Cancel,
        OK,
        Replace,
        KeepBoth,
        Delete,
        Rename,
        Create,
        Activate,
        Deactivate,
        MessageBoxRemoveSettingConfirmation,
        MessageBoxOpenOtherProjectConfirmation,
        MessageBoxResetToDefaultSettingConfirmation,
        MessageBoxRemoveImageConfirmation,
        MessageBoxRemoveGlyphConfirmation,
        MessageBoxRemoveElementConfirmation,
        MessageBoxRenameElementWarning,
        MessageBoxRenameGroupWarning,
        MessageBoxNoClipboardWarning,
        MessageBoxNoSkinInProjectWarning,
        MessageBoxElementExistWarning,
        MessageBoxSaveChanges,
        MessageBoxRemovePropertyConfirmation,
        MessageBoxRemoveRecentItemConfirmation,
        MessageBoxInvalidFilePath,
        MessageBoxRemoveSkinConfirmation,
        MessageBoxPasteNewPropertiesConfirmation,
        MessageBoxRenameSkinItemConfirmation,
        MessageBoxPasteToCommonPalette,
        MessageBoxRemoveColorCommonPaletteConfirmation,
        MessageBoxRemoveGradientStopConfirmation,
        MessageBoxRemovePaletteCommonPaletteConfirmation,
        MessageBoxSaveCommonPaletteConfirmation,
        MessageBoxFailedLoadProjectWarning,
        MessageBoxFailedOpenProjectWarning,
        MessageBoxFailedCreateProjectWarning,
        MessageBoxFailedCreateSkinWarning,
        MessageBoxUpdateSettingsConfirmation,
        MessageBoxExternalPreviewApplicationException,
        MessageBoxSkinLocationExceptionOnLoad,
        MessageBoxPropertyExistWarning,
        MessageBoxCreateNewElement,
        DragDropDescription,
        ImageDescription,
        GlyphDescription,
        DialogColorName,
        DialogColorNameNew,
        DialogColorNameNullValueText,
        DialogSkinName,
        DialogSkinNameNullValueText,
        DialogElementName,
        DialogElementNameNew,
        DialogElementNameNullValueText,
        DialogGroupName,
        DialogGroupNameNew,
        DialogGroupNameNullValueText,
        DialogPropertyName,
        DialogPropertyNameNew,
        DialogApplyProperty,
        DialogActivateProperty,
        DialogDeactivateProperty,
        DialogPastePropertyValue,
        DialogPropertyNameNullValueText,
        DialogImageStateName,
        DialogActivateSkinElement,
        DialogCreateSkinElement,
        DialogDeleteSkinElement,
        DialogDuplicateSkinElement,
        DialogDuplicatePaletteColor,
        DialogPasteImage,
        DialogPasteGlyph,
        DialogPasteGraphics,
        DialogPasteStyle,
        DialogPasteGraphicsAndStyle,
        DialogPasteItem,
        DialogNewProperties,
        DialogPastePalette,
        DialogPasteElement,

        /// <summary>
        /// The blank line does not restart numbering: Keep continues directly after
        /// DialogPasteElement.
        /// </summary>
        Keep,
        Open,
        CloseWithoutSaving,
        SaveAndClose,
        MessageBoxGroupNameReserved,
        MessageBoxFindEverythingWarning,
        Paste,
        SkipAll,
        Copy,
        DuplicateSkinItemDescriptionText,
        FilterSkinItemDescriptionText,
        FilterPropertiesDescriptionText,
        FilterPropertiesForElementCopyDescriptionText,
        ActivatePropertiesDescriptionText,
        DeactivatePropertiesDescriptionText,
        PastePropertiesValueDescriptionText,
        ActivateSkinElementDescriptionText,
        DeleteSkinElementDescriptionText,

        /// <summary>
        /// ImportFail and ImportSuccess are the last two members, so new keys appended after them
        /// leave every existing number unchanged.
        /// </summary>
        ImportFail,
        ImportSuccess
    }
}

namespace SkinEditor.Model
{
    /// <summary>
    /// A [Flags] set. Each member is a distinct power of two, so values combine with bitwise OR:
    /// Left | Top = 2 | 8 = 10. A side is tested with (value &amp; BorderImage.Left) != 0. NoBorder
    /// is 1 rather than 0, so it is a bit of its own and can be set alongside side bits.
    /// default(BorderImage) is 0, which equals no named member.
    /// </summary>
    [Flags]
    public enum BorderImage
    {
        NoBorder = 1,
        Left = 2,
        Right = 4,
        Top = 8,
        Bottom = 16
    }

    /// <summary>
    /// Fill is ordinal 0 and so the default.
    /// </summary>
    public enum FillImage
    {
        Fill,
        NoFill
    }

    /// <summary>
    /// The Display attribute supplies the label shown for each member. Here the ordinal matches the
    /// label: None = 0 reads "0 px", M1 = 1 reads "1 px" and M2 = 2 reads "2 px".
    /// </summary>
    public enum MarginImage
    {
        [Display(Name = "0 px")]
        None,
        [Display(Name = "1 px")]
        M1,
        [Display(Name = "2 px")]
        M2,
    }

    /// <summary>
    /// Unlike MarginImage, ordinals do not equal the pixel labels. R2 is 1 but reads "2 px", R3 is
    /// 2 ("3 px") and R5 is 3 ("5 px"), so casting a member to int does not give its radius in
    /// pixels.
    /// </summary>
    public enum CornerRadiusImage
    {
        [Display(Name = "0 px")]
        None,
        [Display(Name = "2 px")]
        R2,
        [Display(Name = "3 px")]
        R3,
        [Display(Name = "5 px")]
        R5
    }

    /// <summary>
    /// The values are explicit, so WithSeparator stays 1 and WithFullSeparator stays 2 even if
    /// members are reordered.
    /// </summary>
    public enum SeparatorImage
    {
        None = 0,
        WithSeparator = 1,
        WithFullSeparator = 2
    }

    /// <summary>
    /// Ordinals run one below the labels: B1 is 0 and reads "1 px", and B2 is 1 and reads "2 px".
    /// default(BorderWeightImage) is therefore B1, the 1 px border.
    /// </summary>
    public enum BorderWeightImage
    {
        [Display(Name = "1 px")]
        B1,
        [Display(Name = "2 px")]
        B2,
    }

    /// <summary>
    /// Element is ordinal 0 and the default.
    /// </summary>
    public enum ActivateType
    {
        Element,
        SkinProperty,
        SkinColor
    }

    /// <summary>
    /// None is ordinal 0, so an unset direction means None rather than Left.
    /// </summary>
    public enum DirectionGlyph
    {
        None,
        Left,
        Right,
        Up,
        Down,
    }

    /// <summary>
    /// Members are not ordered by size: Medium is 0 and the default, Small is 1 and Large is 2.
    /// Comparing values with &lt; or &gt; therefore does not compare sizes.
    /// </summary>
    public enum SizeGlyph
    {
        Medium,
        Small,
        Large,
    }

    /// <summary>
    /// Like BorderImage, this is a power-of-two flag set, for example Cut | Thin = 2 | 16 = 18.
    /// Normal is 1, not 0, so it can be combined with other styles. default(StyleGlyph) is 0, which
    /// matches no named member.
    /// </summary>
    [Flags]
    public enum StyleGlyph
    {
        Normal = 1,
        Cut = 2,
        Wide = 4,
        Peaked = 8,
        Thin = 16,
        Circle = 32,
    }
}

namespace SkinEditor.Modules
{
    /// <summary>
    /// Image is ordinal 0 and the default.
    /// </summary>
    public enum OverlayItemType
    {
        Image,
        Glyph,
    }
}
namespace SkinEditor.Common
{
    public static class SkinEditorConstant
    {
        /// <summary>
        /// This is a const, so its value is copied into each referencing assembly at compile time.
        /// Changing it takes effect only in code that is recompiled.
        /// </summary>
        public const int BigProjectSkinItemsCount = 4;
    }
}

namespace SkinEditor.ViewModel
{
    /// <summary>
    /// Internal, so it is usable only inside this assembly. None is ordinal 0 and the default.
    /// </summary>
    internal enum SnipperType
    {
        None,
        Assembly,
        Resources,
    }

    /// <summary>
    /// All is ordinal 0 and the default.
    /// </summary>
    public enum ShowValues { All, Same, Different }
}

namespace SkinEditor.Services
{ 
    /// <summary>
    /// Editor-wide settings. ISkinEditorSettingService derives from this interface, so every
    /// settings service exposes these properties next to its per-key setting methods.
    /// </summary>
    public interface ISkinEditorProperties
    {
        Boolean AllowPropertyCategoryAttribute { get; set; }
        Boolean AllowPropertyDisplayNameAttribute { get; set; }
        Boolean AllowSkinElementDisplayName { get; set; }
        Boolean AllowSkinElementGroupName { get; set; }
        /// <summary>
        /// A TimeSpan rather than a bare number, so the unit travels with the value.
        /// </summary>
        TimeSpan AutoSaveInterval { get; set; }
        Boolean CloseMagnifierOnMouseClick { get; set; }
        Boolean CloseFindEverythingOnMouseClick { get; set; }
        Boolean ShowHiddenProperties { get; set; }
        Boolean ShowHiddenSkinElement { get; set; }
        Boolean InstantPreviewRefresh { get; set; }
        Boolean UseInternalSvgIconEditor { get; set; }
        Boolean SynchronizeOpenedSkins { get; set; }
        Boolean FullSkinCreate { get; set; }
        Boolean AutoSave { get; set; }
        int LeftPanelWidth { get; set; }
        int RightPanelWidth { get; set; }
        int BottomPanelHeight { get; set; }
        float MagnifierFactor { get; set; }
        /// <summary>
        /// ISkinEditorSettingService pairs this property with ShouldUpdateSettingsVersion and
        /// UpdateSettingsVersion.
        /// </summary>
        int SettingsVersion { get; set; }
    }   
}

namespace SkinEditor.Common
{
    /// <summary>
    /// Tokens that identify messages by string. Several values differ from their member names:
    /// UpdateLookAndFeel is "Update LookAndFeelPreview", with a space, and UndoRedoStackChanged is
    /// "UpdateUndoRedo". Code matching on raw text must use the value, not the name. All values in
    /// this class are distinct.
    /// </summary>
    public static class MessengerString
    {
        public const string UpdateLookAndFeel = "Update LookAndFeelPreview";
        public const string ShowLivePreview = "Show Live Preview";
        public const string UpdateLivePreview = "UpdateLivePreview";

        public const string LockFileSystemWatcher = "LockFileSystemWatcher";
        public const string UnLockFileSystemWatcher = "UnLockFileSystemWatcher";

        /// <summary>
        /// These two values equal the names of the ShowHiddenSkinElement and ShowHiddenProperties
        /// settings on ISkinEditorProperties, not their own member names.
        /// </summary>
        public const string UpdateShowHiddenSkinElement = "ShowHiddenSkinElement";
        public const string UpdateShowHiddenProperties = "ShowHiddenProperties";

        public const string RefreshPreview = "RefreshPreview";

        public const string CopySelectedItem = "CopySelectedItem";
        public const string PasteItem = "PasteItem";

        public const string OpenLocation = "OpenLocation";
        public const string HighlightSkinElement = "HighlightSkinElement";

        public const string EditImage = "EditImage";
        public const string CreateImage = "CreateImage";
        public const string RefreshPreviewImages = "RefreshPreviewImages";
        public const string UpdateStateImageName = "UpdateStateImageName";

        public const string UndoSelectedItem = "UndoSelectedItem";
        public const string RedoSelectedItem = "RedoSelectedItem";

        /// <summary>
        /// The value "UpdateUndoRedo" differs from the member name, so a new sender or listener
        /// should use the constant rather than retype the name.
        /// </summary>
        public const string UndoRedoStackChanged = "UpdateUndoRedo";
        public const string ClearUndoRedoStack = "ClearUndoRedoStack";

        public const string UpdateAfterUndoRedo = "UpdateAfterUndoRedo";
        public const string UpdateImageOnDisk = "UpdateImageOnDisk";
        public const string UpdateGlyphOnDisk = "UpdateGlyphOnDisk";

        public const string RefreshPropertyGrid = "RefreshPropertyGrid";

        public const string ProjectsChanged = "ProjectsChanged";

        public const string ColorizationModeSelectedItemChanged = "ColorizationModeSelectedItemChanged";
        public const string AllowTouchSelectedItemChanged = "AllowTouchSelectedItemChanged";
        public const string AllowCompactSelectedItemChanged = "AllowCompactSelectedItemChanged";
        public const string IconSvgPaletteSelectedItemChanged = "IconSvgPaletteSelectedItemChanged";
        public const string FillReopenInfo = "FillReopenInfo";

        public const string UpdateInactiveSkinElements = "UpdateInactiveSkinElements";
        public const string SyncRenameElement = "SyncRenameElement";
        public const string SyncRenameGroup = "SyncRenameGroup";
        public const string SyncGroupElement = "SyncGroupElement";
        public const string SyncUnGroupElement = "SyncUnGroupElement";
        public const string SyncDragDropElement = "SyncDragDropElement";
        public const string SyncCreateNewElement = "SyncCreateNewElement";
    }
}


namespace SkinEditor.Common
{
    /// <summary>
    /// View and group identifiers. Every value here equals its member name, unlike MessengerString.
    /// </summary>
    public static class ViewName
    {
        public const string NewProjectView = "NewProjectView";
        public const string NewSkinImageView = "NewSkinImageView";
        public const string NewSkinElementView = "NewSkinElementView";
        public const string NewSkinItemView = "NewSkinItemView";
        public const string RenameEditor = "RenameEditor";
        public const string SkinItemView = "SkinItemView";
        public const string SkinItemSettingPageView = "SkinItemSettingPageView";
        public const string RecentProjectView = "RecentProjectView";
        public const string SkinEditorSettingsView = "SkinEditorSettingsView";
        public const string ProjectManagerView = "ProjectManagerView";
        public const string CompareSkinItemView = "CompareSkinItemView";
        public const string ActivateSkinElementsOrPropertiesView = "ActivateSkinElementsOrPropertiesView";
        public const string PaletteEditorView = "PaletteEditorView";
        public const string ImageStateView = "ImageStateView";
        public const string IconStateView = "IconStateView";
        public const string IconPaletteEditor = "IconPaletteEditor";
        public const string CommonSkinPaletteEditor = "CommonSkinPaletteEditor";
        public const string GradientEditor = "GradientEditor";
        public const string HitTestNavigationView = "HitTestNavigationView";
        public const string NewSkinPropertyView = "NewSkinPropertyView";
        public const string FilterSkinItemCollectionView = "FilterSkinItemCollectionView";
        public const string DuplicatePaletteColorView = "DuplicatePaletteColorView";
        public const string FilterPropertiesCollectionView = "FilterPropertiesCollectionView";
        public const string FindEverythingView = "FindEverythingView";
        public const string AskImageEditorPathView = "AskImageEditorPathView";
        public const string ElementAccessCodeView = "ElementAccessCodeView";
        public const string LightnessEditorView = "LightnessEditorView";
        public const string ItemStateLightnessView = "ItemStateLightnessView";

        public const string MetroUIPreview = "MetroUIPreview";
        public const string DockingPreview = "DockingPreview";
        public const string StandardPreview = "StandardPreview";
        public const string RibbonPreview = "RibbonPreview";
        public const string HamburgerMenuPreview = "HamburgerMenuPreview";

        // Group
        public const string AccordionControl = "AccordionControl";
        public const string Bars = "Bars";
        public const string Chart = "Chart";
        public const string Common = "Common";
        public const string Dashboard = "Dashboard";
        public const string Diagram = "Diagram";
        public const string Docking = "Docking";
        public const string Editors = "Editors";
        public const string Form = "Form";
        public const string Gauges = "Gauges";
        public const string Grid = "Grid";
        public const string HamburgerMenu = "HamburgerMenu";
        public const string Map = "Map";
        public const string MetroUI = "MetroUI";
        public const string NavBar = "NavBar";
        public const string NavigationPane = "NavigationPane";
        /// <summary>
        /// NavigationPane and NavPane are separate keys with different text, so a lookup with one
        /// will not find entries stored under the other.
        /// </summary>
        public const string NavPane = "NavPane";
        public const string PdfViewer = "PdfViewer";
        public const string Printing = "Printing";
        public const string Reports = "Reports";
        public const string Ribbon = "Ribbon";
        public const string RichEdit = "RichEdit";
        public const string Sankey = "Sankey";
        public const string Scheduler = "Scheduler";
        public const string Sparkline = "Sparkline";
        public const string Spreadsheet = "Spreadsheet";
        public const string SvgIcons = "SvgIcons";
        public const string Tab = "Tab";
        public const string TreeMap = "TreeMap";
        public const string VGrid = "VGrid";
        public const string GanttControl = "GanttControl";
    }
}
namespace SkinEditor.Common
{
    /// <summary>
    /// Read-only dialog parameters: the size to open at, whether resizing is allowed, and a caption
    /// image.
    /// </summary>
    public interface ISupportDialogParameters
    {
        System.Drawing.Size FormSize { get; }
        bool AllowFormResize { get; }
        System.Drawing.Image CaptionImage { get; }
    }
}
namespace SkinEditor.Common
{
    /// <summary>
    /// SVG is ordinal 0, so default(SkinEditorImageType) is SVG, not the member named Default
    /// (ordinal 1).
    /// </summary>
    public enum SkinEditorImageType
    {
        SVG,
        Default
    }
}
namespace SkinEditor.Services
{
    /// <summary>
    /// Every per-key call on ISkinEditorSettingService takes a key together with one of these
    /// values, so the type is part of how a setting is addressed.
    /// </summary>
    public enum SkinEditorSettingType
    {
        HideSkinElement,
        HideProperty,
        SkinElementGroupName,
        SkinElementDisplayName,
        PropertyCategoryAttribute,
        PropertyDisplayNameAttribute,
        SkinImageDisplayNames,
        SvgPaletteColorIndex,
    }
}
namespace SkinEditor.Common
{
    /// <summary>
    /// Category and display name each have two string slots, a default and one from settings.
    /// NameKey is a separate settable string.
    /// </summary>
    public interface IVirtualObjectPropertyDescriptor
    {
        string CategoryFromSetting { get; set; }
        string DefaultCategory { get; set; }
        string DisplayNameFromSetting { get; set; }
        string NameKey { get; set; }
        string DefaultDisplayName { get; set; }
    }
}
namespace SkinEditor.Services
{
    /// <summary>
    /// Undo history keyed by an arbitrary owner object, with separate undo and redo stacks for each
    /// owner. HasChanged, Save and RemoveSavedStates are keyed by SkinItem instead.
    /// </summary>
    public interface IUndoManager
    {
        /// <summary>
        /// undoAction and undoValue default to null and parameters is a params array, so a call may
        /// pass only the owner and a description.
        /// </summary>
        void AddToUndoStack(object ownerAsKey, string description, UndoRedoAction undoAction = null, object undoValue = null, params object[] parameters);
        bool CanRedo(object ownerAsKey);
        bool CanUndo(object ownerAsKey);
        Stack<UnitAction> GetRedoStack(object ownerKey);
        Stack<UnitAction> GetUndoStack(object ownerKey);
        bool HasChanged(SkinItem key);
        void Save(SkinItem key);
        void RemoveSavedStates(SkinItem key);
        void Redo(object ownerAsKey);
        void Undo(object ownerAsKey);
    }
    /// <summary>
    /// Receives an owner key, a value and a parameter array, the same three things AddToUndoStack
    /// accepts, and returns an object.
    /// </summary>
    public delegate object UndoRedoAction(object ownerKey, object undoRedoValue, object[] parameters);
    /// <summary>
    /// Each overload adds one argument to the previous one: the text, the owner window, the yes, no
    /// and cancel captions, then cancel and no button visibility. Every overload returns a WinForms
    /// DialogResult.
    /// </summary>
    public interface ISkinMessageBoxService
    {
        DialogResult Show(string messageBoxText);
        DialogResult Show(string messageBoxText, IWin32Window owner);
        DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText);
        DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText);
        DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText);
        DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText, bool cancelButtonVisible);
        DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText, bool cancelButtonVisible, bool noButtonVisible);
    }
    public interface ISkinEditorSettingService : ISkinEditorProperties
    {
        void AddProperties(IEnumerable<SkinEditorSetting> enumerable);
        void AddProperty(string propertyKey, SkinEditorSettingType propertyType, string value);
        bool ContainsProperty(string propertyKey, SkinEditorSettingType propertyType);
        SkinEditorSetting GetProperty(string propertyKey, SkinEditorSettingType propertyType);
        void RemoveProperties(IEnumerable<SkinEditorSetting> enumerable);
        void RemoveProperty(string propertyKey, SkinEditorSettingType propertyType);
        void ResetToDefault();
        bool ShouldUpdateSettingsVersion();
        void UpdateSettingsVersion(bool updateVersionOnly = false);
    }
    /// <summary>
    /// FileName is read-only here but settable on ISaveSkinProjectDialogService.
    /// </summary>
    public interface IOpenSkinProjectDialogService
    {
        DialogResult OpenProject();
        string FileName { get; }
    }
    public interface ISaveSkinProjectDialogService
    {
        DialogResult SaveProject();
        string FileName { get; set; }
    }
}
namespace SkinEditor.Services
{
    /// <summary>
    /// Start and Stop take no arguments and return nothing, so neither call reports success to the
    /// caller.
    /// </summary>
    public interface IAutoSaveService
    {
        void Start();
        void Stop();
    }
    public interface IExternalPreviewManagerService
    {
        void SaveToFile(IList<ExternalPreviewFileInfo> list);
        List<ExternalPreviewFileInfo> ExternalPreviewList { get; }
    }
    public interface IFolderDialogService
    {
        void ShowDialog(string name);
        string FolderPath { get; set; }
    }
    public interface IMRUManagerService
    {
        void AddItem(string fileName);
        void PinnedChanged(string fileName);
        void Remove(string fileName);
        void SaveToMRUFile();
    }
    /// <summary>
    /// The typed and untyped restore calls each take a default value. RestoreProperty has an
    /// overload that also takes the expected Type.
    /// </summary>
    public interface IStorageService
    {
        void AddForm(Form form);
        void AddProperty(string property, object val);
        void Restore();
        void RestoreForm(Form form);
        int RestoreIntProperty(string property, int defaultValue);
        object RestoreProperty(string property, object defaultValue);
        object RestoreProperty(string property, Type propertyType, object defaultValue);
        void Store();
    }
}
namespace SkinEditor.ViewModel
{
    internal interface IRemoveCustomPropertiesSupport
    {
        string[] RemoveCustomProperties { get; }
    }
}
namespace SkinEditor.Common
{
    /// <summary>
    /// Holds expanded-row state for a property grid, either as a list of row info objects or as a
    /// path array.
    /// </summary>
    public class PropertyGridExpandedInfo
    {
        private List<PGRowInfo> expandedRows;
        /// <summary>
        /// Both other constructors chain here first, so ExpandedRows starts as an empty list.
        /// </summary>
        public PropertyGridExpandedInfo()
        {
            this.expandedRows = new List<PGRowInfo>();
        }
        /// <summary>
        /// Replaces the empty list with a new List copied from the array, so later changes to the
        /// array do not reach this object. A null array makes the List constructor throw
        /// ArgumentNullException.
        /// </summary>
        public PropertyGridExpandedInfo(PGRowInfo[] expandedRows) :
            this()
        {
            this.expandedRows = new List<PGRowInfo>(expandedRows);
        }
        /// <summary>
        /// Keeps the empty list from this() and only sets the path, so ExpandedRows here is empty,
        /// not null.
        /// </summary>
        public PropertyGridExpandedInfo(string[] expandedInfoPath) :
            this()
        {
            this.ExpandedInfoPath = expandedInfoPath;
        }
        public List<PGRowInfo> ExpandedRows
        {
            get { return expandedRows; }
            // Stores the caller's list reference without copying, so later edits to that list show
            // up here.
            set { expandedRows = value; }
        }
        /// <summary>
        /// The setter is protected, so only this class and derived classes can assign it. It stays
        /// null unless the string[] constructor ran.
        /// </summary>
        public string[] ExpandedInfoPath { get; protected set; }
    }

    /// <summary>
    /// Extension methods that rebuild live grid rows from saved row information. Each saved entry
    /// that is searched costs one full pass over the grid's RowsIterator.
    /// </summary>
    public static class SkinPropertyGridControlExtensions
    {
        /// <summary>
        /// Passes the saved FocusedRow and a search lambda to MayBe.Get, with null as the last
        /// argument. The lambda runs a FindRowByPropertyDescriptorOperation over the rows and
        /// returns the operation's Row. Unlike the two methods below, no null filter is applied to
        /// the result.
        /// </summary>
        public static DevExpress.XtraVerticalGrid.Rows.BaseRow FindFocusedRow(this SkinEditor.View.SkinPropertyGridControl propertyGrid, PropertyGridSelectedInfo selection)
        {
            DevExpress.XtraVerticalGrid.Rows.BaseRow focusRow = MayBe.Get(selection.FocusedRow, rowInfo =>
            {
                SkinEditor.View.FindRowByPropertyDescriptorOperation searchRowOperation = new SkinEditor.View.FindRowByPropertyDescriptorOperation(rowInfo.Descriptor);
                propertyGrid.RowsIterator.DoOperation(searchRowOperation);
                return searchRowOperation.Row;
            }, null);
            return focusRow;
        }
        /// <summary>
        /// Each saved selected row gets its own search, so three saved rows mean three passes over
        /// the grid. Where drops entries whose search found no row. Where is deferred, so filtering
        /// happens only when the caller enumerates the result and is repeated on every enumeration.
        /// </summary>
        public static IEnumerable<DevExpress.XtraVerticalGrid.Rows.BaseRow> FindSelectedRows(this SkinEditor.View.SkinPropertyGridControl propertyGrid, PropertyGridSelectedInfo selection)
        {
            IEnumerable<DevExpress.XtraVerticalGrid.Rows.BaseRow> selectedRows = MayBe.Get(selection.SelectedRows, rows => rows.Select(rowInfo =>
            {
                SkinEditor.View.FindRowByPropertyDescriptorOperation searchRowOperation = new SkinEditor.View.FindRowByPropertyDescriptorOperation(rowInfo.Descriptor);
                propertyGrid.RowsIterator.DoOperation(searchRowOperation);
                return searchRowOperation.Row;
            }), null).Where(row => row != null);
            return selectedRows;
        }
        /// <summary>
        /// Same search as FindSelectedRows, but over ExpandedRows. ExpandedInfoPath is never read,
        /// so an instance built from a path alone has only its empty ExpandedRows list to search.
        /// </summary>
        public static IEnumerable<DevExpress.XtraVerticalGrid.Rows.BaseRow> FindExpandedRows(this SkinEditor.View.SkinPropertyGridControl propertyGrid, PropertyGridExpandedInfo expansion)
        {
            IEnumerable<DevExpress.XtraVerticalGrid.Rows.BaseRow> expandedRows = MayBe.Get(expansion.ExpandedRows, rows => rows.Select(rowInfo =>
            {
                SkinEditor.View.FindRowByPropertyDescriptorOperation searchRowOperation = new SkinEditor.View.FindRowByPropertyDescriptorOperation(rowInfo.Descriptor);
                propertyGrid.RowsIterator.DoOperation(searchRowOperation);
                return searchRowOperation.Row;
            }), null).Where(row => row != null);
            return expandedRows;
        }
    }
}
namespace SkinEditor.Preview
{
    /// <summary>
    /// Implementers receive a UserLookAndFeel to apply, and nothing is returned.
    /// </summary>
    public interface ISupportUpdateLookAndFeel
    {
        void UpdateLookAndFeel(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel);
    }
}
namespace SkinEditor.Preview
{
    /// <summary>
    /// Internal drawing contract: DoDraw receives a GraphicsCache and a clip rectangle, DoResize
    /// the new bounds, and ForceInitialize a DocumentManager.
    /// </summary>
    internal interface IPreviewClient
    {
        void DoDraw(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle clip);
        void DoResize(Rectangle bounds);
        void ForceInitialize(DevExpress.XtraBars.Docking2010.DocumentManager manager);
    }
    /// <summary>
    /// StorePreview and RestorePreview both use plain object, so the interface fixes no type for
    /// the saved state. Refresh takes no arguments.
    /// </summary>
    public interface IPreviewStoreRestore
    {
        object StorePreview();
        void RestorePreview(object storeObject);
        void Refresh();
    }
}
