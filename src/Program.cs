/*
 * Starts the Windows Forms application by opening mainForm with the command-line arguments, after
 * routing both UI-thread exceptions and unhandled exceptions from other threads to one error
 * dialog with a localized caption.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace pelveRio
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // These handlers are attached before Application.Run, so exceptions thrown while
            // mainForm is being constructed also reach the dialog.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Program_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainForm(args));
        }
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            oggBroker.ShowErrorMessage(oggResourceManager.GetString("UnexpectedCaption"), e.Exception);
        }
        private static void Program_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so it is cast to Exception before being passed
            // on.
            oggBroker.ShowErrorMessage(oggResourceManager.GetString("UnexpectedCaption"), (Exception)e.ExceptionObject);
        }
    }
}
