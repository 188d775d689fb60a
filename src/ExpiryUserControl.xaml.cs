/*
 * User control that only runs its generated XAML initialization and adds no behavior.
 */
using System.Windows.Controls;

namespace SilverlightControls
{
    public partial class ExpiryUserControl : UserControl
    {
        public ExpiryUserControl()
        {
            InitializeComponent();
        }
    }
}
