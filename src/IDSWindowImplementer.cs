using System;

namespace DSWebAppFramework.Common
{
    /// <summary>
    /// Platform side of a window: folder paths, main-thread dispatch, system features and running
    /// script calls.
    /// </summary>
    public interface IDSWindowImplementer
    {
        /// <summary>
        /// Returns the Resources Folder.
        /// </summary>
        /// <returns>The resources path.</returns>
        string GetResourcesPath();

        /// <summary>
        /// Returns the Base Data Folder.
        /// </summary>
        /// <returns>The base data path.</returns>
        string GetBaseDataPath();
        
        void InvokeOnMainThread(Action action);
        
        void OpenSystemFeature(SystemFeature feature, params object[] list);
        
        void CallScriptMethod(DSCallConfig scriptMethod);
    }
}
