using System.Windows.Forms;

namespace MasonV
{
    public static class FileManagement
    {
        /// <summary>
        /// Asks the user for a folder.
        /// </summary>
        /// <param name="startFolder">The folder the dialog starts in, null for the default.</param>
        /// <param name="description">The text the dialog shows.</param>
        /// <param name="showNewFolderButton">Whether the New Folder button shows.</param>
        /// <returns>The chosen folder's path, or null when the user cancels.</returns>
        public static string GetFolderPathFromUser(string startFolder, string description, bool showNewFolderButton)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = description;
                dialog.ShowNewFolderButton = showNewFolderButton;
                if (startFolder != null)
                    dialog.SelectedPath = startFolder;

                if (dialog.ShowDialog() == DialogResult.OK)
                    return dialog.SelectedPath;
                return null;
            }
        }
    }
}
