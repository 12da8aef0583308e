/*
 * Escapes text so it can sit inside a JSON string literal; DSCallConfig and DSView use it for
 * quoted values. The one-argument overload writes line breaks as the two characters backslash and
 * n.
 */
using System;

namespace DSWebAppFramework.Common.Utils
{
    public class JavaScriptRoutines
    {
        public static string JsonEscapeString(string pOriginal)
        {
            return JsonEscapeString(pOriginal, @"\n");
        }

        /// <summary>
        /// To make your string json safe.
        /// </summary>
        public static string JsonEscapeString(string pOriginal, string pLineBreak)
        {
            string result = string.Empty;
            
            // Backslashes are doubled first so that escapes added later are not doubled again.
            // Two-character breaks are replaced before single ones, so a CR LF pair becomes one
            // line break, not two. pOriginal must not be null.
            result = pOriginal.Replace(@"\", @"\\")
                              .Replace(@"""", @"\""")
                              .Replace("\r\n", pLineBreak)
                              .Replace("\n\r", pLineBreak)
                              .Replace("\n", pLineBreak)
                              .Replace("\r", pLineBreak)
                              .Replace("\t", @"\t")
                              .Replace(Environment.NewLine, pLineBreak);
            return result;
        }
    }
}
