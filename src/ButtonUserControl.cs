/*
 * Image-based button that switches one Image element among four caller-supplied pictures (normal,
 * hover, pressed and disabled) and raises OnClick on a left mouse press. Every mouse handler acts
 * only while the control is enabled, so a disabled button keeps its disabled image and raises
 * nothing. Setting a state image does not refresh what is shown; UpdateEnabledState reads the
 * images only when the image loads or IsEnabled is set through this type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverlightControls {
    public partial class ButtonUserControl : UserControl {
        public ButtonUserControl() {
            InitializeComponent();
        }

        public event EventHandler OnClick;

        private ImageSource normalImage;

        public ImageSource NormalImage {
            get { return normalImage; }
            set { this.normalImage = value; }
        }

        private ImageSource mouseOverImage;

        public ImageSource MouseOverImage {
            get { return mouseOverImage; }
            set { this.mouseOverImage = value; }
        }

        private ImageSource pushedImage;

        public ImageSource PushedImage {
            get { return pushedImage; }
            set { this.pushedImage = value; }
        }

        private ImageSource disabledImage;

        public  ImageSource DisabledImage {
            get { return disabledImage; }
            set { this.disabledImage = value; }
        }

        public new bool Visible {
            get {
                return Visibility == Visibility.Visible;
            }

            set {
                Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This hides the base IsEnabled so that setting it through this type also redraws the
        /// image. Setting it through a UserControl or Control reference calls the base setter
        /// directly and does not redraw.
        /// </summary>
        public new bool IsEnabled {

            get {
                return base.IsEnabled;
            }

            set {
                base.IsEnabled = value;
                UpdateEnabledState();
            }
        }

        private void image_Loaded(object sender, RoutedEventArgs e) {
            UpdateEnabledState();
        }

        private void UpdateEnabledState() {
            if (base.IsEnabled) {
                image.Source = normalImage;
            } else {
                image.Source = disabledImage;
            }
        }

        private void image_MouseEnter(object sender, MouseEventArgs e) {
            if (base.IsEnabled)
                image.Source = mouseOverImage;
        }

        private void image_MouseLeave(object sender, MouseEventArgs e) {
            if (base.IsEnabled)
                image.Source = normalImage;
        }

        private void image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (base.IsEnabled) {
                image.Source = pushedImage;
                if (OnClick != null) {
                    // Fires on press, not release, with null event args; the up handler only
                    // restores the hover image.
                    OnClick(this, null);
                }
            }
        }

        private void image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            if (base.IsEnabled)
                image.Source = mouseOverImage;
        }
    }
}
