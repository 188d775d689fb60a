/*
 * Password prompt that checks the entered text against the app configuration when OK is clicked or
 * Enter is pressed. On success it raises OnClose, then notifies the main page. On failure it
 * changes the caption and clears the box. The OK button is enabled only while the box holds text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SilverlightControls
{
    public partial class PasswordUserControl : UserControl
    {
        public PasswordUserControl()
        {
            InitializeComponent();
            // Runs at construction so OK starts disabled for the empty box.
            UpdateControls();
        }

        public event EventHandler OnClose;

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            CheckPassword();
        }

        private void CheckPassword()
        {
            if (App.Instance.Config.CheckPassword(passwordBox.Password))
            {
                // OnClose fires before MainPage.PasswordChecked, so a hosting window closes first.
                if (OnClose != null)
                    OnClose(this, null);
                App.Instance.MainPage.PasswordChecked();
                return;
            }

            tbCaption.Text = "A wrong password. Try again:";
            passwordBox.Password = "";
        }

        private void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            btnOk.IsEnabled = passwordBox.Password.Length > 0;
        }

        private void passwordBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter calls the check directly, without the button's enabled state, so an empty
            // password is checked too.
            if (e.Key == Key.Enter)
                CheckPassword();
        }
    }
}
