using System;
using System.Collections.Generic;

namespace DSWebAppFramework.Common.Tests
{
    /// <summary>
    /// The host's part, as a test sees it: records each script call sent to the page.
    /// </summary>
    public class RecordingImplementer : IDSWindowImplementer
    {
        public string ResourcesPath;
        public List<DSCallConfig> Calls = new List<DSCallConfig>();

        public string GetResourcesPath()
        {
            return this.ResourcesPath;
        }

        public string GetBaseDataPath()
        {
            return "data";
        }

        public void InvokeOnMainThread(Action action)
        {
            action();
        }

        public void OpenSystemFeature(SystemFeature feature, params object[] list)
        {
        }

        public void CallScriptMethod(DSCallConfig scriptMethod)
        {
            this.Calls.Add(scriptMethod);
        }
    }
}
