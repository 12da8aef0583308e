/*
 * Exposes the resources and base data folders through a window implementer kept in static state.
 * Init, which each DSBaseWindow constructor calls, replaces that implementer, so the window built
 * last wins. Both properties return an empty string until Init has been given a non-null
 * implementer.
 */
namespace DSWebAppFramework.Common
{
    public class DSResources
    {
        static IDSWindowImplementer windowImplementer;

        public static void Init(IDSWindowImplementer wi)
        {
            windowImplementer = wi;
        }

        /// <summary>
        /// Return the path of the resources folder.
        /// </summary>
        public static string ResourcesPath
        { 
            get
            {
                string path = string.Empty;
                if (windowImplementer != null)
                {
                    path = windowImplementer.GetResourcesPath();
                }
                return path;
            }
        }

        public static string BaseDataPath
        {
            get
            {
                string path = string.Empty;
                if (windowImplementer != null)
                {
                    path = windowImplementer.GetBaseDataPath();
                }
                return path;
            }
        }
    }
}
