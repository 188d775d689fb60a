/*
 * Pop-up menu that hides itself whenever one of its links is clicked. About also raises
 * OnAboutClick, Log opens a new LogWindow, and the web-site link only hides the menu. On load, the
 * two link captions are replaced by the config's Str1 and Str2 when those are non-empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SilverlightControls {
    public partial class MenuUserControl : UserControl {
        public MenuUserControl() {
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

        public event EventHandler OnAboutClick;

        private void Hide() {
            Visible = false;
        }

        private void hlAbout_Click(object sender, RoutedEventArgs e) {
            Hide();
            if (OnAboutClick != null) {
                OnAboutClick(this, null);
            }
        }

        private void hlWebSite_Click(object sender, RoutedEventArgs e) {
            Hide();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            if (App.Instance != null) {
                Config config = App.Instance.Config;
                // Length is read directly, so Str1 and Str2 must not be null. An empty string
                // keeps the caption declared for the link.
                if (config.Str1.Length > 0) {
                    hlAbout.Content = config.Str1;
                }
                if (config.Str2.Length > 0) {
                    hlWebSite.Content = config.Str2;
                }
            }
        }

        private void hlLog_Click(object sender, RoutedEventArgs e) {
            Hide();

            LogWindow wnd = new LogWindow();
            wnd.Show();
        }
    }
}
