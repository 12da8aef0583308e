/*
 * Base class for a screen backed by an HTML file. Showing a view marks it visible and registers it
 * with the window controller; DSBaseWindow stacks modal views and clears the stack for the others.
 * It then reads the HTML file named after the concrete class under the resources path and sends
 * that content to the front end as a script call. The dialog helpers and Close likewise build
 * DSCallConfig calls that go through CallScriptMethod to the controller, and UniqueId lets the
 * front end tell modal instances apart.
 */
using System;
using System.IO;
using System.Reflection;
using CommonLibrary.FileSystem;
using System.Text;
using DSWebAppFramework.Common.Utils;

namespace DSWebAppFramework.Common
{
    public abstract class DSView
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DSWebAppFramework.Common.DSView"/> is modal.
        /// </summary>
        /// <value><c>true</c> if modal; otherwise, <c>false</c>.</value>
        public bool Modal { get; set; }

        /// <summary>
        /// Set to true by ShowModal and ShowFullscreen, and to false by Close.
        /// </summary>
        public bool IsVisible;
        private IDSWindowController wc;
        /// <summary>
        /// The class name, a space, then a GUID written as 32 hex digits without hyphens; it is
        /// built once for each instance.
        /// </summary>
        private string uniqueId;
        
        /// <summary>
        /// The view file path.
        /// </summary>
        public virtual string ViewPath
        { 
            get 
            {
                // Resolves to ResourcesPath/Assets/dauntless/Views/ViewName/ViewName.html. Before
                // DSResources.Init, ResourcesPath is empty, so the path is relative.
                return Path.Combine(DSResources.ResourcesPath, "Assets", "dauntless", "Views", ViewName, ViewName + ".html");
            } 
        }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        /// <value>The name of the view.</value>
        public string ViewName
        { 
            // Uses the runtime type, so each subclass gets its own folder and file name, even when
            // called from the base constructor.
            get { return GetType().Name; }
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public string UniqueId
        {
            get
            {
                return this.uniqueId;
            }
        }
        
        public DSView(IDSWindowController wc)
        {
            this.wc = wc;
            this.Modal = false;
            this.uniqueId = string.Format("{0} {1:N}", ViewName, Guid.NewGuid());
        }

        public void ShowModal(String title, int width, int height)
        {
            this.IsVisible = true;
            // Modal must be set before AddView, because the views holder reads it to decide
            // whether to keep the views underneath.
            this.Modal = true;

            // The view is registered before its HTML is read, so it is already current when the
            // file is loaded.
            this.wc.AddView(this);
            string content = this.GetViewContent(this.ViewPath);

            DSCallConfig.SetMethod("showModalView")
                        .AddParam("uniqueId", this.uniqueId)
                        .AddParam("viewTitle", title)
                        .AddParam("viewContent", content)
                        .AddParam("viewName", this.ViewName)
                        .AddParam("width", width)
                        .AddParam("height", height)
                        .Run(this);
        }
        
        public void ShowModal(int width, int height)
        {
            ShowModal(string.Empty, width, height);
        }

        public void ShowFullscreen()
        {
            this.IsVisible = true;
            // Non-modal, so AddView clears every other view from the holder.
            this.Modal = false;

            this.wc.AddView(this);
            string content = this.GetViewContent(this.ViewPath);
            
            DSCallConfig.SetMethod("showFullscreenView")
                        .AddParam("viewContent", content)
                        .AddParam("viewName", this.ViewName)
                        .Run(this);
        }

        #region Views methods
        
        /// <summary>
        /// Show an overlay progress indicator.
        /// </summary>
        public void ShowProgressDialog(string message = "Please wait...")
        { 
            DSCallConfig.SetMethod("showProgressDialog")
                        .AddParam("message", message)
                        .Run(this);
        }
        
        /// <summary>
        /// Hide the overlay progress indicator.
        /// </summary>
        public void HideProgressDialog()
        { 
            DSCallConfig.SetMethod("hideProgressDialog")
                        .Run(this);
        }
        
        public void ShowMessage(string title, string message, string label = "Close")
        { 
            DSCallConfig.SetMethod("showMessage")
                        .AddParam("title", title)
                        .AddParam("message", message)
                        .AddParam("label", label)
                        .Run(this);
        }

        public void ShowConfirmationDialog(string title, string message, Action<int> callback, params string[] buttons)
        { 
            // Only the callback's method name is sent, and the delegate itself is not kept. A
            // later front-end call with a plain name is resolved by that name on the current view.
            DSCallConfig callConfig = DSCallConfig.SetMethod("showConfirmationDialog")
                        .AddParam("title", title)
                        .AddParam("message", message)
                        .AddParam("callback", callback.GetMethodInfo().Name);

            // Builds JSON array text such as ["Yes","No"]. ToJson then sends it as a quoted,
            // escaped string, not as a nested array.
            StringBuilder buttonBuilder = new StringBuilder();
            buttonBuilder.Append("[");
            bool first = true;
            foreach (var button in buttons)
            {
                if (first)
                {
                    first = false;
                }
                else {
                    buttonBuilder.Append(",");
                }
                buttonBuilder.Append(string.Format("\"{0}\"", JavaScriptRoutines.JsonEscapeString(button)));
            }
            buttonBuilder.Append("]");
            
            callConfig.AddParam("buttons", buttonBuilder.ToString())
                        .Run(this);
        }
        
        public void Close()
        { 
            this.IsVisible = false;
            this.wc.RemoveView(this);
            // closeModalView is sent whatever the value of Modal, and the view has already been
            // removed from the holder when it is sent.
            DSCallConfig.SetMethod("closeModalView")
                        .AddParam("uniqueId", this.uniqueId)
                        .Run(this);
        }

        #endregion
        
        private string GetViewContent(string pViewPath)
        {
            return DSFile.ReadAllText(pViewPath);
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to react to key codes.
        /// </summary>
        public virtual void KeyDown(int keyCode)
        { 
        }

        public void CallScriptMethod(DSCallConfig callConfig)
        {
            this.wc.CallScriptMethod(callConfig);
        }
    }
}
