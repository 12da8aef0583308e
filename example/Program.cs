using System;
using DSWebAppFramework.Common;

namespace DSWebAppFramework.Example
{
    /// <summary>
    /// The host's part: one call from the page a line of standard input, as a dswebapp:// URL or as bare JSON.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            var window = new DSBaseWindow(new ConsoleWindowImplementer());
            window.RegisterFunctionalComponent(new Greeter(window));
            var configuration = new DSAppConfiguration { ContentHolderViewPath = "index.html" };
            Console.WriteLine("page: " + configuration.ContentHolderViewUrl);
            new MainView(window).ShowFullscreen();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length > 0)
                {
                    DSCallConfig call = line.StartsWith("{") ? DSCallConfig.FromJson(line) : DSCallConfig.FromUrl(line);
                    Console.WriteLine("-> " + window.ProcessCallFromFrontend(call));
                }
            }
        }
    }
}
