using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace ClickScan.Tests
{
    /// <summary>
    /// Reaches a window's controls and handlers, and runs a window with its message loop.
    /// </summary>
    public static class Ui
    {
        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static object Call(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(target is Type ? null : target, args);
        }

        /// <summary>
        /// Runs the form with its message loop and takes the steps on its thread in turn; a step
        /// returns false until it is done. The form is closed after the last step, after a failed
        /// one (whose exception is thrown here), or after a minute.
        /// </summary>
        public static int Run(Form form, params Func<bool>[] steps)
        {
            int step = 0;
            Exception error = null;
            var deadline = DateTime.Now.AddMinutes(1);
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        if (step < steps.Length && DateTime.Now < deadline)
                        {
                            step += steps[step]() ? 1 : 0;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    timer.Stop();
                    form.Close();
                };
                form.Shown += (s, e) => timer.Start();
                Application.Run(form);
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return step;
        }

        /// <summary>
        /// Each window gets a thread of its own, as Mono's message loop does not start twice on
        /// one thread.
        /// </summary>
        public static void OnNewThread(Action test)
        {
            ExceptionDispatchInfo error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    test();
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                error.Throw();
            }
        }
    }
}
