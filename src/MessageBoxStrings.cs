/*
 * Groups fixed English message texts, mostly confirmations, warnings and completion notices, as
 * string constants in one class.
 */
namespace IMGManager
{
    /// <summary>
    /// Each member is const, so its value is compiled into any code that uses it, and changing a
    /// text means rebuilding that code too.
    /// </summary>
    class MessageBoxStrings
    {
        public const string notHaveEnoughSpace = "Archive dont have enough space to add file.";
        public const string toobigCannotReplace = "File is too big, cannot replace.";
        public const string wantToUpdateTheFile = "Do you want to update the file ?";
        public const string singleFileCanBeRename = "Only single file can be rename.";
        public const string singleFileCanBeReplace = "Only single file can be replace.";
        public const string singleFileCanBeEdit = "Only single file can be edit.";
        /// <summary>
        /// The text carries the literal marker #N#, not a string.Format slot, so a count can only
        /// be put in by text replacement.
        /// </summary>
        public const string deleteAllselectedFile = "Do you want to delete all #N# selected file(s) ?";
        public const string rebuildCompleted = "Rebuild finished successfully";
        /// <summary>
        /// This text and the next begin with a space and have no number, so they read as suffixes
        /// after a count, e.g. 3 followed by this gives "3 file(s) imported successfully".
        /// </summary>
        public const string importCompleted = " file(s) imported successfully";
        public const string exportCompleted = " file(s) exported successfully";
        public const string startRebuild = "Do you want to rebuild the archive ?";
        public const string allFilesInvalid = "All selected files were invalid.";
        public const string editingInPRogress = "A file is being edit already.";
        public const string NoToolAssociated = "No tool is associated with this extention.";
        public const string selectToolsPath = "Please select the required tools' paths.";
        public const string fileAssociated = "'.img' files associated.";
        public const string cannotRun = "Cannot perform this task, until the editing finish.";
        public const string cannotDelete = "Cannot delete last file.";
    };
}
