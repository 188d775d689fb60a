using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Windows.Threading;


namespace SilverlightControls
{
    public partial class App : Application
    {
        private static App instance = null;

        private Config _config = new Config();

        public static App Instance {
            get {
                return instance;                
            }
        }

        public Config Config {
            get {
                return _config;
            }
        }

        private MainPage mainPage;

        public MainPage MainPage {
            get {
                return mainPage;
            }
        }

        private AssemblyInfo assemblyInfo;

        public AssemblyInfo AssemblyInfo {
            get {
                return assemblyInfo;
            }

        }

        public App() {
            Log.Info("App.App");
            // Set in the constructor, before startup, so the controls' Loaded handlers can reach
            // App.Instance through the static property.
            instance = this;
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e) {
            Log.Info("App.Application_Startup");
            _config.Load(e.InitParams);
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e) {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e) {
            Log.Exception(e.ExceptionObject);

            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if (!System.Diagnostics.Debugger.IsAttached) {
                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. For production applications this error handling should be replaced with 
                // something that will report the error to the website and stop the application.
                e.Handled = true;

                //throw javascript exceptions

                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e) {
            // Any failure while calling into the page is swallowed, so reporting cannot raise a
            // second unhandled exception.
            try {
                String msg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are doubled, double quotes become single quotes and CRLF or LF becomes
                // a literal \n, so the message stays inside the double-quoted JavaScript string built below.
                msg = msg.Replace(@"\", @"\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n");
                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + msg + "\");");
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// MainPage and AssemblyInfo stay null until this runs.
        /// </summary>
        internal void Init(MainPage mainPage) {
            this.mainPage = mainPage;
            assemblyInfo = new AssemblyInfo();
            Log.Info("AssemblyVersion: " + assemblyInfo.AssemblyVersion);
            Log.Info("CLRVersion: " + assemblyInfo.CLRVersion);
        }
    }
}
