/*
 * Base for components that DSBaseWindow finds by type name; they send script calls through their
 * given controller.
 */
namespace DSWebAppFramework.Common
{
    public abstract class DSFunctionalComponent
    {
        private IDSWindowController wc;
        public DSFunctionalComponent(IDSWindowController wc)
        {
            this.wc = wc;
        }

        protected void CallScriptMethod(DSCallConfig callConfig)
        {
            this.wc.CallScriptMethod(callConfig);
        }
    }
}
