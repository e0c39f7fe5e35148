/*
 * Wires the application's lifetime events: startup shows MainPage as the root visual, and an
 * unhandled exception raised while no debugger is attached is marked handled and re-thrown as a
 * JavaScript Error in the host page.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace StSilverCat
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            // Subscribed before InitializeComponent, so these handlers are in place before any
            // markup loads.
            this.UnhandledException += this.Application_UnhandledException;
            
            InitializeComponent();
        }
        
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            RootVisual = new MainPage();
        }
        
        private void Application_Exit(object sender, EventArgs e)
        {
        }
        
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached the exception stays unhandled so the debugger can break on
            // it.
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                // Queued on the dispatcher so the report runs after this handler returns rather
                // than inside it.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes so the text cannot end the JavaScript string
                // literal below, and each CRLF becomes the two characters backslash and n, keeping
                // the script on one line.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");
                
                // Eval runs this script in the host browser window; throwing there surfaces the
                // message as a page script error.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
