// Stand-in for the maker's CommonLibrary, which can't be had here: only the member that src/ calls.
using System.IO;

namespace CommonLibrary.FileSystem
{
    public static class DSFile
    {
        /// <summary>
        /// Returns the whole text of the file.
        /// </summary>
        public static string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }
    }
}
