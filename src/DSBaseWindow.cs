/*
 * Routes calls between the HTML front end and .NET objects. ProcessCallFromFrontend takes a parsed
 * DSCallConfig, finds the named method by reflection on a registered functional component or on
 * the current view, invokes it, and returns its string result. Views and components register here
 * through AddView, RemoveView and RegisterFunctionalComponent. Outgoing script calls from either
 * are forwarded to the IDSWindowImplementer given to the constructor.
 */
using CommonLibrary.FileSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DSWebAppFramework.Common
{
    public class DSBaseWindow : IDSWindowController, IDSFunctionalComponentCollection
    {
        DSViewsHolder viewsHolder;
        DSFunctionalComponentsCollection fcc;
        IDSWindowImplementer windowImplementer;

        public DSBaseWindow(IDSWindowImplementer windowImplementer)
        {
            this.viewsHolder = new DSViewsHolder();
            this.fcc = new DSFunctionalComponentsCollection();
            this.windowImplementer = windowImplementer;

            // DSResources keeps the implementer in static state, so the window constructed most
            // recently decides the paths that every DSView resolves.
            DSResources.Init(windowImplementer);
        }

        public string ProcessCallFromFrontend(DSCallConfig callConfig)
        {
            string retValue = string.Empty;
            if (callConfig != null)
            {
                string methodName = callConfig.MethodName;
                object target = null;
                MethodInfo method = null;

                // A dotted name such as "Foo.Bar" targets the registered component whose type name
                // is Foo and calls its public method Bar; any text after a second dot is ignored.
                // A plain name is looked up on the topmost view.
                if (methodName.Contains("."))
                {
                    string[] module_method = methodName.Split(".".ToCharArray());
                    var functionalComponent = this.fcc.Get(module_method[0]);
                    if (functionalComponent != null)
                    {
                        target = functionalComponent;
                        method = functionalComponent.GetType().GetMethod(module_method[1]);
                    }
                }
                else
                {
                    if (this.viewsHolder.Current != null)
                    {
                        target = this.viewsHolder.Current;
                        method = this.viewsHolder.Current.GetType().GetMethod(methodName);
                    }
                }
                
                // When no view is current, no component matches, or the type has no public method
                // of that name, nothing is invoked and the empty string is returned.
                if (method != null && target != null)
                {
                    List<object> methodParams = new List<object>();
                    // Values are passed by position in the dictionary's enumeration order; their
                    // names are not matched against the method's parameter names.
                    if (method.GetParameters().Length > 0 && callConfig.MethodParams.Count > 0)
                    { 
                        methodParams = callConfig.MethodParams.Select(x => x.Value).ToList();
                    }
                    
                    // Null is passed when either side has no parameters, which fits only a
                    // parameterless method.
                    object[] mparams = methodParams.Count > 0 ? methodParams.ToArray() : null;
                    // The result is cast to string, so target methods return string; a void method
                    // yields null here.
                    retValue = (string)method.Invoke(target, mparams);
                }
            }
            
            return retValue;
        } 

        public void AddView(DSView view)
        {
            this.viewsHolder.Add(view);
        }

        public void RemoveView(DSView view)
        {
            this.viewsHolder.Remove(view);
        }

        public void CallScriptMethod(DSCallConfig scriptMethod)
        {
            this.windowImplementer.CallScriptMethod(scriptMethod);
        }

        public DSView CurrentView
        {
            get 
            {
                return this.viewsHolder.Current;
            }
        }

        public void RegisterFunctionalComponent(DSFunctionalComponent component)
        {
            this.fcc.Add(component);
        }
        
        public void RemoveFunctionalComponent(DSFunctionalComponent component)
        {
            this.fcc.Remove(component);
        }
    }
}
