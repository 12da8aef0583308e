/*
 * Wraps a string's UTF-8 bytes in a MemoryStream, treating null as an empty string.
 */
using System.IO;
using System.Text;

namespace DSWebAppFramework.Common.Utils
{
    public class DSUtilities
    {
        public static MemoryStream GenerateStreamFromString(string value)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(value ?? ""));
        }
    }
}
