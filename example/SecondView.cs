/*
 * An empty view that MainView.OpenSecond shows as a modal.
 */
using DSWebAppFramework.Common;

namespace DSWebAppFramework.Example
{
    public class SecondView : DSView
    {
        public SecondView(IDSWindowController wc) : base(wc)
        {
        }
    }
}
