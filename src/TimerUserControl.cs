/*
 * Shows elapsed and total playback time in one label, updated only through SetTime.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SilverlightControls {
    public partial class TimerUserControl : UserControl {
        public TimerUserControl() {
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

        // cur, duration单位为秒
        public void SetTime(int cur, int duration) {
            // Seconds are split into minutes and a remainder, each padded to two digits. For
            // example, cur 125 and duration 3725 give 02:05/62:05, because minutes are never
            // rolled into hours.
            lblText.Content = string.Format("{0:00}:{1:00}/{2:00}:{3:00}", cur / 60, cur % 60, duration / 60, duration % 60);
        }
    }
}
