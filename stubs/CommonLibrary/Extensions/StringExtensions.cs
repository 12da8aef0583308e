// Stand-in for the maker's CommonLibrary, which can't be had here: only the member that src/ calls.
namespace CommonLibrary.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Returns the URL of the path under the given scheme: scheme://path, with backslashes turned into slashes.
        /// </summary>
        public static string ToSchemeUrl(this string path, string scheme)
        {
            return string.Format("{0}://{1}", scheme, path.Replace('\\', '/'));
        }
    }
}
