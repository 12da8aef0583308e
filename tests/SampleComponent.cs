/*
 * A test component: Echo sends an "echoed" call with its text to the page, then returns "echo "
 * plus the text.
 */
namespace DSWebAppFramework.Common.Tests
{
    public class SampleComponent : DSFunctionalComponent
    {
        public SampleComponent(IDSWindowController wc) : base(wc)
        {
        }

        public string Echo(string text)
        {
            this.CallScriptMethod(DSCallConfig.SetMethod("echoed").AddParam("text", text));
            return "echo " + text;
        }
    }
}
