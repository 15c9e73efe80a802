/*
 * Holds fixed user-facing text: the save prompt and its caption, dialog captions, name validation
 * errors and assembly import results.
 */
namespace SkinEditor.Modules {
    public class Messages {
        /// <summary>
        /// The \r\n break puts the question on its own line below the notice.
        /// </summary>
        public const string saveProjectMessage = "The skin project has been modified." + "\r\n"
            + "Do you want to save the changes?";
        public const string saveProjectCaption = "Save Skin Project";
        public const string errorCaption = "Error";
        public const string successCaption = "Normal Completion";
        /// <summary>
        /// {0} is filled by string.Format. importNoSkin starts with a space, so it reads on from
        /// whatever text comes before it.
        /// </summary>
        public const string importError = "Can't import skin({0}).";
        public const string importNoSkin = " isn't skin assembly!";
        public const string propertyExist = "This property name already exists.";
        public const string propertyEmpty = "The name should consist of one or more characters.";
        public const string projectExist = "This project already exists.";
        public const string projectEmpty = "The project name should consist of one or more characters.";
        public const string skinExist = "This skin name already exists.";
        public const string skinEmpty = "The skin name should consist of one or more characters."; 
        public const string importSuccess = "Assembly {0} has been imported successfully.";
        /// <summary>
        /// Needs two format arguments, {0} and {1}; formatting with only one throws a
        /// FormatException.
        /// </summary>
        public const string importSuccess1 = "Assembly {0} has been imported successfully." + "\r\n" +
                                        "The following template skins are now available for new skin projects: {1}";
        public const string importSuccess2 = "Assembly {0} has been imported successfully." + "\r\n" +
                                        "Create a new project and select the imported skin in the Template Skin combo.";
    }
}
