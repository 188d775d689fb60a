// Stand-in for the browser plug-in's side: starts an Application with its InitParams, delivers a
// user's input to the elements on screen and writes what is visible as text.
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace System.Windows.Interop
{
    public static class PluginHost
    {
        public static void Start(Application application, IDictionary<string, string> initParams)
        {
            ChildWindow.OpenWindows.Clear();
            Deliver(delegate { application.RaiseStartup(initParams); });
        }

        /// <summary>
        /// An enabled Button or HyperlinkButton raises Click; any other element gets the left
        /// button down and up.
        /// </summary>
        public static void Click(string name)
        {
            FrameworkElement element = Find(name);
            ButtonBase button = element as ButtonBase;
            if (button == null)
            {
                Deliver(delegate { element.RaiseMouse("down", new Point(0, 0)); });
                Deliver(delegate { element.RaiseMouse("up", new Point(0, 0)); });
            }
            else if (button.IsEnabled)
                Deliver(delegate { button.RaiseClick(); });
        }

        /// <summary>
        /// kind is enter, leave, move, down or up (the left button).
        /// </summary>
        public static void Mouse(string name, string kind, double x, double y)
        {
            FrameworkElement element = Find(name);
            Deliver(delegate { element.RaiseMouse(kind, new Point(x, y)); });
        }

        public static void KeyDown(string name, Key key)
        {
            FrameworkElement element = Find(name);
            Deliver(delegate { element.RaiseKeyDown(key); });
        }

        /// <summary>
        /// Types the text at the end of a PasswordBox.
        /// </summary>
        public static void Type(string name, string text)
        {
            PasswordBox box = (PasswordBox)Find(name);
            Deliver(delegate { box.Password += text; });
        }

        /// <summary>
        /// An exception thrown by a handler is raised as Application.UnhandledException and goes on
        /// only if no handler marked it handled.
        /// </summary>
        private static void Deliver(Action input)
        {
            try
            {
                input();
            }
            catch (Exception ex)
            {
                if (!Application.Current.RaiseUnhandledException(ex))
                    throw;
            }
        }

        /// <summary>
        /// The first visible element of that x:Name on the page or in an open window;
        /// OWNER.NAME looks for NAME inside OWNER.
        /// </summary>
        public static FrameworkElement Find(string name)
        {
            List<UIElement> scope = Roots();
            FrameworkElement found = null;
            foreach (string part in name.Split('.'))
            {
                found = null;
                foreach (UIElement root in scope)
                    foreach (FrameworkElement element in Visible(root))
                        if (found == null && element.Name == part)
                            found = element;
                if (found == null)
                    throw new ArgumentException("No visible element " + name);
                scope = new List<UIElement> { found };
            }
            return found;
        }

        /// <summary>
        /// One line for the page, each open window and each visible element with a name or a text:
        /// type, name, text, "disabled", an image's source.
        /// </summary>
        public static string Screen()
        {
            StringBuilder screen = new StringBuilder();
            foreach (UIElement root in Roots())
                foreach (FrameworkElement element in Visible(root))
                {
                    string text = null;
                    if (element is ContentControl)
                        text = ((ContentControl)element).Content as string;
                    if (element is TextBlock)
                        text = ((TextBlock)element).Text;
                    if (element is TextBox)
                        text = ((TextBox)element).Text;
                    if (element is PasswordBox)
                        text = new string('*', ((PasswordBox)element).Password.Length);
                    if (element != root && element.Name.Length == 0 && text == null)
                        continue;
                    screen.Append(element.GetType().Name);
                    if (element.Name.Length > 0)
                        screen.Append(" " + element.Name);
                    if (text != null)
                        screen.Append(" \"" + text + "\"");
                    if (element is Control && !((Control)element).IsEnabled)
                        screen.Append(" disabled");
                    if (element is Image && ((Image)element).Source is BitmapImage)
                        screen.Append(" " + ((BitmapImage)((Image)element).Source).UriSource);
                    screen.AppendLine();
                }
            return screen.ToString();
        }

        private static List<UIElement> Roots()
        {
            List<UIElement> roots = new List<UIElement>();
            roots.Add(Application.Current.RootVisual);
            roots.AddRange(ChildWindow.OpenWindows);
            return roots;
        }

        private static IEnumerable<FrameworkElement> Visible(UIElement element)
        {
            if (element == null || element.Visibility != Visibility.Visible)
                yield break;
            yield return (FrameworkElement)element;
            foreach (UIElement kid in element.Kids())
                foreach (FrameworkElement visible in Visible(kid))
                    yield return visible;
        }
    }
}
