/*
 * Child window whose button handlers close it by setting DialogResult: true for OK, false for
 * Cancel.
 */
using System.Windows;
using System.Windows.Controls;

namespace SilverlightControls
{
    public partial class AboutWindow : ChildWindow
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
