/*
 * Builds a window whose layout comes entirely from its XAML markup.
 */
using System.Windows;

namespace SilverlightControls
{
    public partial class ExpiryWindow
    {
        public ExpiryWindow()
        {
            InitializeComponent();
        }
    }
}
