// Stand-in for the Silverlight runtime's input (System.Windows.Input): the event data the plug-in
// side hands to the handlers.
namespace System.Windows.Input
{
    public enum Key { Enter }

    public class KeyEventArgs : RoutedEventArgs
    {
        private Key key;

        internal KeyEventArgs(Key key)
        {
            this.key = key;
        }

        public Key Key { get { return key; } }
    }

    public class MouseEventArgs : RoutedEventArgs
    {
        private Point position;

        internal MouseEventArgs(Point position)
        {
            this.position = position;
        }

        /// <summary>
        /// Nothing is laid out, so the position is the one the plug-in delivered, whatever relativeTo.
        /// </summary>
        public Point GetPosition(UIElement relativeTo)
        {
            return position;
        }
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        private bool handled;

        internal MouseButtonEventArgs(Point position)
            : base(position)
        {
        }

        public bool Handled { get { return handled; } set { handled = value; } }
    }
}
