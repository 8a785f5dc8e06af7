using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Norroto.Tests
{
    /// <summary>
    /// Runs WinForms code on its own STA thread and answers the modal boxes it opens.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Runs action on a new STA thread. While it runs, every window that shows is handed once to
        /// answer on the same thread; answer returns true when it dealt with it. A message box it
        /// leaves is closed. The texts of the message boxes seen are returned.
        /// </summary>
        public static List<string> Run(Action action, Func<Form, bool> answer = null, int timeoutMs = 60000)
        {
            var seen = new List<string>();
            Exception error = null;
            var thread = new Thread(() =>
            {
                var handled = new HashSet<Form>();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (var f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (handled.Contains(f) || !f.Visible || !f.IsHandleCreated) continue;
                        handled.Add(f);
                        string text = MessageText(f);
                        if (text != null) seen.Add(text);
                        // Answered from the message queue, not inside Tick: a modal loop opened
                        // by the answer would get no more ticks.
                        f.BeginInvoke(new Action(() =>
                        {
                            // Mono drops what a BeginInvoke callback throws, so it is kept here.
                            try
                            {
                                if (answer != null && answer(f)) return;
                                if (text != null) f.Close(); else handled.Remove(f);
                            }
                            catch (Exception ex) { if (error == null) error = ex; }
                        }));
                    }
                };
                timer.Start();
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { timer.Stop(); timer.Dispose(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(timeoutMs)) throw new TimeoutException("UI thread did not finish");
            if (error != null) throw new Exception("UI thread failed: " + error, error);
            return seen;
        }

        /// <summary>The message of a Mono message box, or null when f is not one.</summary>
        public static string MessageText(Form f)
        {
            if (f.GetType().Name != "MessageBoxForm") return null;
            var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? f.Text : (string)field.GetValue(f);
        }

        /// <summary>Finds a control of the form by its name.</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
