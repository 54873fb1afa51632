using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace WebServerController.Tests
{
    /// <summary>
    /// Answers the windows the program opens modally, as a user would: every message box is
    /// recorded and answered with its first button (Yes or OK), and a window of a registered type
    /// is handed to the test's handler on the window's own thread.
    /// </summary>
    public static class Dialogs
    {
        public static readonly ConcurrentQueue<string> Messages = new ConcurrentQueue<string>();
        private static readonly ConcurrentDictionary<Type, Action<Form>> Handlers = new ConcurrentDictionary<Type, Action<Form>>();
        private static readonly HashSet<Form> Seen = new HashSet<Form>();
        private static readonly Type MessageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

        static Dialogs()
        {
            new Thread(Watch) { IsBackground = true, Name = "Dialogs" }.Start();
        }

        public static void Clear()
        {
            while (Messages.TryDequeue(out _)) { }
        }


        /// <summary>
        /// The next window of type T goes to handler, which must close it.
        /// </summary>
        public static void On<T>(Action<T> handler) where T : Form
        {
            Handlers[typeof(T)] = f => handler((T)f);
        }

        public static bool WaitForMessage(Func<string, bool> match, int timeoutMs = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Messages.Any(match)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        private static void Watch()
        {
            while (true)
            {
                Thread.Sleep(50);
                Form[] forms;
                try
                {
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Form form in forms)
                {
                    if (Seen.Contains(form) || !form.IsHandleCreated || !form.Visible) continue;
                    if (form.GetType() == MessageBoxForm)
                    {
                        Seen.Add(form);
                        Messages.Enqueue((string)MessageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        var buttons = (Button[])MessageBoxForm.GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        form.BeginInvoke(new Action(() => buttons.First(b => b != null).PerformClick()));
                    }
                    else if (Handlers.TryRemove(form.GetType(), out Action<Form> handler))
                    {
                        Seen.Add(form);
                        form.BeginInvoke(new Action(() => handler(form)));
                    }
                }
            }
        }
    }
}
