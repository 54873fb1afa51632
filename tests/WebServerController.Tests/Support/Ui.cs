using System;
using System.Threading;
using System.Windows.Forms;

namespace WebServerController.Tests
{
    /// <summary>
    /// One UI thread with a message loop for the whole test run, as the program has. Tests act on
    /// it through Invoke and wait for the program's background work with WaitFor.
    /// </summary>
    public static class Ui
    {
        private static readonly Control Marshal;

        static Ui()
        {
            Control control = null;
            Exception error = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                try
                {
                    control = new Control();
                    control.CreateControl();
                }
                catch (Exception e)
                {
                    error = e;
                }
                ready.Set();
                if (error == null) Application.Run();
            }) { IsBackground = true, Name = "UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            if (error != null) throw error;
            Marshal = control;
        }

        public static void Invoke(Action action)
        {
            Marshal.Invoke(action);
        }

        public static T Invoke<T>(Func<T> func)
        {
            return (T)Marshal.Invoke(func);
        }

        /// <summary>
        /// Starts the action on the UI thread without waiting, for actions that open a modal
        /// window.
        /// </summary>
        public static void Post(Action action)
        {
            Marshal.BeginInvoke(action);
        }

        public static bool WaitFor(Func<bool> condition, int timeoutMs = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Invoke(condition)) return true;
                Thread.Sleep(100);
            }
            return false;
        }
    }
}
