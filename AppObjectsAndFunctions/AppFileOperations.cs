/*
 * Writes whole text files. CreateTextFile replaces a file that is already there, so the settings
 * file always holds only the last save.
 */
using System.IO;

namespace AppObjectsAndFunctions
{
    public class AppFileOperations
    {
        /// <summary>
        /// Returns false instead of throwing when the file cannot be written, for example when its
        /// folder is missing.
        /// </summary>
        public bool CreateTextFile(string filePath, string text)
        {
            try
            {
                File.WriteAllText(filePath, text);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
