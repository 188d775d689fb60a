/*
 * Child window hosting the password control; it closes itself when that control raises OnClose
 * after a correct password.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SilverlightControls
{
    public partial class PasswordWindow : ChildWindow
    {
        public PasswordWindow()
        {
            InitializeComponent();
        }

        private void ucPassword_OnClose(object sender, EventArgs e)
        {
            Close();
        }
    }
}
