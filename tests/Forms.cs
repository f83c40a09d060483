using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Helpers for driving the project's forms under Xvfb: private members, and Mono's message boxes answered
    /// with a button chosen by its text while the box's text is recorded.
    /// </summary>
    static class Forms
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static readonly Type MessageBoxForm = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Members).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Members).Invoke(target, args);
        }

        /// <summary>Hands the message to the control's WndProc, as Windows dispatch would.</summary>
        public static void Send(Control control, int msg, int wParam, int lParam)
        {
            Call(control, "WndProc", Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam));
        }

        /// <summary>
        /// Runs the form as Application.Run does, calling script the first time it is shown (a failure in it ends the
        /// form and is thrown again); every message box meanwhile is answered with the button that answer
        /// names, given the box's text.
        /// </summary>
        public static void Run(Form form, Func<string, string> answer, Action script)
        {
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) => AnswerOpenBox(answer);
                timer.Start();
                Exception failure = null;
                bool started = false;
                form.Shown += (s, e) =>
                {
                    if (started) return;
                    started = true;
                    try
                    {
                        script();
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        form.Dispose();
                    }
                };
                Application.Run(form);
                if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        static void AnswerOpenBox(Func<string, string> answer)
        {
            foreach (Form box in Application.OpenForms)
            {
                if (box.GetType() != MessageBoxForm || !box.Visible) continue;
                string name = answer((string)MessageBoxForm.GetField("msgbox_text", Members).GetValue(box));
                foreach (Button button in (Button[])MessageBoxForm.GetField("buttons", Members).GetValue(box))
                {
                    if (button != null && button.Text == name)
                    {
                        button.PerformClick();
                        return;
                    }
                }
            }
        }
    }
}
