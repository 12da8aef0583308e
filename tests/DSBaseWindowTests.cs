/*
 * xUnit tests of DSBaseWindow. Each test gets a new instance, so each has its own temp resources
 * folder holding SampleView's HTML, its own recording implementer, window and view. Calls from the
 * page are fed in through ProcessCallFromFrontend, and the test checks both the return value and
 * the script calls collected in implementer.Calls. Dispose removes the temp folder after each
 * test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DSWebAppFramework.Common.Tests
{
    public class DSBaseWindowTests : IDisposable
    {
        const string Html = "<div id=\"sample\">Sample</div>";
        RecordingImplementer implementer;
        DSBaseWindow window;
        SampleView view;

        public DSBaseWindowTests()
        {
            // A new GUID folder per test instance keeps tests from sharing or overwriting each
            // other's view files.
            this.implementer = new RecordingImplementer { ResourcesPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) };
            // The tests place a view's HTML at Assets/dauntless/Views/<name>/<name>.html under the
            // resources path, and the HTML sent in showFullscreenView is expected to match this
            // file.
            string viewFolder = Path.Combine(this.implementer.ResourcesPath, "Assets", "dauntless", "Views", "SampleView");
            Directory.CreateDirectory(viewFolder);
            File.WriteAllText(Path.Combine(viewFolder, "SampleView.html"), Html);
            this.window = new DSBaseWindow(this.implementer);
            this.view = new SampleView(this.window);
        }

        public void Dispose()
        {
            // The delete is recursive so that it also removes the view folder and the file the
            // constructor wrote.
            Directory.Delete(this.implementer.ResourcesPath, true);
        }

        [Fact]
        public void CallFromPageRunsViewMethodWithTypedParams()
        {
            this.view.ShowFullscreen();
            // The keys match Describe's parameters. 3000000000 is above int.MaxValue, so it has to
            // reach the long parameter, and items is a mixed array.
            string json = "{\"MethodName\":\"Describe\",\"Params\":{\"text\":\"a b&c\",\"count\":7,\"big\":3000000000,\"flag\":true,\"ratio\":1.5,\"items\":[1,\"x\"]}}";
            // This uses the URL form: the JSON is percent-escaped into the callconfig query value,
            // so the space and the & in the text get through intact.
            DSCallConfig call = DSCallConfig.FromUrl("dswebapp://call?callconfig=" + Uri.EscapeDataString(json));
            // The value 1.5 prints with a dot because Describe uses InvariantCulture, and the
            // array becomes 1,x through string.Join.
            Assert.Equal("a b&c|7|3000000000|True|1.5|1,x", this.window.ProcessCallFromFrontend(call));
        }

        [Fact]
        public void ComponentCallRunsUntilRemovedAndReachesThePage()
        {
            var component = new SampleComponent(this.window);
            this.window.RegisterFunctionalComponent(component);
            // Component methods are addressed as ClassName.MethodName.
            DSCallConfig call = DSCallConfig.FromJson("{\"MethodName\":\"SampleComponent.Echo\",\"Params\":{\"text\":\"hi\"}}");
            Assert.Equal("echo hi", this.window.ProcessCallFromFrontend(call));
            // ToJson gives only the params object, without the method name.
            Assert.Equal("{\"text\":\"hi\"}", Assert.Single(this.implementer.Calls, c => c.MethodName == "echoed").ToJson());

            this.window.RemoveFunctionalComponent(component);
            // Once the component is removed, the same call finds no target and returns an empty
            // string.
            Assert.Equal(string.Empty, this.window.ProcessCallFromFrontend(call));
            // Only one call is still recorded, so Echo did not run a second time.
            Assert.Single(this.implementer.Calls);
        }

        [Fact]
        public void CallToPageReachesTheImplementerAsJson()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The clone with a comma decimal separator checks that numbers in the outgoing JSON do
            // not follow the current culture.
            var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            CultureInfo.CurrentCulture = comma;
            try
            {
                // The values test escaping of a quote, a newline and a backslash, both booleans, a
                // float, an int and a double with nine decimals.
                DSCallConfig.SetMethod("update").AddParam("text", "say \"hi\"\n\\").AddParam("yes", true).AddParam("no", false)
                            .AddParam("ratio", 2.5f).AddParam("count", 3).AddParam("precise", 0.123456789).Run(this.view);
                DSCallConfig call = Assert.Single(this.implementer.Calls);
                Assert.Equal("update", call.MethodName);
                // The JSON is compared after parsing, with JToken.EqualityComparer, so whitespace
                // and number formatting in the text do not matter.
                Assert.Equal(JObject.Parse("{\"text\":\"say \\\"hi\\\"\\n\\\\\",\"yes\":true,\"no\":false,\"ratio\":2.5,\"count\":3,\"precise\":0.123456789}"), JObject.Parse(call.ToJson()), JToken.EqualityComparer);
            }
            finally
            {
                // This restores the culture so later code on this thread is unaffected.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ViewsSendTheirHtmlAndCurrentViewFollowsThem()
        {
            var modal = new SampleView(this.window);
            this.view.ShowFullscreen();
            modal.ShowModal("Title", 300, 200);
            Assert.Same(modal, this.window.CurrentView);
            modal.Close();
            Assert.Same(this.view, this.window.CurrentView);

            modal.ShowModal(300, 200);
            var other = new SampleView(this.window);
            // The new fullscreen view replaces what was shown: after it closes, CurrentView is
            // null rather than the modal shown before it.
            other.ShowFullscreen();
            Assert.Same(other, this.window.CurrentView);
            other.Close();
            Assert.Null(this.window.CurrentView);

            var calls = this.implementer.Calls;
            // Close sends closeModalView for the fullscreen view as well.
            Assert.Equal(new[] { "showFullscreenView", "showModalView", "closeModalView", "showModalView", "showFullscreenView", "closeModalView" }, calls.Select(c => c.MethodName));
            // A fullscreen show sends the HTML and the view's class name. A modal show also sends
            // its UniqueId, title and size, and a close sends only the UniqueId.
            Assert.Equal(new object[] { Html, "SampleView" }, calls[0].MethodParams.Values);
            Assert.Equal(new object[] { modal.UniqueId, "Title", Html, "SampleView", 300, 200 }, calls[1].MethodParams.Values);
            Assert.Equal(new object[] { modal.UniqueId }, calls[2].MethodParams.Values);

            other.ShowFullscreen();
            modal.ShowModal(300, 200);
            // Closing the fullscreen view under a modal leaves the modal as CurrentView.
            other.Close();
            Assert.Same(modal, this.window.CurrentView);
            modal.Close();
            // A second Close of the same view is tolerated.
            modal.Close();
            Assert.Null(this.window.CurrentView);
        }

        [Fact]
        public void DialogsSendTheirCallsAndThePageAnswerReachesTheCallback()
        {
            this.view.ShowFullscreen();
            // This clears showFullscreenView so the call indexes below start at the dialogs.
            this.implementer.Calls.Clear();
            this.view.ShowConfirmationDialog("Sure?", "Delete it", this.view.OnAnswer, "No", "Yes \"really\"");
            this.view.ShowProgressDialog();
            this.view.HideProgressDialog();
            this.view.ShowMessage("Done", "Deleted");

            var calls = this.implementer.Calls;
            Assert.Equal(new[] { "showConfirmationDialog", "showProgressDialog", "hideProgressDialog", "showMessage" }, calls.Select(c => c.MethodName));
            Assert.Equal("OnAnswer", calls[0].MethodParams["callback"]);
            // The buttons travel as a JSON array inside a string, and the quotes in a label
            // survive the round trip.
            Assert.Equal(new[] { "No", "Yes \"really\"" }, JArray.Parse((string)calls[0].MethodParams["buttons"]).Select(b => (string)b));
            // With no arguments, the progress dialog text is "Please wait...".
            Assert.Equal(new object[] { "Please wait..." }, calls[1].MethodParams.Values);
            // A third value, "Close", is sent even though only a title and text are given.
            Assert.Equal(new object[] { "Done", "Deleted", "Close" }, calls[3].MethodParams.Values);

            // The page's answer is an ordinary call to the callback name, with the button index as
            // a parameter.
            this.window.ProcessCallFromFrontend(DSCallConfig.FromJson("{\"MethodName\":\"OnAnswer\",\"Params\":{\"index\":1}}"));
            Assert.Equal(1, this.view.Answer);
        }

        [Fact]
        public void ResourcesComeFromTheImplementerAndContentHolderUrlUsesTheScheme()
        {
            Assert.Equal(this.implementer.ResourcesPath, DSResources.ResourcesPath);
            Assert.Equal("data", DSResources.BaseDataPath);
            var configuration = new DSAppConfiguration { ContentHolderViewPath = @"C:\App\index.html" };
            Assert.Equal("dswebapp://C:/App/index.html", configuration.ContentHolderViewUrl);
        }

        /// <summary>
        /// The cases are: no method name, an unknown view method, an unknown method on a registered
        /// component, and an unknown component.
        /// </summary>
        [Theory]
        [InlineData("{\"Params\":{\"text\":\"x\"}}")]
        [InlineData("{\"MethodName\":\"Missing\"}")]
        [InlineData("{\"MethodName\":\"SampleComponent.Missing\"}")]
        [InlineData("{\"MethodName\":\"Nobody.Echo\",\"Params\":{\"text\":\"x\"}}")]
        public void CallToNothingRunsNothing(string json)
        {
            this.view.ShowFullscreen();
            this.window.RegisterFunctionalComponent(new SampleComponent(this.window));
            this.implementer.Calls.Clear();
            // Each unmatched call returns an empty string and sends nothing, and Described stays
            // false, so Describe was not run.
            Assert.Equal(string.Empty, this.window.ProcessCallFromFrontend(DSCallConfig.FromJson(json)));
            Assert.Empty(this.implementer.Calls);
            Assert.False(this.view.Described);
        }
    }
}
