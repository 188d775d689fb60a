/*
 * Static helpers that show, hide or test the visibility of UI elements and position them on a
 * Canvas through its attached Top and Left properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace SilverlightControls
{
    public class Utils
    {
        public static void SetVisible(UIElement ctl, bool visible)
        {
            // Collapsed removes the element from layout entirely, freeing the space it held.
            ctl.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public static void SetVisible(UIElement ctl)
        {
            ctl.Visibility = Visibility.Visible;
        }

        public static void SetCollapsed(UIElement ctl)
        {
            ctl.Visibility = Visibility.Collapsed;
        }

        public static bool IsVisible(UIElement ctl)
        {
            // Only Visible counts, so a Collapsed element returns false.
            return ctl.Visibility == Visibility.Visible;
        }

        public static void SetCanvasTop(UIElement ctl, double top)
        {
            // These attached values affect placement only when the element's parent is a Canvas.
            ctl.SetValue(Canvas.TopProperty, top);
        }

        public static void SetCanvasLeft(UIElement ctl, double left)
        {
            ctl.SetValue(Canvas.LeftProperty, left);
        }
    }
}
