/*
 * Supplies the skin editor's interface strings through the DevExpress localizer mechanism, keyed
 * by SkinEditorStringId. The static constructor installs a provider whose default localizer is
 * SkinEditorResXLocalizer. That localizer reads the compiled LocalizationRes resources and is
 * built over a SkinEditorLocalizer, whose PopulateStringTable holds the English text. Callers read
 * text through GetString, which asks whatever localizer is Active at that moment, so assigning
 * Active changes the strings for every later lookup.
 */
using System;
using System.Resources;
using DevExpress.Utils.Localization;
using DevExpress.Utils.Localization.Internal;

namespace SkinEditor.Localization {
    /// <summary>
    /// The generic base keeps one shared Active localizer for each id type. This subclass adds the
    /// English table and static entry points that spare callers from spelling out the generic type.
    /// </summary>
    public class SkinEditorLocalizer : XtraLocalizer<SkinEditorStringId> {
        /// <summary>
        /// Runs once, before the first use of any static member such as GetString or Active, so a
        /// provider is installed before the first lookup. CreateDefaultLocalizer builds a
        /// SkinEditorResXLocalizer, whose constructor creates a plain SkinEditorLocalizer. That
        /// nested construction happens while this static constructor is still running, and the
        /// runtime does not run it a second time.
        /// </summary>
        static SkinEditorLocalizer() {
            XtraLocalizer<SkinEditorStringId>.SetActiveLocalizerProvider(new DefaultActiveLocalizerProvider<SkinEditorStringId>(CreateDefaultLocalizer()));
        }

        /// <summary>
        /// Returns the resource-backed localizer, the same type that CreateResXLocalizer produces,
        /// not an instance of this class.
        /// </summary>
        public static XtraLocalizer<SkinEditorStringId> CreateDefaultLocalizer() {
            return new SkinEditorResXLocalizer();
        }

        /// <summary>
        /// Forwards to the base's static Active property. Assigning it replaces the localizer for
        /// all callers at once, because GetString reads it again on every call.
        /// </summary>
        public static XtraLocalizer<SkinEditorStringId> Active {
            get { return XtraLocalizer<SkinEditorStringId>.Active; }
            set { XtraLocalizer<SkinEditorStringId>.Active = value; }
        }

        /// <summary>
        /// Resolves the id against the localizer that is Active at call time, with no caching here.
        /// Entries containing {0} or {1} come back as raw templates, which the caller still has to
        /// fill in.
        /// </summary>
        public static string GetString(SkinEditorStringId id) {
            return Active.GetLocalizedString(id);
        }

        /// <summary>
        /// The base class calls this when it needs a resource-based localizer; each call returns a
        /// new SkinEditorResXLocalizer.
        /// </summary>
        public override XtraLocalizer<SkinEditorStringId> CreateResXLocalizer() {
            return new SkinEditorResXLocalizer();
        }

        /// <summary>
        /// Fills the built-in English table, pairing one id with its text through AddString. A new
        /// SkinEditorStringId member gets built-in text only if a line is added here.
        /// </summary>
        protected override void PopulateStringTable() {
			// Short upper-case button captions. Some id names differ from their text; for example,
			// Keep is shown as KEEP OPEN.
			AddString(SkinEditorStringId.Close, "CLOSE");
			AddString(SkinEditorStringId.Yes, "YES");
			AddString(SkinEditorStringId.No, "NO");
			AddString(SkinEditorStringId.Cancel, "CANCEL");
			AddString(SkinEditorStringId.OK, "OK");
			AddString(SkinEditorStringId.Replace, "REPLACE");
			AddString(SkinEditorStringId.KeepBoth, "KEEP BOTH");
			AddString(SkinEditorStringId.Delete, "DELETE");
			AddString(SkinEditorStringId.Rename, "RENAME");
			AddString(SkinEditorStringId.Create, "CREATE");
			AddString(SkinEditorStringId.Keep, "KEEP OPEN");
			AddString(SkinEditorStringId.Open, "OPEN");
			AddString(SkinEditorStringId.Paste, "PASTE");
			AddString(SkinEditorStringId.SkipAll, "SKIP ALL");
			AddString(SkinEditorStringId.Copy, "COPY");
			AddString(SkinEditorStringId.Activate, "ACTIVATE");
			AddString(SkinEditorStringId.Deactivate, "DEACTIVATE");

			// Explanatory texts for the selection dialogs. The escaped quoted words Paste and Skip
			// All in the FilterProperties entries echo the PASTE and SKIP ALL captions above, so
			// renaming one of those captions leaves this wording out of step.
			AddString(SkinEditorStringId.DuplicateSkinItemDescriptionText, "Select the skins to which the copied element should paste.");
			AddString(SkinEditorStringId.FilterSkinItemDescriptionText, "Select skins you wish to browse and modify. Other skins will be hidden, but remain included in the project.");
			AddString(SkinEditorStringId.FilterPropertiesDescriptionText, "Copied elements contain properties that are not available for target elements. Select properties to be added to these target elements and click \"Paste\". To copy shared properties only, click \"Skip All\".");
			AddString(SkinEditorStringId.FilterPropertiesForElementCopyDescriptionText, "Source element contains custom properties. Select properties to be added to target element and click \"Paste\".");
			AddString(SkinEditorStringId.ActivatePropertiesDescriptionText, "Select the skins where property should be activated.");
			AddString(SkinEditorStringId.DeactivatePropertiesDescriptionText, "Select the skins where property should be deactivated.");
			AddString(SkinEditorStringId.PastePropertiesValueDescriptionText, "Select the skins where property value should be pasted.");
			AddString(SkinEditorStringId.ActivateSkinElementDescriptionText, "Select the skins where element should be activated.");
			AddString(SkinEditorStringId.DeleteSkinElementDescriptionText, "Select the skins where element should be deleted.");

			AddString(SkinEditorStringId.CloseWithoutSaving, "CLOSE WITHOUT SAVING");
			// In WinForms caption text a single & marks the next letter as a mnemonic, while the
			// doubled && shows one literal ampersand, so this reads SAVE & CLOSE when used as such
			// a caption.
			AddString(SkinEditorStringId.SaveAndClose, "SAVE && CLOSE");

			// Message templates. {0} is a composite-format placeholder, and string.Format throws
			// FormatException if it gets no argument for an index that appears in the text.
			AddString(SkinEditorStringId.MessageBoxGroupNameReserved, "Group name <{0}> is reserved. Please choose another name.");
			AddString(SkinEditorStringId.MessageBoxRemoveSettingConfirmation, "Are you sure you want to delete selected settings items?");
			AddString(SkinEditorStringId.MessageBoxOpenOtherProjectConfirmation, "Do you want to close currently opened projects?");
			AddString(SkinEditorStringId.MessageBoxResetToDefaultSettingConfirmation, "Are you sure you want to reset to default settings?");
			AddString(SkinEditorStringId.MessageBoxRemoveImageConfirmation, "Are you sure you want to remove the image?");
			AddString(SkinEditorStringId.MessageBoxRemoveGlyphConfirmation, "Are you sure you want to remove the glyph?"); 
			AddString(SkinEditorStringId.MessageBoxRemoveElementConfirmation, "Are you sure you want to deactivate selected items?");

			AddString(SkinEditorStringId.MessageBoxRenameElementWarning, "Parent group already contains item <{0}>. Please choose another name.");
			AddString(SkinEditorStringId.MessageBoxRenameGroupWarning, "Parent group already contains child group <{0}>. Please choose another name.");
			AddString(SkinEditorStringId.MessageBoxNoClipboardWarning, "No Clipboard Data");
			AddString(SkinEditorStringId.MessageBoxNoSkinInProjectWarning, "The operation is not available, because the project has only one skin.");
			// Takes two arguments. For example, formatting it with "Button" and "Skin1" gives
			// "Element <Button> already exists in Skin1."
			AddString(SkinEditorStringId.MessageBoxElementExistWarning, "Element <{0}> already exists in {1}.");

			AddString(SkinEditorStringId.MessageBoxSaveChanges, "Do you want to save changes to {0}?");
			AddString(SkinEditorStringId.MessageBoxRemovePropertyConfirmation, "Are you sure you want to deactivate the property?");
			AddString(SkinEditorStringId.MessageBoxRemoveRecentItemConfirmation, "The project does not exist. Do you want to remove it from this list ?");
			AddString(SkinEditorStringId.MessageBoxInvalidFilePath, "Invalid file path!");
			AddString(SkinEditorStringId.MessageBoxRemoveSkinConfirmation, "Are you sure you want to remove the {0} skin?");
			AddString(SkinEditorStringId.MessageBoxPasteNewPropertiesConfirmation, "Paste new properties?");
			AddString(SkinEditorStringId.MessageBoxRenameSkinItemConfirmation, "Skin Editor needs to save the project before renaming a skin. Do you want to save the project now?");
			AddString(SkinEditorStringId.MessageBoxUpdateSettingsConfirmation, "Your Skin Editor settings are outdated. Do you want to update them now?");
			AddString(SkinEditorStringId.MessageBoxExternalPreviewApplicationException, "Skin Editor was unable to update the assembly used by external preview applications. This may happen if an external preview app is already running. To see your latest changes, close all preview applications before starting a new one. Would you like to run a preview application anyway?");
			AddString(SkinEditorStringId.MessageBoxSkinLocationExceptionOnLoad, "The skin project must be located in the folder with the name matching the project's name ({0})");
			AddString(SkinEditorStringId.MessageBoxPropertyExistWarning, "Property already exists.");
			AddString(SkinEditorStringId.MessageBoxCreateNewElement, "Skin already contains element <{0}>. Please choose another name.");
			AddString(SkinEditorStringId.MessageBoxFindEverythingWarning, "The operation is not available, because the skin has not this element.");
			// The \n escape splits this message into two lines.
			AddString(SkinEditorStringId.MessageBoxPasteToCommonPalette, "Default palette will be changed.\nAre you sure?");
			AddString(SkinEditorStringId.MessageBoxRemovePaletteCommonPaletteConfirmation, "Are you sure you want to delete selected palette?");
			AddString(SkinEditorStringId.MessageBoxRemoveColorCommonPaletteConfirmation, "Are you sure you want to delete selected color?");
			AddString(SkinEditorStringId.MessageBoxRemoveGradientStopConfirmation, "Are you sure you want to delete selected stop?");
			AddString(SkinEditorStringId.MessageBoxSaveCommonPaletteConfirmation, "Do you want to apply palette changes ?");
			AddString(SkinEditorStringId.MessageBoxFailedLoadProjectWarning, "Failed to load the <{0}> project.");
			AddString(SkinEditorStringId.MessageBoxFailedOpenProjectWarning, "Failed to open the project: the <{0}> skin is already open in the Skin Editor");
			AddString(SkinEditorStringId.MessageBoxFailedCreateProjectWarning, "Failed to create the project: the <{0}> skin is already open in the Skin Editor");
			AddString(SkinEditorStringId.MessageBoxFailedCreateSkinWarning, "Failed to create the skin: the <{0}> skin is already open in the Skin Editor");

			// Status texts for importing and drag-and-drop, plus the single words used for the
			// image and glyph areas.
			AddString(SkinEditorStringId.ImportFail, "Can't import skin");
			AddString(SkinEditorStringId.ImportSuccess, "Assembly has been imported successfully");
			AddString(SkinEditorStringId.DragDropDescription, "Drop an image or glyph bitmap into the related area below");
			AddString(SkinEditorStringId.ImageDescription, "Image");
			AddString(SkinEditorStringId.GlyphDescription, "Glyph");

			// Dialog titles in upper case. Some fields also get a ...NullValueText entry in mixed
			// case ending with an ellipsis, such as "Color Name...".
			AddString(SkinEditorStringId.DialogColorName, "COLOR NAME");
			AddString(SkinEditorStringId.DialogImageStateName, "IMAGE STATE NAME");
			AddString(SkinEditorStringId.DialogColorNameNew, "NEW COLOR");
			AddString(SkinEditorStringId.DialogColorNameNullValueText, "Color Name...");
			AddString(SkinEditorStringId.DialogSkinName, "SKIN NAME");
			AddString(SkinEditorStringId.DialogSkinNameNullValueText, "Skin Name...");
			AddString(SkinEditorStringId.DialogElementName, "ELEMENT NAME");
			AddString(SkinEditorStringId.DialogElementNameNew, "NEW ELEMENT");
			AddString(SkinEditorStringId.DialogElementNameNullValueText, "Element Name...");
			AddString(SkinEditorStringId.DialogGroupName, "GROUP NAME");
			AddString(SkinEditorStringId.DialogGroupNameNew, "NEW GROUP");
			AddString(SkinEditorStringId.DialogGroupNameNullValueText, "Group Name...");
			AddString(SkinEditorStringId.DialogPropertyName, "PROPERTY NAME");
			AddString(SkinEditorStringId.DialogPropertyNameNew, "NEW PROPERTY");
			AddString(SkinEditorStringId.DialogApplyProperty, "APPLY PROPERTY");
			AddString(SkinEditorStringId.DialogActivateProperty, "ACTIVATE PROPERTY");
			AddString(SkinEditorStringId.DialogDeactivateProperty, "DEACTIVATE PROPERTY");
			AddString(SkinEditorStringId.DialogPastePropertyValue, "PASTE PROPERTY VALUE");
			AddString(SkinEditorStringId.DialogPropertyNameNullValueText, "Property Name...");
			AddString(SkinEditorStringId.DialogActivateSkinElement, "ACTIVATE ELEMENT");
			AddString(SkinEditorStringId.DialogCreateSkinElement, "CREATE ELEMENT");
			AddString(SkinEditorStringId.DialogDeleteSkinElement, "DELETE ELEMENT");
			AddString(SkinEditorStringId.DialogDuplicateSkinElement, "DUPLICATE ELEMENT");
			AddString(SkinEditorStringId.DialogDuplicatePaletteColor, "DUPLICATE PALETTE COLOR");

			// Paste titles, one for each kind of pasted content.
			AddString(SkinEditorStringId.DialogPasteGraphics, "PASTE GRAPHICS");
			AddString(SkinEditorStringId.DialogPasteGraphicsAndStyle, "PASTE GRAPHICS AND STYLE");
			AddString(SkinEditorStringId.DialogPasteGlyph, "PASTE GLYPH");
			AddString(SkinEditorStringId.DialogPasteImage, "PASTE IMAGE");
			AddString(SkinEditorStringId.DialogPasteStyle, "PASTE STYLE");
			AddString(SkinEditorStringId.DialogPastePalette, "PASTE PALETTE");
			AddString(SkinEditorStringId.DialogPasteElement, "PASTE ELEMENT");
			AddString(SkinEditorStringId.DialogNewProperties, "NEW PROPERTIES");
		}
	}

    /// <summary>
    /// Resource-backed localizer. The base constructor receives a new SkinEditorLocalizer, whose
    /// PopulateStringTable supplies the English table, and translated strings come from the
    /// ResourceManager created in CreateResourceManagerCore.
    /// </summary>
    public class SkinEditorResXLocalizer : XtraResXLocalizer<SkinEditorStringId> {
        public SkinEditorResXLocalizer()
            : base(new SkinEditorLocalizer()) {
        }

        /// <summary>
        /// The base name must equal the manifest name of the embedded resources: the root
        /// namespace, the folder path and the file name without .resx. Renaming or moving
        /// LocalizationRes changes that name. ResourceManager looks for the current UI culture in
        /// satellite assemblies and falls back to the neutral resources in this assembly.
        /// </summary>
        protected override ResourceManager CreateResourceManagerCore() {
            return new ResourceManager("SkinEditor.Resources.Localization.LocalizationRes", typeof(SkinEditorResXLocalizer).Assembly);
        }
    }
}
