using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace WebServerController.Tests
{
    /// <summary>
    /// Entry point of this assembly run as a program, for ServicesTests: starts the program as
    /// Program.Main does, in a process of its own, and chooses Zatrzymaj i Wyjdź from its menu.
    /// </summary>
    public static class ExitProgram
    {
        public static int Main(string[] args)
        {
            Application.ApplicationExit += (s, e) => typeof(ProgramController).Assembly.GetType("WebServerController.Program")
                .GetMethod("Application_ApplicationExit", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { s, e });
            Thread appThread;
            using (var manager = new ProgramController())
            {
                manager.Display();
                appThread = (Thread)typeof(ProgramController).GetField("AppThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
                Console.WriteLine("services running: " + (manager.IsRunning && appThread.IsAlive));
                var menu = manager.NI().ContextMenuStrip;
                menu.CreateControl();
                menu.BeginInvoke(new Action(() => menu.Items["ContextMenuExit"].PerformClick()));
                Application.Run();
            }
            Console.WriteLine("message loop ended, services thread alive: " + appThread.Join(3000).Equals(false));
            return 0;
        }
    }
}
