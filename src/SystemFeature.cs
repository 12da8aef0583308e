/*
 * Names the features that OpenSystemFeature can be asked to open.
 */
namespace DSWebAppFramework.Common
{
    public enum SystemFeature { 
        Browser,
        Calculator
    }
}
