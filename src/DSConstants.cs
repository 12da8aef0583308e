/*
 * Holds the scheme name that DSAppConfiguration passes to ToSchemeUrl.
 */
namespace DSWebAppFramework.Common
{
    public class DSConstants
    {
        public const string SchemeName = "dswebapp";
    }
}
