/*
 * A test view for page calls: Describe joins its typed arguments in invariant culture and marks
 * itself as run, and OnAnswer stores a dialog's button index.
 */
using System.Globalization;

namespace DSWebAppFramework.Common.Tests
{
    public class SampleView : DSView
    {
        public int? Answer;
        public bool Described;

        public SampleView(IDSWindowController wc) : base(wc)
        {
        }

        public string Describe(string text, int count, long big, bool flag, float ratio, object[] items)
        {
            this.Described = true;
            return string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}|{4}|{5}", text, count, big, flag, ratio, string.Join(",", items));
        }

        public void OnAnswer(int index)
        {
            this.Answer = index;
        }
    }
}
