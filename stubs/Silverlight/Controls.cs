// Stand-in for the Silverlight controls (System.Windows.Controls, .Shapes): properties store their
// values and events are raised; nothing is drawn and nothing is laid out.
using System.Collections.Generic;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        private bool isEnabled = true;

        public bool IsEnabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public class ContentControl : Control
    {
        private object content;

        public object Content { get { return content; } set { content = value; } }

        internal override IEnumerable<UIElement> Kids()
        {
            UIElement kid = content as UIElement;
            return kid != null ? new UIElement[] { kid } : base.Kids();
        }
    }

    public class UserControl : Control
    {
        private UIElement content;

        public UIElement Content { get { return content; } set { content = value; } }

        internal override IEnumerable<UIElement> Kids()
        {
            return content != null ? new UIElement[] { content } : base.Kids();
        }
    }

    /// <summary>
    /// Show() opens it over the page; Close() or setting DialogResult closes it.
    /// </summary>
    public class ChildWindow : ContentControl
    {
        private static List<ChildWindow> openWindows = new List<ChildWindow>();
        private bool? dialogResult;

        internal static List<ChildWindow> OpenWindows { get { return openWindows; } }

        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                Close();
            }
        }

        /// <summary>
        /// This raises Loaded at once, inside Show; in Silverlight it comes later, after the window
        /// enters the visual tree.
        /// </summary>
        public void Show()
        {
            openWindows.Add(this);
            RaiseLoaded();
        }

        /// <summary>
        /// This closes without raising the Closing and Closed events that Silverlight's ChildWindow
        /// raises.
        /// </summary>
        public void Close()
        {
            openWindows.Remove(this);
        }
    }

    public class ButtonBase : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        internal void RaiseClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    public class HyperlinkButton : ButtonBase
    {
    }

    public class Label : ContentControl
    {
    }

    public class TextBlock : FrameworkElement
    {
        private string text = "";

        public string Text { get { return text; } set { text = value; } }
    }

    public class TextBox : Control
    {
        private string text = "";
        private bool isReadOnly;
        private string textWrapping;
        private string verticalScrollBarVisibility;

        public string Text { get { return text; } set { text = value; } }
        public bool IsReadOnly { get { return isReadOnly; } set { isReadOnly = value; } }
        /// <summary>
        /// These are stored as strings here, unlike Silverlight, where TextWrapping and
        /// ScrollBarVisibility are enums.
        /// </summary>
        public string TextWrapping { get { return textWrapping; } set { textWrapping = value; } }
        public string VerticalScrollBarVisibility { get { return verticalScrollBarVisibility; } set { verticalScrollBarVisibility = value; } }
    }

    public class PasswordBox : Control
    {
        private string password = "";

        public string Password
        {
            get { return password; }
            set
            {
                bool changed = value != password;
                password = value;
                if (changed && PasswordChanged != null)
                    PasswordChanged(this, new RoutedEventArgs());
            }
        }

        public event EventHandler<RoutedEventArgs> PasswordChanged;
    }

    public class Image : FrameworkElement
    {
        private ImageSource source;

        public ImageSource Source { get { return source; } set { source = value; } }
    }

    public class Panel : FrameworkElement
    {
        private List<UIElement> children = new List<UIElement>();

        public List<UIElement> Children { get { return children; } }

        internal override IEnumerable<UIElement> Kids()
        {
            return children;
        }
    }

    public class StackPanel : Panel
    {
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty(typeof(double), 0.0);
        public static readonly DependencyProperty TopProperty = new DependencyProperty(typeof(double), 0.0);
    }

    public class RowDefinition
    {
        private string height;

        /// <summary>
        /// This is a string here; Silverlight's RowDefinition.Height is a GridLength.
        /// </summary>
        public string Height { get { return height; } set { height = value; } }
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty = new DependencyProperty(typeof(int), 0);

        private List<RowDefinition> rowDefinitions = new List<RowDefinition>();

        public List<RowDefinition> RowDefinitions { get { return rowDefinitions; } }
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement
    {
    }
}
