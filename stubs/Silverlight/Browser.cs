// Stand-in for the Silverlight runtime's page and thread services (System.Windows.Browser,
// .Threading): a script goes to standard error, as a page's console shows a script error, and
// there is one UI thread.
namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        private static HtmlWindow window = new HtmlWindow();

        public static HtmlWindow Window { get { return window; } }
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        public void BeginInvoke(Action action)
        {
            action();
        }
    }
}
