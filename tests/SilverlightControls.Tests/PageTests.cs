/*
 * Runs the whole App through the plug-in host with chosen init parameters and checks page-level
 * behaviour. On start it checks the main page and the version log, then the menu and its entries
 * and the About window. It also covers the password and expiry gates and the handling of an
 * unhandled error. Every test calls Start first, which clears the shared log and builds a new App,
 * so each test begins from a fresh App and an empty log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SilverlightControls.Tests
{
    /// <summary>
    /// The tests share Application.Current, the static Log.text and Console.Error, which is why
    /// parallel runs are turned off for this assembly.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// Starts App through the plug-in side with InitParams given as Name=value.
        /// </summary>
        internal static void Start(params string[] initParams)
        {
            // Each entry is split at '='. The text before the first '=' is the name and the text
            // up to any second '=' is the value, so "Str1=Info" maps Str1 to Info. A later
            // duplicate name overwrites an earlier one, and an entry without '=' throws.
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string param in initParams)
                values[param.Split('=')[0]] = param.Split('=')[1];
            // The log is static, so it is cleared here to keep each test's log assertions to its
            // own start.
            Log.text.Clear();
            PluginHost.Start(new App(), values);
        }

        private static object Content(string name)
        {
            return ((ContentControl)PluginHost.Find(name)).Content;
        }

        private static void AssertHidden(string name)
        {
            // Find throws ArgumentException for an element that is not on screen, which is how
            // these tests check that something is hidden.
            Assert.Throws<ArgumentException>(() => PluginHost.Find(name));
        }

        [Fact]
        public void StartShowsMainPageAndLogsVersions()
        {
            Start();
            Assert.IsType<MainPage>(Application.Current.RootVisual);
            Assert.Same(App.Instance.MainPage, Application.Current.RootVisual);
            Assert.Contains("AssemblyVersion: " + typeof(App).Assembly.GetName().Version, Log.text.ToString());
            Assert.Contains("CLRVersion: " + Environment.Version, Log.text.ToString());
        }

        [Fact]
        public void MenuEntriesHideItAndOpenTheirWindows()
        {
            Start();
            // The menu is not shown until the menu button is pressed, and without Str1 and Str2
            // its entries keep their default captions.
            AssertHidden("menu");
            PluginHost.Click("btnMenu.image");
            Assert.Equal("About", Content("hlAbout"));
            Assert.Equal("Web site", Content("hlWebSite"));

            // Str1 and Str2 replace the captions of the About and Web site entries; choosing any
            // entry closes the menu.
            Start("Str1=Info", "Str2=Home");
            PluginHost.Click("btnMenu.image");
            Assert.Equal("Info", Content("hlAbout"));
            Assert.Equal("Home", Content("hlWebSite"));
            PluginHost.Click("hlWebSite");
            AssertHidden("menu");

            PluginHost.Click("btnMenu.image");
            PluginHost.Click("hlAbout");
            AssertHidden("menu");
            Assert.Contains("AboutWindow", PluginHost.Screen());

            PluginHost.Click("btnMenu.image");
            PluginHost.Click("hlLog");
            AssertHidden("menu");
            Assert.Contains("AssemblyVersion", ((TextBox)PluginHost.Find("textBox")).Text);
            // The log window shows the log text exactly, including the version lines written at
            // start.
            Assert.Equal(Log.text.ToString(), ((TextBox)PluginHost.Find("textBox")).Text);
        }

        [Fact]
        public void AboutWindowShowsVersionsAndCloses()
        {
            // FBVersion is shown as given, with no caption prefix, while the toolbar and CLR
            // versions carry their own captions.
            Start("FBVersion=5.1");
            PluginHost.Click("btnMenu.image");
            PluginHost.Click("hlAbout");
            Assert.Equal("Toolbar version: " + typeof(App).Assembly.GetName().Version, Content("lblToolbarVersion"));
            Assert.Equal("5.1", Content("lblFBVer"));
            Assert.Equal("CLR version: " + Environment.Version, Content("lblCLRVersion"));
            // Both OK and Cancel close the About window.
            PluginHost.Click("OKButton");
            Assert.DoesNotContain("AboutWindow", PluginHost.Screen());

            PluginHost.Click("btnMenu.image");
            PluginHost.Click("hlAbout");
            PluginHost.Click("CancelButton");
            Assert.DoesNotContain("AboutWindow", PluginHost.Screen());
        }

        [Fact]
        public void PasswordUnlocksThePage()
        {
            Start("Password=secret");
            // While the password window is up, the main controls are not on screen, and Ok stays
            // disabled until something is typed.
            AssertHidden("btnMenu");
            Button ok = (Button)PluginHost.Find("btnOk");
            Assert.False(ok.IsEnabled);
            PluginHost.Type("passwordBox", "wrong");
            Assert.True(ok.IsEnabled);
            // A wrong password changes the caption, empties the box and disables Ok again, so the
            // user must retype before trying again.
            PluginHost.Click("btnOk");
            Assert.Equal("A wrong password. Try again:", ((TextBlock)PluginHost.Find("tbCaption")).Text);
            Assert.Equal("", ((PasswordBox)PluginHost.Find("passwordBox")).Password);
            Assert.False(ok.IsEnabled);
            AssertHidden("btnMenu");

            PluginHost.Type("passwordBox", "secret");
            PluginHost.Click("btnOk");
            Assert.DoesNotContain("PasswordWindow", PluginHost.Screen());
            PluginHost.Find("btnMenu");

            Start("Password=secret");
            PluginHost.Type("passwordBox", "secret");
            // Pressing Enter in the box submits just as Ok does.
            PluginHost.KeyDown("passwordBox", Key.Enter);
            Assert.DoesNotContain("PasswordWindow", PluginHost.Screen());
            PluginHost.Find("btnMenu");
        }

        [Fact]
        public void PastExpiryKeepsThePageLocked()
        {
            // A past expiry wins over the password: only the expiry message is shown, and the page
            // stays locked.
            Start("Expiry=2000-01-01", "Password=secret");
            string screen = PluginHost.Screen();
            Assert.Contains("This presentation has expired.", screen);
            Assert.DoesNotContain("PasswordWindow", screen);
            AssertHidden("btnMenu");

            // The expiry day itself still counts as valid, so a date of today unlocks the page.
            Start("Expiry=" + DateTime.Today.ToString("yyyy-MM-dd"));
            Assert.DoesNotContain("ExpiryWindow", PluginHost.Screen());
            PluginHost.Find("btnMenu");
        }

        [Fact]
        public void UnhandledErrorIsLoggedAndReportedToThePage()
        {
            Start();
            ((ButtonUserControl)PluginHost.Find("btnMenu")).OnClick += delegate { throw new InvalidOperationException("boom C:\\dir\nnext"); };
            TextWriter error = Console.Error;
            StringWriter page = new StringWriter();
            // Console.Error is redirected to capture what the app sends to the hosting page. The
            // finally block restores it even if Click throws, so later tests write to the real
            // stream.
            Console.SetError(page);
            try
            {
                PluginHost.Click("btnMenu.image");
            }
            finally
            {
                Console.SetError(error);
            }
            Assert.Contains("boom", Log.text.ToString());
            // The report is a single-line JavaScript throw. The verbatim expected text shows the
            // backslash doubled and the newline written as \n, and no raw newline remains.
            Assert.StartsWith(@"throw new Error(""Unhandled Error in Silverlight Application boom C:\\dir\nnext", page.ToString());
            Assert.DoesNotContain("\n", page.ToString().TrimEnd());

            // The app keeps working after the error: the menu still opened despite the throwing
            // handler, and its About entry works.
            PluginHost.Click("hlAbout");
            Assert.Contains("AboutWindow", PluginHost.Screen());
        }
    }
}
