/*
 * Child dialog that fills its text box with the shared log text once loaded, with OK and Cancel
 * closing it as accepted or rejected.
 */
using System.Windows;
using System.Windows.Controls;

namespace SilverlightControls
{
    public partial class LogWindow : ChildWindow
    {
        public LogWindow() {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e) {
            // Setting DialogResult closes the child window and reports the choice.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = false;
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Takes a snapshot at load time, so text logged afterwards stays hidden until
            // reopened.
            textBox.Text = Log.text.ToString();
        }
    }
}
