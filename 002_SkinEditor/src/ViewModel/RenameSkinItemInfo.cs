/*
 * Carries the new name for a skin item rename.
 */
namespace SkinEditor.ViewModel
{
    public class RenameSkinItemInfo
    {
        public RenameSkinItemInfo(string newName)
        {
            this.NewName = newName;
        }
        public string NewName { get; set; }
    }
}
