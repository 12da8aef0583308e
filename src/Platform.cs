/*
 * Lists three platforms: Windows, OSX and WindowsStore.
 */
namespace DSWebAppFramework.Common
{
    public enum Platform {
        Windows,
        OSX,
        WindowsStore
    }
}
