/*
 * Starts the tray application. It enables visual styles, logs unhandled UI-thread exceptions and
 * application exit, then creates the ProgramController, shows its tray icon and runs a message
 * loop with no main form.
 */
using System;
using System.Windows.Forms;
using static Gardevan.Common.Translate;


namespace WebServerController
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            using (var manager = new ProgramController())
            {
                Gardevan.Common.LogWriter.Write($"{T("Uruchomienie Aplikacji")}", false);
                manager.Display();
                // With no form, the loop runs until Application.Exit is called, as
                // ProgramController.Exit does, and the using block then disposes the manager.
                Application.Run();
            }
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Gardevan.Common.LogWriter.Write($"{T("Aplikacja Zgłosiła Wyjątek Wątka: ")}{e.Exception.Message}, TRACE: {e.Exception.StackTrace}", true);
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            Gardevan.Common.LogWriter.Write($"{T("Zakończenie Aplikacji")}", true);
        }
    }
}
