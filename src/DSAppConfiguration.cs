/*
 * Keeps the content holder view path and returns it as a URL built by ToSchemeUrl with
 * DSConstants.SchemeName.
 */
using CommonLibrary.Extensions;

namespace DSWebAppFramework.Common
{
    public class DSAppConfiguration
    {
        public string ContentHolderViewUrl
        {
            get 
            {
                return this.ContentHolderViewPath.ToSchemeUrl(DSConstants.SchemeName);
            }
        }        
        public string ContentHolderViewPath { get; set; }
    }
}
