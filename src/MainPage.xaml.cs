/*
 * Shows the toolbar page only after the startup checks pass. Construction hands the page to
 * App.Instance.Init, and then Loaded lets the config choose an expiry notice, a password prompt or
 * the unlocked layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SilverlightControls
{
    /// <summary>
    /// The toolbar page; it stays locked until the expiry and password checks let it show.
    /// </summary>
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            App.Instance.Init(this);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Config config = App.Instance.Config;
            // Expiry is checked first, so an expired config never offers the password prompt.
            if (config.IsExpired)
                new ExpiryWindow().Show();
            else if (config.HasPassword)
                new PasswordWindow().Show();
            else
                PasswordChecked();
        }

        /// <summary>
        /// With no password set, Loaded calls this directly; it is the only step in this class that
        /// reveals LayoutRoot.
        /// </summary>
        public void PasswordChecked()
        {
            Utils.SetVisible(LayoutRoot);
        }

        private void btnMenu_OnClick(object sender, EventArgs e)
        {
            menu.Visible = true;
        }

        private void menu_OnAboutClick(object sender, EventArgs e)
        {
            new AboutWindow().Show();
        }
    }
}
