using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NorraTia.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: their controls are private, so they are read
    /// by name, and their events are raised through the controls' own On... methods.
    /// </summary>
    static class Ui
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Any).GetValue(owner);
        }

        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            control.GetType().GetMethod(onEvent, Any, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Closes what a test left open, so that a failed test does not leave its windows to the next.
        /// </summary>
        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }

        /// <summary>
        /// Runs action while every message box it opens is answered; returns the messages shown.
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> shown = new List<string>();
            WhileOpen(action, form =>
            {
                if (form.GetType().Name != "MessageBoxForm")
                {
                    return false;
                }
                shown.Add(Get<string>(form, "msgbox_text"));
                form.DialogResult = answer;
                return true;
            });
            return shown;
        }

        /// <summary>
        /// Runs action; while it runs, each open form is handed to handle, which returns true once
        /// it has dealt with that form (a modal dialog, for example).
        /// </summary>
        public static void WhileOpen(Action action, Func<Form, bool> handle)
        {
            HashSet<Form> done = new HashSet<Form>();
            Exception failure = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    try
                    {
                        if (!done.Contains(form) && form.Visible && handle(form))
                        {
                            done.Add(form);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed check closes the dialog and fails the test once action is back.
                        failure = failure ?? ex;
                        done.Add(form);
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                throw failure;
            }
        }
    }
}
