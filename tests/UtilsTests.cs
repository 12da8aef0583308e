/*
 * These test two helpers: JSON string escaping of quotes, backslashes, tabs and line breaks, and
 * turning a string into a stream of its UTF-8 bytes.
 */
using System.Text;
using DSWebAppFramework.Common.Utils;
using Xunit;

namespace DSWebAppFramework.Common.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void JsonEscapeStringEscapesQuotesBackslashesTabsAndLineBreaks()
        {
            // Each of \r\n, \n and \r becomes one \n.
            Assert.Equal(@"a\\b \""q\"" \t x\ny\nz\nw", JavaScriptRoutines.JsonEscapeString("a\\b \"q\" \t x\r\ny\nz\rw"));
            // \n\r also counts as one break, and the second argument replaces the break text.
            Assert.Equal("1<br>2<br>3<br>4", JavaScriptRoutines.JsonEscapeString("1\r\n2\n\r3\n4", "<br>"));
        }

        [Fact]
        public void GenerateStreamFromStringGivesTheUtf8Bytes()
        {
            Assert.Equal(Encoding.UTF8.GetBytes("é"), DSUtilities.GenerateStreamFromString("é").ToArray());
            Assert.Equal(0, DSUtilities.GenerateStreamFromString(null).Length);
        }
    }
}
