/*
 * An example view that formats a description, opens a second view as a modal, and asks a question
 * whose answer comes back through OnConfirmed.
 */
using System;
using System.Globalization;
using DSWebAppFramework.Common;

namespace DSWebAppFramework.Example
{
    public class MainView : DSView
    {
        private IDSWindowController wc;

        public MainView(IDSWindowController wc) : base(wc)
        {
            this.wc = wc;
        }

        public string Describe(string name, int count, bool loud, float ratio)
        {
            // InvariantCulture keeps the decimal point of ratio a dot, whatever the current
            // culture is.
            return string.Format(CultureInfo.InvariantCulture, "{0} x{1}, loud: {2}, ratio: {3}", name, count, loud, ratio);
        }

        public void OpenSecond()
        {
            new SecondView(this.wc).ShowModal("Second", 400, 300);
        }

        public void Confirm(string question)
        {
            // The callback goes to the page by its method name, and the page calls it back with a
            // button index.
            this.ShowConfirmationDialog("Confirm", question, this.OnConfirmed, "No", "Yes");
        }

        public void OnConfirmed(int index)
        {
            Console.WriteLine("confirmed with button " + index);
        }
    }
}
