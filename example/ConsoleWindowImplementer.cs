using System;
using System.IO;
using DSWebAppFramework.Common;

namespace DSWebAppFramework.Example
{
    /// <summary>
    /// The window of a console: each script call is printed as the page would run it.
    /// </summary>
    public class ConsoleWindowImplementer : IDSWindowImplementer
    {
        public string GetResourcesPath()
        {
            return AppContext.BaseDirectory;
        }

        public string GetBaseDataPath()
        {
            return Path.Combine(AppContext.BaseDirectory, "Data");
        }

        public void InvokeOnMainThread(Action action)
        {
            action();
        }

        public void OpenSystemFeature(SystemFeature feature, params object[] list)
        {
            Console.WriteLine("open " + feature);
        }

        public void CallScriptMethod(DSCallConfig scriptMethod)
        {
            Console.WriteLine("{0}({1})", scriptMethod.MethodName, scriptMethod.ToJson());
        }
    }
}
