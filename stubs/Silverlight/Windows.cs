// Stand-in for the Silverlight runtime (System.Windows): values are stored and events raised;
// nothing is drawn and nothing is laid out.
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public struct Point
    {
        private double x;
        private double y;

        public Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X { get { return x; } }
        public double Y { get { return y; } }
    }

    public struct Size
    {
        private double width;
        private double height;

        public Size(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public double Width { get { return width; } }
        public double Height { get { return height; } }
    }

    public class DependencyProperty
    {
        private Type propertyType;
        private object defaultValue;

        internal DependencyProperty(Type propertyType, object defaultValue)
        {
            this.propertyType = propertyType;
            this.defaultValue = defaultValue;
        }

        internal Type PropertyType { get { return propertyType; } }
        internal object DefaultValue { get { return defaultValue; } }
    }

    public class DependencyObject
    {
        private Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return values.TryGetValue(dp, out value) ? value : dp.DefaultValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            // This stores any value without the check against the property's type that
            // Silverlight's SetValue makes.
            values[dp] = value;
        }
    }

    public class UIElement : DependencyObject
    {
        private Visibility visibility;

        public Visibility Visibility { get { return visibility; } set { visibility = value; } }

        public event EventHandler<MouseEventArgs> MouseEnter;
        public event EventHandler<MouseEventArgs> MouseLeave;
        public event EventHandler<MouseEventArgs> MouseMove;
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonDown;
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonUp;
        public event EventHandler<KeyEventArgs> KeyDown;

        /// <summary>
        /// This always returns true here; Silverlight's CaptureMouse can return false when capture
        /// is not granted.
        /// </summary>
        public bool CaptureMouse()
        {
            return true;
        }

        /// <summary>
        /// This is empty here; in Silverlight, releasing capture also raises LostMouseCapture.
        /// </summary>
        public void ReleaseMouseCapture()
        {
        }

        internal virtual IEnumerable<UIElement> Kids()
        {
            return new UIElement[0];
        }

        /// <summary>
        /// kind is enter, leave, move, down or up (the left button).
        /// </summary>
        internal void RaiseMouse(string kind, Point position)
        {
            MouseButtonEventArgs e = new MouseButtonEventArgs(position);
            EventHandler<MouseEventArgs> moved = kind == "enter" ? MouseEnter : kind == "leave" ? MouseLeave : kind == "move" ? MouseMove : null;
            EventHandler<MouseButtonEventArgs> pressed = kind == "down" ? MouseLeftButtonDown : kind == "up" ? MouseLeftButtonUp : null;
            if (moved != null)
                moved(this, e);
            if (pressed != null)
                pressed(this, e);
        }

        internal void RaiseKeyDown(Key key)
        {
            if (KeyDown != null)
                KeyDown(this, new KeyEventArgs(key));
        }
    }

    public class FrameworkElement : UIElement
    {
        private string name = "";
        private double width = double.NaN;
        private double height = double.NaN;
        /// <summary>
        /// These are stored as strings here; in Silverlight, Margin is a Thickness and
        /// HorizontalAlignment is an enum.
        /// </summary>
        private string margin;
        private string horizontalAlignment;
        private object tag;
        private Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get { return name; } set { name = value; } }
        public double Width { get { return width; } set { width = value; } }
        public double Height { get { return height; } set { height = value; } }
        public string Margin { get { return margin; } set { margin = value; } }
        public string HorizontalAlignment { get { return horizontalAlignment; } set { horizontalAlignment = value; } }
        public object Tag { get { return tag; } set { tag = value; } }

        /// <summary>
        /// The name scope that LoadComponent fills for the element it loads.
        /// </summary>
        internal Dictionary<string, object> Names { get { return names; } }

        public event EventHandler<RoutedEventArgs> Loaded;
        /// <summary>
        /// This is never raised here, since nothing is laid out; Silverlight raises it when layout
        /// changes the size.
        /// </summary>
        public event EventHandler<SizeChangedEventArgs> SizeChanged;

        public object FindName(string name)
        {
            // Only the element that LoadComponent loaded has names here, so this gives null on any
            // other element; Silverlight searches the namescope the element belongs to.
            object element;
            names.TryGetValue(name, out element);
            return element;
        }

        /// <summary>
        /// Raises Loaded on this element, then through its children, collapsed ones included.
        /// </summary>
        internal void RaiseLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
            foreach (FrameworkElement kid in Kids())
                kid.RaiseLoaded();
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class SizeChangedEventArgs : RoutedEventArgs
    {
    }

    public class StartupEventArgs : EventArgs
    {
        private IDictionary<string, string> initParams;

        internal StartupEventArgs(IDictionary<string, string> initParams)
        {
            this.initParams = initParams;
        }

        public IDictionary<string, string> InitParams { get { return initParams; } }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        private Exception exceptionObject;
        private bool handled;

        internal ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            this.exceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get { return exceptionObject; } }
        public bool Handled { get { return handled; } set { handled = value; } }
    }

    public class Application
    {
        private static Application current;
        private UIElement rootVisual;

        public Application()
        {
            current = this;
        }

        public static Application Current { get { return current; } }

        /// <summary>
        /// Setting it raises Loaded through the new tree.
        /// </summary>
        public UIElement RootVisual
        {
            get { return rootVisual; }
            set
            {
                // Every set replaces the root and raises Loaded again; Silverlight accepts only
                // the first value set.
                rootVisual = value;
                ((FrameworkElement)value).RaiseLoaded();
            }
        }

        public event EventHandler<StartupEventArgs> Startup;
        /// <summary>
        /// This is never raised here, unlike Silverlight, which raises it as the application shuts
        /// down.
        /// </summary>
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void RaiseStartup(IDictionary<string, string> initParams)
        {
            if (Startup != null)
                Startup(this, new StartupEventArgs(initParams));
        }

        /// <summary>
        /// Returns whether a handler marked the exception handled.
        /// </summary>
        internal bool RaiseUnhandledException(Exception ex)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(ex);
            if (UnhandledException != null)
                UnhandledException(this, e);
            return e.Handled;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            new XamlLoader(component).Load(resourceLocator);
        }
    }

    public class Deployment
    {
        private static Deployment current = new Deployment();
        private Dispatcher dispatcher = new Dispatcher();

        public static Deployment Current { get { return current; } }
        public Dispatcher Dispatcher { get { return dispatcher; } }
    }
}
