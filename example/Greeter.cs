/*
 * A component the page can call: Hello sends a "greeted" script call with the name, then returns a
 * greeting.
 */
using DSWebAppFramework.Common;

namespace DSWebAppFramework.Example
{
    public class Greeter : DSFunctionalComponent
    {
        public Greeter(IDSWindowController wc) : base(wc)
        {
        }

        public string Hello(string name)
        {
            this.CallScriptMethod(DSCallConfig.SetMethod("greeted").AddParam("name", name));
            return "Hello, " + name;
        }
    }
}
