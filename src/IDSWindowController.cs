namespace DSWebAppFramework.Common
{
    /// <summary>
    /// What views and components need from their window: keeping the view stack and sending calls
    /// to the script side.
    /// </summary>
    public interface IDSWindowController
    {
        /// <summary>
        /// Gets the current view.
        /// </summary>
        /// <value>The current view.</value>
        DSView CurrentView { get; }

        /// <summary>
        /// Adds the view.
        /// </summary>
        /// <param name="view">View.</param>
        void AddView(DSView view);

        /// <summary>
        /// Removes the view.
        /// </summary>
        /// <param name="view">View.</param>
        void RemoveView(DSView view);

        /// <summary>
        /// Calls the script method.
        /// </summary>
        /// <param name="scriptMethod">Script method.</param>
        void CallScriptMethod(DSCallConfig scriptMethod);
    }
}
