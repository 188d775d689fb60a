/*
 * Shows an about panel whose labels are filled on load from the running App. The assembly and CLR
 * versions are appended to the labels' existing text, and lblFBVer is replaced by the config's
 * FBVersion. Visible switches the panel between shown and collapsed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Windows.Media.Animation;
using System.Windows.Automation.Peers;
using System.Windows.Input;


namespace SilverlightControls {
    public partial class AboutUserControl: UserControl {

        public AboutUserControl() {
            InitializeComponent();
        }

        public new bool Visible {
            get {
                return Visibility == Visibility.Visible;
            }

            set {
                Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void Hide() {
            Visible = false;
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            if (App.Instance != null) {
                AssemblyInfo assemblyInfo = App.Instance.AssemblyInfo;
                // This relies on App.Init having run, because AssemblyInfo is only assigned there.
                // The += appends to whatever content the label already declares.
                lblToolbarVersion.Content += assemblyInfo.AssemblyVersion.ToString();

                Config config = App.Instance.Config;
                lblFBVer.Content = config.FBVersion;

                lblCLRVersion.Content += assemblyInfo.CLRVersion.ToString();
            }
        }
    }
}
