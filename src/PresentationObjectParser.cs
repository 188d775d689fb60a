/*
 * Declares an empty class that has no fields or methods.
 */
using System.Windows;
using System.Windows.Controls;

namespace SilverlightControls
{
    public class PresentationObjectParser
    {
    }
}
